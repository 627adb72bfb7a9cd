using UnityEngine;
/// <summary>
/// this is a helper component that must be added to any isTrigger collider that you would like to receive
/// Trigger events. It just passes the trigger events through to the CharacterController2D for handling.
/// </summary>
public class CC2DTriggerHelper : MonoBehaviour 
{
	/// <summary>
	/// Must be set through setParentCharacterController before any trigger event, or forwarding
	/// fails.
	/// </summary>
	private CharacterController2D _parentCharacterController;
	

	public void setParentCharacterController( CharacterController2D parentCharacterController )
	{
		_parentCharacterController = parentCharacterController;
	}

	#region Sub-collider trigger handlers

	void OnTriggerEnter2D( Collider2D col )
	{
		// Only trigger colliders are forwarded; solid contacts are dropped.
		if( col.isTrigger )
			_parentCharacterController.OnTriggerEnter2D( col );
	}
	

	void OnTriggerStay2D( Collider2D col )
	{
		if( col.isTrigger )
			_parentCharacterController.OnTriggerStay2D( col );
	}
				

	void OnTriggerExit2D( Collider2D col )
	{
		if( col.isTrigger )
			_parentCharacterController.OnTriggerExit2D( col );
	}


	#endregion
}
