/*
 * Drives a WheelCollider from joystick input: the joystick callback stores torque and steering
 * factors, and Update scales them every frame.
 */
using UnityEngine;

public class WheelTest : MonoBehaviour {


	public CNJoystick movementJoystick;

	private WheelCollider wheel;

	private float torq;
	private float rotate;
	// Use this for initialization
	void Start () {
	
		if (movementJoystick != null)
			movementJoystick.JoystickMovedEvent += JoystickMove;

		wheel = GetComponent<WheelCollider> ();
	}
	
	// Update is called once per frame
	void Update () {
		wheel.motorTorque = 300 * torq;
		wheel.steerAngle = 30 * rotate;
	}

	void JoystickMove (Vector3 dir)
	{
		// For example, y = -0.5 gives torq 0.5, which Update turns into 150 motor torque, and x =
		// 1 gives a 30 degree steer angle.
		torq = -dir.y;
		rotate = dir.x;
	}
}
