/*
 * Tilts the object up or down each frame following vertical mouse movement.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	void Update () {
		transform.localRotation *= Quaternion.Euler( 100f * -Input.GetAxis("Mouse Y") * Time.fixedDeltaTime, 0f, 0f );
	}
}
