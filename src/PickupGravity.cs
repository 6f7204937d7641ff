/*
 * Pulls a pickup's rigidbody toward the object named "0" with a constant-strength force every
 * physics step, independent of distance.
 */
using UnityEngine;

public class PickupGravity : MonoBehaviour {
	private float force;
	private Transform planetTransform;
	private Vector3 gravityVector;
	private Rigidbody pickupRigidbody;
	
	void Start () {
		force = 20f;
		// Needs a scene object named "0".
		planetTransform = GameObject.Find("0").transform;
		pickupRigidbody = gameObject.GetComponent<Rigidbody>();
	}
	
	void FixedUpdate () {
		gravityVector = (planetTransform.position - transform.position).normalized;
		pickupRigidbody.AddForce( gravityVector * force );
	}
}
