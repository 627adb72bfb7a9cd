using UnityEngine;

/// <summary>
/// Base of the scene controllers: builds the GUI on Awake, before any Start, and turns the back
/// key and a change of screen size into OnBackClick and OnResize.
/// </summary>
public class MScene : MonoBehaviour {
	private int screenWidth;
	private int screenHeight;

	void Awake()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		InitGui ();
	}

	// LateUpdate, because a scene's own Update hides a base class's Update.
	void LateUpdate()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
			OnBackClick ();
		if (Screen.width != screenWidth || Screen.height != screenHeight) {
			screenWidth = Screen.width;
			screenHeight = Screen.height;
			OnResize ();
		}
	}

	protected virtual void InitGui()
	{
	}

	protected virtual void OnBackClick()
	{
	}

	protected virtual void OnResize()
	{
	}

	public MButton getButton(string name)
	{
		return GameObject.Find (name).GetComponent<MButton> ();
	}
}
