// Stand-in for the 2D character controller package (not served by a registry): its trigger
// messages pass the collider on to its listeners.
using System;
using UnityEngine;

public class CharacterController2D : MonoBehaviour
{
	public event Action<Collider2D> onTriggerEnterEvent, onTriggerStayEvent, onTriggerExitEvent;

	public void OnTriggerEnter2D(Collider2D col)
	{
		if (onTriggerEnterEvent != null)
			onTriggerEnterEvent(col);
	}

	public void OnTriggerStay2D(Collider2D col)
	{
		if (onTriggerStayEvent != null)
			onTriggerStayEvent(col);
	}

	public void OnTriggerExit2D(Collider2D col)
	{
		if (onTriggerExitEvent != null)
			onTriggerExitEvent(col);
	}
}
