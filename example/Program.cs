// Does the Unity editor's part: builds the scene as level 0 and plays it.
using System;
using UnityEngine;

static class Program {
	static void Build() {
		// Scale 50 gives the planet a stub radius of 25, so the player at y 25.6 with radius 0.5
		// starts 0.1 short of touching it.
		new GameObject("0", typeof(Collider), typeof(PlanetController)).transform.localScale = new Vector3(50, 50, 50);
		new GameObject("Player", typeof(Rigidbody), typeof(Collider), typeof(PlayerController), typeof(PlayerGravity)).transform.position = new Vector3(0, 25.6f, 0);
		new GameObject("Camera", typeof(CameraController));
		new GameObject("Input", typeof(KeyInput));
		var pickup = new GameObject("Pickup", typeof(Rigidbody), typeof(Collider), typeof(SpawnBehaviour), typeof(PickupGravity)) { tag = "Pickup" };
		var killer = new GameObject("Killer", typeof(Rigidbody), typeof(Collider), typeof(SpawnBehaviour)) { tag = "Killer" };
		killer.transform.localScale = new Vector3(3, 3, 3);
		// Once removed from the scene, pickup and killer serve only as templates and never run or
		// collide themselves.
		Engine.scene.RemoveAll(o => o == pickup || o == killer);
		new GameObject("Spawner", typeof(SpawnController)).GetComponent<SpawnController>().spawns = new() { pickup, killer };
	}

	static void Main(string[] args) {
		// args[0] is the frame on which Escape is pressed, and args[1] and args[2] set mouse axes
		// that stay the same on every frame.
		Input.axes["Mouse X"] = float.Parse(args[1]);
		Input.axes["Mouse Y"] = float.Parse(args[2]);
		// Registering Build as level 0 lets a level load rebuild the scene through this same
		// method.
		Engine.levels.Add(Build);
		Build();
		for (int frame = 1; !Engine.quit; frame++) {
			if (frame == int.Parse(args[0])) {
				Input.keysDown.Add(KeyCode.Escape);
			}
			Engine.Frame();
			// At 0.02 s a frame, every 50 frames prints one line per second of game time.
			if (frame % 50 == 0) {
				var player = GameObject.Find("Player");
				Console.WriteLine($"t={Time.time:F0} player={player.transform.position} speed={MathF.Sqrt(player.GetComponent<Rigidbody>().velocity.sqrMagnitude):F1} gap={GameObject.Find("0").GetComponent<PlanetController>().distanceToPlayer:F1} objects={Engine.scene.Count}");
			}
		}
	}
}
