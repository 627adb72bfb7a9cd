// Stand-in for the Unity engine (not rebuilt): the application and its frames, time, screen,
// input, saved preferences and resources. The host (the start) registers the scene builder,
// sets the input and runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "data");
		public static string loadedLevelName;
		/// <summary>Set by the host: builds the named scene's objects.</summary>
		public static Action<string> sceneBuilder;
		/// <summary>Read by the host: Quit was called.</summary>
		public static bool quitting;
		internal static List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
		static string levelToLoad;

		/// <summary>The named scene replaces the current one at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void Quit()
		{
			quitting = true;
		}

		/// <summary>The renderer is not rebuilt: a blank placeholder file stands for the picture.</summary>
		public static void CaptureScreenshot(string path)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, new byte[0]);
		}

		/// <summary>Runs one frame of the given seconds on the active objects; true when it loaded a scene.</summary>
		public static bool Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
				if (!b.awoken) {
					b.awoken = true;
					b.Call("Awake");
				}
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
				if (b.awoken && !b.started) {
					b.started = true;
					b.Call("Start");
				}
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
				b.Call("Update");
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
				b.Call("LateUpdate");
			foreach (KeyValuePair<float, Action> timer in timers.ToArray())
				if (timer.Key <= Time.time) {
					timers.Remove(timer);
					timer.Value();
				}
			if (levelToLoad == null)
				return false;
			foreach (GameObject g in GameObject.scene.Where(g => !g.keep).ToArray())
				g.Leave();
			timers.Clear();
			loadedLevelName = levelToLoad;
			levelToLoad = null;
			sceneBuilder(loadedLevelName);
			return true;
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public enum KeyCode { None, Space, Escape }

	public struct Touch
	{
		public Vector3 position;
	}

	/// <summary>The host sets the state of one frame.</summary>
	public static class Input
	{
		public static KeyCode keyDown;
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>Kept in memory; Save writes them to a file that the next run reads back.</summary>
	public static class PlayerPrefs
	{
		static string file = Path.Combine(Application.persistentDataPath, "prefs.txt");
		static Dictionary<string, string> prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key) { return HasKey(key) ? int.Parse(prefs[key], CultureInfo.InvariantCulture) : 0; }
		public static float GetFloat(string key) { return HasKey(key) ? float.Parse(prefs[key], CultureInfo.InvariantCulture) : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { prefs[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void DeleteAll() { prefs.Clear(); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>Reads Resources/name.txt beside the build output; null when it is missing.</summary>
		public static T Load<T>(string path) where T : TextAsset, new()
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(file))
				return null;
			T asset = new T();
			asset.text = File.ReadAllText(file);
			return asset;
		}
	}
}
