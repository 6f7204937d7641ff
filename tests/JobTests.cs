/*
 * Runs the game scripts through the stub engine one frame at a time: each test builds a small
 * scene by hand, calls Engine.Frame and checks positions, velocities, scene contents or console
 * output. The constructor clears the shared static scene and sets the clock to 5 s, so each clock
 * value a test sets is measured from that start. Make gives every object a tag equal to its name
 * and places it on the x axis.
 */
using System;
using UnityEngine;
using Xunit;

public class JobTests {
	/// <summary>
	/// xUnit creates a new instance for every test, so this reset runs before each one.
	/// </summary>
	public JobTests() {
		Engine.scene.Clear();
		Time.time = 5;
	}

	static GameObject Make(string name, float x, params Type[] components) {
		var o = new GameObject(name, components) { tag = name };
		o.transform.position = new Vector3(x, 0, 0);
		return o;
	}

	[Fact]
	public void MouseLook() {
		var player = Make("Player", 0, typeof(PlayerController));
		var camera = Make("Camera", 0, typeof(CameraController));
		Input.axes["Mouse X"] = Input.axes["Mouse Y"] = 1;
		Engine.Frame();
		Assert.Equal(0.0349f, player.transform.forward.x, 4);
		Assert.Equal(0.0349f, camera.transform.forward.y, 4);
	}

	[Fact]
	public void Quit() {
		Make("Input", 0, typeof(KeyInput));
		// The key must be added before Frame, because the stub clears keysDown at the end of every
		// frame.
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Frame();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Flight() {
		Make("0", 0);
		var player = Make("Player", 30, typeof(Rigidbody), typeof(PlayerGravity));
		var body = player.GetComponent<Rigidbody>();
		Engine.Frame();
		Assert.Equal("(-0.2, 0.0, 0.3)", body.velocity.ToString());
		// An X of 1 means the player's rotated up vector points along +x, straight away from "0"
		// at the origin.
		Assert.Equal(1, System.Numerics.Vector3.Transform(Vector3.up, player.transform.rotation).X, 4);
		body.velocity = new Vector3(0, 0, 149);
		Engine.Frame();
		Assert.Equal(20.3f, body.velocity.z, 1);
	}

	[Fact]
	public void PlanetTracking() {
		// The two planet colliders send the player two enter messages, yet a single entry is
		// expected; at x 5 the gap is larger than the radii sum of 0.5 + 0.5, so both colliders
		// exit.
		Make("0", 0, typeof(Collider), typeof(Collider), typeof(PlanetController));
		var player = Make("Player", 0.5f, typeof(Rigidbody), typeof(Collider), typeof(PlayerGravity));
		Engine.Frame();
		var planets = (System.Collections.IList)typeof(PlayerGravity).GetField("planets", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(player.GetComponent<PlayerGravity>());
		Assert.Equal(new[] { GameObject.Find("0").GetComponent<PlanetController>() }, planets);
		player.transform.position = new Vector3(5, 0, 0);
		Engine.Frame();
		Assert.Empty(planets);
	}

	[Fact]
	public void SurfaceGap() {
		var planet = Make("0", 0, typeof(PlanetController));
		planet.transform.localScale = new Vector3(50, 10, 10);
		Make("Player", 30).transform.localScale = new Vector3(1, 2, 4);
		Engine.Frame();
		Assert.Equal(4, planet.GetComponent<PlanetController>().distanceToPlayer, 4);
	}

	[Fact]
	public void Spawning() {
		var prefab = Make("Pickup", 0);
		// Because the prefab is out of the scene, any Pickup that Find returns is a copy.
		Engine.scene.Remove(prefab);
		Make("Spawner", 0, typeof(SpawnController)).GetComponent<SpawnController>().spawns = new() { prefab };
		Engine.Frame();
		var at = GameObject.Find("Pickup").transform.position;
		Assert.All(new[] { at.x, at.y, at.z }, a => Assert.InRange(MathF.Abs(a), 60, 100));
		Time.time = 5.5f;
		Engine.Frame();
		Assert.Equal(2, Engine.scene.Count);
	}

	[Fact]
	public void DriftAndExpiry() {
		Make("Pickup", 0, typeof(Rigidbody), typeof(SpawnBehaviour));
		var killer = Make("Killer", 0, typeof(Rigidbody), typeof(SpawnBehaviour));
		var body = killer.GetComponent<Rigidbody>();
		Engine.Frame();
		var v = body.velocity;
		Assert.Single(new[] { v.x, v.y, v.z }, a => a != 0);
		Time.time = 10;
		Engine.Frame();
		Assert.NotEqual(v, body.velocity);
		// Counted from the 5 s start, the pickup must be gone 60 s later and the killer 120 s
		// later.
		Time.time = 65;
		Engine.Frame();
		Assert.Equal(new[] { killer }, Engine.scene);
		Time.time = 125;
		Engine.Frame();
		Assert.Empty(Engine.scene);
	}

	[Fact]
	public void PickupPull() {
		Make("0", 0);
		var body = Make("Pickup", 5, typeof(Rigidbody), typeof(PickupGravity)).GetComponent<Rigidbody>();
		Engine.Frame();
		// Starting from rest, the stub's step v = force × 0.02 reaches −0.4 only if the force
		// added on x totals −20.
		Assert.Equal(-0.4f, body.velocity.x, 4);
	}

	[Fact]
	public void Collecting() {
		var player = Make("Player", 0, typeof(Collider), typeof(PlayerController));
		Make("Pickup", 0, typeof(Collider), typeof(Rigidbody), typeof(SpawnBehaviour));
		var other = Make("Other", 0, typeof(Collider), typeof(Rigidbody), typeof(SpawnBehaviour));
		Engine.Frame();
		Assert.Equal(new[] { player, other }, Engine.scene);
	}

	[Fact]
	public void KillerRestart() {
		Engine.levels = new() { () => {
			Make("Player", 0, typeof(Collider), typeof(PlayerController));
			Make("Pickup", 0, typeof(Collider), typeof(Rigidbody), typeof(SpawnBehaviour));
			Make("Killer", 5, typeof(Collider));
		} };
		Engine.levels[0]();
		Engine.Frame();
		var player = GameObject.Find("Player");
		// Moving the killer from x 5, outside the radii sum of 1, to the origin makes it overlap
		// the player only in the second frame.
		GameObject.Find("Killer").transform.position = default;
		var log = new System.IO.StringWriter();
		Console.SetOut(log);
		Engine.Frame();
		Assert.Equal("1", log.ToString().Trim());
		Assert.NotSame(player, GameObject.Find("Player"));
	}
}
