/*
 * Spawns random prefabs at random points every frame during the first half of each second.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnController : MonoBehaviour {
	
	public List<GameObject> spawns;
	
	void Update () {
		if ( Time.time % 1f < 0.5f ) {
			SpawnItem();
		}
	}
	
	void SpawnItem () {
		// Each coordinate lies 60 to 100 units from the origin, on a random side.
		transform.position = new Vector3( Invert() * Random.Range(60f,100f),
								  		  Invert() * Random.Range(60f,100f),
								  		  Invert() * Random.Range(60f,100f) );
		// The spawns list needs at least one prefab.
		Instantiate( spawns[ Random.Range(0,spawns.Count) ], transform.position, Quaternion.identity );
	}
	
	float Invert () {
		if ( Random.Range( -1f,1f ) < 0f ) { return -1f; }
		else { return 1f; }
	}
}
