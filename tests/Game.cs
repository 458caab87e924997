using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, on a fresh engine with empty PlayerPrefs, and plays it.
/// </summary>
public static class Game
{
	static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".txt");

	public static void Fresh()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
		File.Delete(prefsFile);
		Host.Echo = false;
		Host.Reset();
		UnityEngine.Random.InitState(1);
		Scenes.Register();
	}

	/// <summary>From the splash, with a saved language, to the main menu.</summary>
	public static void ToMenu(int language = 0)
	{
		Fresh();
		PlayerPrefs.SetInt("Language", language);
		Host.LoadFirstScene();
		Host.Run(5.2f);
		Assert.Equal("main_menu", Application.loadedLevelName);
	}

	/// <summary>From the menu into a match, past the countdown, the tutorial seen.</summary>
	public static void ToMatch()
	{
		if (Application.loadedLevelName != "main_menu") ToMenu();
		PlayerPrefs.SetInt("TUTORIAL_ENABLED", -1);
		Host.Click("GUI_MAINMENU_CONTROLLER", "PlayGame");
		Host.Run(4.1f);
		Assert.Equal(GameState.Playing, Manager.TheGameState);
	}

	public static T Find<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
	public static GameManagerController Manager { get { return Find<GameManagerController>("GAMEMANAGER"); } }
	public static MeshSphereController Sphere { get { return Find<MeshSphereController>("Sphere"); } }
	public static BallController Ball { get { return Find<BallController>("Ball"); } }
	public static string Text(string name) { return Find<UnityEngine.UI.Text>(name).text; }
	public static bool Shown(string line) { return Host.Screen().Split('\n').Contains(line); }
	public static bool Said(string line) { return Host.Lines.Contains(line); }
}
