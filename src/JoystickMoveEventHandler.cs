/*
 * Callback signature carrying a joystick Vector3 offset; WheelTest reads its x and y.
 */
using UnityEngine;

public delegate void JoystickMoveEventHandler(Vector3 relativeVector);
