// Stand-in for the CN Controls joystick (not served by a registry): while a touch is held it
// raises the touch's offset from where it went down over the radius, clipped to length 1.
using UnityEngine;

public class CNJoystick : MonoBehaviour
{
	/// <summary>Screen pixels of a full push.</summary>
	public float radius = 100;
	public event JoystickMoveEventHandler JoystickMovedEvent;
	private bool held;
	private Vector3 downPosition;

	void Update()
	{
		if (Input.touchCount == 0) {
			held = false;
			return;
		}
		if (!held) {
			held = true;
			downPosition = Input.touches[0].position;
		}
		Vector3 move = (Input.touches[0].position - downPosition) / radius;
		if (move.magnitude > 1)
			move = move.normalized;
		if (JoystickMovedEvent != null)
			JoystickMovedEvent(move);
	}
}
