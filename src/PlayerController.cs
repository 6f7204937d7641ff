/*
 * Turns the player with horizontal mouse movement, counts collected pickups and restarts the scene
 * when a "Killer" object is touched.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	
	private int score;
	
	void Update () {
		transform.localRotation *= Quaternion.Euler(0f, 100f * Input.GetAxis("Mouse X") * Time.fixedDeltaTime, 0f );
	}
	
	void OnTriggerEnter(Collider pickup) { 	//PICKUP COLLECTION EVENT
		if ( pickup.tag == "Pickup" ) {
			score += 1;
			// The pickup's own Kill handler destroys it.
			pickup.SendMessage("Kill");
		}
		else if ( pickup.tag == "Killer" ) {
			Debug.Log( score );
			// Reloading scene 0 also resets score to zero.
			Kill();
		}
	}
	
	void Kill() {
		Application.LoadLevel(0);
	}
}
