using UnityEngine;

/// <summary>
/// One for the whole run, kept across scene loads: the profile, the chosen level, the pause and
/// the world area that the main camera shows.
/// </summary>
public class MApplication {
	public static MApplication instance = new MApplication();
	public BaseProfile profile = new BaseProfile();
	public int currentLevel = 0;

	/// <summary>
	/// True stops game time.
	/// </summary>
	public bool pause
	{
		get { return Time.timeScale == 0; }
		set { Time.timeScale = value ? 0 : 1; }
	}

	public Rect worldViewArea
	{
		get
		{
			Camera camera = Camera.main;
			float height = camera.orthographicSize;
			float width = height * Screen.width / Screen.height;
			Vector3 center = camera.transform.position;
			return new Rect(center.x - width, center.y - height, width * 2, height * 2);
		}
	}
}
