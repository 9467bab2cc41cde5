/*
 * Orbits the camera around Target from touchpad input. Yaw and pitch accumulate in x and y, pitch
 * is clamped, and LateUpdate places the camera behind the target after the target has moved this
 * frame.
 */
using UnityEngine;
using TouchControlsKit;

public class MouseCam : MonoBehaviour
{

	public Transform Target;
	public float distance = 5.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	/// <summary>
	/// Yaw (x) and pitch (y) in degrees, seeded from the starting rotation.
	/// </summary>
	float x = 0.0f;
	float y = 0.0f;


		// Use this for initialization

		private void Start ()
		{

				Vector3 angles = transform.eulerAngles;
				x = angles.y;
				y = angles.x;

				// Make the rigid body not change rotation
				if (GetComponent<Rigidbody> ()) {
						GetComponent<Rigidbody> ().freezeRotation = true;
			
				}
		}


		private void LateUpdate ()
		{
				if (Target) {
						x += InputManager.GetAxis ("Touchpad0", "Horizontal") * xSpeed * 0.02f;
						y -= InputManager.GetAxis ("Touchpad0", "Vertical") * ySpeed * 0.02f;

						y = ClampAngle (y, yMinLimit, yMaxLimit);
						
						Quaternion rotation = Quaternion.Euler (y, x, 0);
						// Example: pitch 0, yaw 90 and distance 5 turn (0,0,-5) into (-5,0,0), so
						// the camera sits 5 units on the target's -X side looking toward +X.
						Vector3 position = rotation * new Vector3 (0, 0, -distance) + Target.position;
						
						transform.rotation = rotation;
						transform.position = position;
				}
		}


		private void Update ()
		{
		
		}


		private static float ClampAngle (float angle, float min, float max)
		{
				// Wraps once by 360 before clamping; for example, 370 becomes 10, which already
				// lies inside -20..80.
				if (angle < -360)
						angle += 360;
				if (angle > 360)
						angle -= 360;
				return Mathf.Clamp (angle, min, max);
		}
	
	


}
