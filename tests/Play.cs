using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty preferences and drives the scenes that the start builds.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Application.quitting = false;
		Input.touches = new Touch[0];
		Screen.width = 800;
		Screen.height = 480;
	}

	protected static BaseProfile profile { get { return MApplication.instance.profile; } }

	/// <summary>The menu, then the commands; what the last one shows.</summary>
	protected static string Start(params string[] commands)
	{
		string shown = Program.Start();
		foreach (string command in commands)
			shown = Program.Run(command);
		return shown;
	}

	/// <summary>The first level from the level select, then the commands.</summary>
	protected static string Level(params string[] commands)
	{
		return Start(new[] { "click PlayBtn", "click 1" }.Concat(commands).ToArray());
	}

	protected static string Run(string command)
	{
		return Program.Run(command);
	}

	protected static T One<T>()
	{
		return Object.FindObjectsOfType<T>().Single();
	}

	protected static int Count(string name)
	{
		return Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == name);
	}

	protected static string Logged(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
