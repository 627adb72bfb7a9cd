/*
 * Wires the main menu buttons to the Levels and Settings scenes and quits on back. A Music object
 * is created only when none by that name already exists.
 */
using UnityEngine;

public class Menu : MScene {
	public GameObject music;
	protected override void InitGui()
	{

		base.InitGui ();
		getButton("PlayBtn").onClick = (MButton a) => {PlayClick();};
		getButton("SettingsBtn").onClick = (MButton a) => {SettingClick();};

		if (GameObject.Find ("Music")==null)
						Instantiate (music).name = "Music";
	}
	public void PlayClick()
	{
		Application.LoadLevel ("Levels");
	}
	public void SettingClick()
	{
		Application.LoadLevel ("Settings");
	}

	protected override void OnBackClick()
	{
		base.OnBackClick ();
		Application.Quit ();
		}
}
