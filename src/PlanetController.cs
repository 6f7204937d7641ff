/*
 * Tracks the gap between this object's surface and the player's, treating each scale axis as a
 * full diameter.
 */
using UnityEngine;

public class PlanetController : MonoBehaviour {
	
	public float distanceToPlayer;
	private GameObject playerObject;

	void Start () {
		playerObject = GameObject.Find("Player");
	}
	
	void Update () {
		// For example, centres 10 apart, planet x scale 4 and player y scale 2 give 10 - 2 - 1 =
		// 7.
		distanceToPlayer = Vector3.Distance( transform.position, playerObject.transform.position )
						 - transform.localScale.x/2
						 - playerObject.transform.localScale.y/2;
	}
}
