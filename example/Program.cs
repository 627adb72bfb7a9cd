/*
 * Drives the game from the console. Main prints the state after Start, then passes each input line
 * to Run until Quit is called or input ends. Run turns a command into input for one frame or a
 * wait, runs those frames, then keeps running zero-length frames while they load scenes. Build and
 * BuildGame create each scene's objects with the small helpers below, and Show prints the scene
 * name and what is visible.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The start: plays the engine's part. It builds each scene's objects as the scene file would hold
/// them, runs frames and passes typed input, one command a line, printing what is shown after each.
/// </summary>
public static class Program {
	public static void Main()
	{
		Console.WriteLine (Start ());
		string line;
		while (!Application.quitting && (line = Console.ReadLine ()) != null)
			Console.WriteLine (Run (line));
	}

	public static string Start()
	{
		// Set before the first load, since Frame calls sceneBuilder whenever a load is pending.
		Application.sceneBuilder = Build;
		Application.LoadLevel ("Menu");
		// The first frame builds the menu and returns true, and the next wakes and starts its
		// objects. The loop stops once a frame loads nothing.
		while (Application.Frame (0)) {
		}
		return Show ();
	}

	/// <summary>
	/// click NAME | tap X Y | key Escape|Space | wait SECONDS | send OBJECT METHOD [NUMBER] | resize W H
	/// </summary>
	public static string Run(string command)
	{
		// Words are split on single spaces, so a missing argument throws, and an unknown command
		// only runs one frame.
		string[] a = command.Split (' ');
		int frames = 1;
		switch (a[0]) {
		case "click":
			// An object by name, or the tile whose label reads NAME.
			GameObject target = GameObject.Find (a[1]) ?? Object.FindObjectsOfType<tk2dTextMesh> ().First (t => t.text == a[1]).transform.parent.gameObject;
			// Both messages reach each script on the target before any frame runs, so an MButton's
			// onDown and then its onClick fire within this command.
			target.SendMessage ("OnMouseDown");
			target.SendMessage ("OnMouseUpAsButton");
			break;
		case "tap":
			Input.mouseDown = true;
			Input.mousePosition = new Vector3 (float.Parse (a[1]), float.Parse (a[2]), 0);
			break;
		case "key":
			Input.keyDown = (KeyCode)Enum.Parse (typeof(KeyCode), a[1]);
			break;
		case "wait":
			// Tenths of a second: wait 2.5 runs 25 frames of 0.1 s each.
			frames = (int)Math.Round (float.Parse (a[1]) * 10);
			break;
		case "send":
			// Extra words become doubles, which Call converts to the method's parameter types; the
			// method is matched by name and argument count.
			GameObject.Find (a[1]).SendMessage (a[2], a.Skip (3).Select (n => (object)double.Parse (n)).ToArray ());
			break;
		case "resize":
			// MScene's LateUpdate sees the new size in the next frame and calls OnResize.
			Screen.width = int.Parse (a[1]);
			Screen.height = int.Parse (a[2]);
			break;
		}
		for (int i = 0; i < frames; i++) {
			// Only wait advances Time.time, so delayed Destroy and Invoke timers fire only during
			// waits.
			Application.Frame (a[0] == "wait" ? 0.1f : 0);
			Input.keyDown = KeyCode.None;
			Input.mouseDown = false;
		}
		// The frame after, and those that load scenes.
		while (Application.Frame (0)) {
		}
		return Show ();
	}

	static string Show()
	{
		string shown = Application.loadedLevelName;
		foreach (tk2dTextMesh label in Object.FindObjectsOfType<tk2dTextMesh> ().Where (t => t.text != null))
			shown += " | " + label.text;
		foreach (MSlider slider in Object.FindObjectsOfType<MSlider> ())
			shown += " | " + slider.gameObject.name + " " + slider.value.ToString ("0.##");
		// Only live objects are found, so hidden stars are not counted: a finish panel showing two
		// of its three stars adds 2.
		int stars = Object.FindObjectsOfType<Transform> ().Count (t => t.gameObject.name == "Star");
		int locked = Object.FindObjectsOfType<MButton> ().Count (b => !b.enable);
		return shown + (stars > 0 ? " | stars " + stars : "") + (locked > 0 ? " | locked " + locked : "")
			+ (GameObject.Find ("Pause") != null ? " | pause shown" : "") + (GameObject.Find ("Finish") != null ? " | finish shown" : "");
	}

	static void Build(string scene)
	{
		// Each scene gets a camera tagged MainCamera, which Camera.main looks up by that tag.
		GameObject camera = Make ("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();
		if (scene == "Menu") {
			Add<MButton> ("PlayBtn");
			Add<MButton> ("SettingsBtn");
			Add<Menu> ("Menu").music = Prefab<Music> ("Music").gameObject;
		} else if (scene == "Levels") {
			Add<MButton> ("BackBtn").transform.position = new Vector3 (-7, 4, 0);
			Add<MSprite> ("Back");
			// The tile, with its three stars and its Label child, is handed to Levels. An
			// Instantiate copy of it points at its own copied stars.
			MLevelButton tile = Add<MLevelButton> ("Tile");
			tile.stars = Stars (tile.gameObject);
			Add<tk2dTextMesh> ("Label", tile.gameObject);
			Levels levels = Add<Levels> ("Levels");
			levels.tile = tile.gameObject;
			levels.raws = 4;
		} else if (scene == "LoadingScreen") {
			Add<LoadingScreen> ("LoadingScreen");
		} else if (scene == "Game") {
			BuildGame (camera);
		}
	}

	static void BuildGame(GameObject camera)
	{
		// The main camera looks down on the ground from above; the UI camera looks along z.
		camera.transform.position = new Vector3 (0, 20, 0);
		// Pitch 90 turns forward to -y, so a screen point's ray from height 20 meets the ground
		// plane y = 0; at 800 by 480 the screen centre maps to the origin.
		camera.transform.rotation = Quaternion.Euler (90, 0, 0);
		camera.GetComponent<Camera> ().orthographicSize = 10;
		Add<Camera> ("UICamera").transform.position = new Vector3 (0, 0, -10);
		Game game = Add<Game> ("Game");
		game.player = Add<PlayerController> ("Player");
		// On the player's object, since PlayerController.shoot finds WeaponManager with
		// GetComponent on that object.
		WeaponManager weapons = game.weaponManager = game.player.gameObject.AddComponent<WeaponManager> ();
		weapons.bullet = Prefab<Rigidbody> ("Bullet").gameObject;
		weapons.bulletLight = Prefab<Rigidbody> ("Arrow").gameObject;
		game.horizontTurret = Make ("Turret");
		game.horizontTurret.transform.position = new Vector3 (0, 0, -8);
		game.veritcalTurret = Make ("Barrel", game.horizontTurret);
		weapons.barrelEnd = Make ("BarrelEnd", game.veritcalTurret);
		weapons.barrelLightEnd = Make ("BarrelLightEnd", game.veritcalTurret);
		weapons.barrelEnd.transform.position = weapons.barrelLightEnd.transform.position = new Vector3 (0, 1, -7);
		weapons.sparkBig = Add<ParticleSystem> ("SparkBig", game.veritcalTurret);
		weapons.sparkSmall = Add<ParticleSystem> ("SparkSmall", game.veritcalTurret);
		game.terrain = Add<Terrain> ("Terrain");
		game.pause = Make ("Pause");
		game.finish = Make ("Finish");
		MFinish finish = game.finish.AddComponent<MFinish> ();
		finish.label = Add<tk2dTextMesh> ("Result", game.finish);
		finish.stars = Stars (game.finish);
		game.timerLabel = Add<tk2dTextMesh> ("Timer");
		game.scoreLabel = Add<tk2dTextMesh> ("Score");
		game.hitPointsBar = Slider ("HP", 1);
		game.starsBar = Slider ("Stars", 0);
		// Prefabs stay out of the scene, so these labels are not printed until copied.
		game.plusLabel = Prefab<Rigidbody> ("Plus").gameObject.AddComponent<tk2dTextMesh> ();
		game.minusLabel = Prefab<Rigidbody> ("Minus").gameObject.AddComponent<tk2dTextMesh> ();
		MButton pauseButton = Add<MButton> ("PauseBtn");
		pauseButton.gameObject.tag = "Button";
		pauseButton.gameObject.AddComponent<Collider2D> ();
		pauseButton.transform.position = new Vector3 (7.5f, 4.2f, 0);
		for (int i = 0; i < 20; i++)
			Make ("Bonus").tag = "Bonus";
	}

	static GameObject Make(string name, GameObject parent = null)
	{
		GameObject made = new GameObject (name);
		if (parent != null)
			made.transform.parent = parent.transform;
		return made;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Make (name, parent).AddComponent<T> ();
	}

	/// <summary>
	/// The prefab flag keeps the object out of the scene list, so Find, FindObjectsOfType and
	/// frames skip it.
	/// </summary>
	static T Prefab<T>(string name) where T : Component, new()
	{
		return new GameObject (name, true).AddComponent<T> ();
	}

	static GameObject[] Stars(GameObject parent)
	{
		GameObject[] stars = new GameObject[3];
		for (int i = 0; i < stars.Length; i++) {
			stars[i] = Make ("Star", parent);
			// Hidden until showStars or SetStars activates the first count of them.
			stars[i].active = false;
		}
		return stars;
	}

	static MSlider Slider(string name, float value)
	{
		MSlider slider = Add<MSlider> (name);
		slider.fill = Make ("Fill", slider.gameObject).transform;
		slider.value = value;
		return slider;
	}
}

/// <summary>
/// The music prefab's script: the music plays on across scene loads.
/// </summary>
public class Music : MonoBehaviour {
	void Awake()
	{
		// Marks the object to keep, so a scene load in Frame does not remove it.
		DontDestroyOnLoad (gameObject);
	}
}
