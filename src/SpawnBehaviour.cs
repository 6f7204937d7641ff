/*
 * Gives a spawned object a lifetime and random pushes. Start records the spawn time and applies
 * one push; later pushes come in bursts each ten seconds, and once the lifetime ends the object
 * destroys itself through its Kill message.
 */
using UnityEngine;

public class SpawnBehaviour : MonoBehaviour {
	
	private float startTime;
	private int killSeconds;
	private Rigidbody spawnRigidbody;
	
	void Start () {
		startTime = Time.time;
		if ( tag=="Killer" ) {
			// "Killer" objects last 120 seconds, everything else 60.
			killSeconds = 120;
		}
		else {
			killSeconds = 60;
		}
		spawnRigidbody = gameObject.GetComponent<Rigidbody>();
		MoveObject();
	}
	
	void Update () {
		if ( Time.time - startTime >= killSeconds ) {
			// Sent every frame past the limit until the destroy takes effect.
			SendMessage("Kill");
		}
	}
	
	void FixedUpdate () {
		// Pushes on every fixed step in the first tenth of each ten-second window.
		if ( Time.time % 10f < 0.1f ) {
			MoveObject();
		}
	}
	
	void MoveObject () {
		// The integer range excludes 6, so each of the six axis directions can be chosen.
		switch( Random.Range(0,6) ) {
		case 0:
			spawnRigidbody.AddForce( Invert() * Vector3.left * Random.Range(100f,500f) );
			break;
		case 1:
			spawnRigidbody.AddForce( Invert() * Vector3.right * Random.Range(100f,500f) );
			break;
		case 2:
			spawnRigidbody.AddForce( Invert() * Vector3.up * Random.Range(100f,500f) );
			break;
		case 3:
			spawnRigidbody.AddForce( Invert() * Vector3.down * Random.Range(10f,500f) );
			break;
		case 4:
			spawnRigidbody.AddForce( Invert() * Vector3.forward * Random.Range(10f,500f));
			break;
		case 5:
			spawnRigidbody.AddForce( Invert() * Vector3.back * Random.Range(10f,500f));
			break;
		}
	}
	
	float Invert () {
		// Returns -1 or 1 with roughly even odds.
		if ( Random.Range( -1f,1f ) < 0f ) { return -1f; }
		else { return 1f; }
	}
	
	void Kill() {
		Destroy(gameObject);
	}
}
