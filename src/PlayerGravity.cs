/*
 * Drives the player around the object named "0": each physics step it pushes forward, pulls toward
 * the planet, keeps the player upright relative to it and caps runaway speed. Trigger events keep
 * a list of planets currently overlapped.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerGravity : MonoBehaviour {
	private float force;
	private Transform planetTransform;
	private Vector3 gravityVector;
	private Rigidbody playerRigidbody;
	private List<PlanetController> planets;
	
	void Start () {
		force = 10f;
		planetTransform = GameObject.Find("0").transform;
		playerRigidbody = gameObject.GetComponent<Rigidbody>();
		planets = new List<PlanetController>();
	}
	
	void FixedUpdate () {
		gravityVector = (planetTransform.position - transform.position).normalized;
		// Forward thrust is 1.5 times gravity, so 15 against a pull of 10.
		playerRigidbody.AddForce( transform.forward * 1.5f*force );
		playerRigidbody.AddForce( gravityVector * force );
		// Keeps the current facing while turning the player's up away from the planet centre.
		transform.rotation = Quaternion.LookRotation( transform.forward, -gravityVector );
		// Exp(10) is about 22026, so speeds above roughly 148 are cut back to 20.
		if ( playerRigidbody.velocity.sqrMagnitude > Mathf.Exp(force) ) {
			playerRigidbody.velocity = ( playerRigidbody.velocity.normalized ) * 2f*force;
		}
	}
	
	void OnTriggerEnter(Collider planet) { 	//PLANET ENTER EVENT
		// Only one entry per planet is kept even when enters repeat.
		if ( !planets.Contains(planet.GetComponent<PlanetController>()) )
		{
			planets.Add( planet.GetComponent<PlanetController>() );
		}
		Debug.Log( planets.ToString() );
	}
	
	void OnTriggerExit(Collider planet) {	//PLANET EXIT EVENT
		if ( planets.Contains(planet.GetComponent<PlanetController>()) )
		{
			planets.Remove( planet.GetComponent<PlanetController>() );
		}
		Debug.Log( planets.ToString() );
	}
}
