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
		PlayerPrefs.SetInt("Language", language);
		Host.LoadFirstScene();
		Host.Run(5.2f);
		Assert.Equal("main_menu", Application.loadedLevelName);
	}

	/// <summary>
	/// From the menu into a match, past the countdown, the tutorial seen; the track made of the
	/// path blocks named, or of all.
	/// </summary>
	public static void ToMatch(params string[] blocks)
	{
		if (Application.loadedLevelName != "main_menu") ToMenu();
		PlayerPrefs.SetInt("TUTORIAL_ENABLED", -1);
		Host.Click("GUI_MAINMENU_CONTROLLER", "PlayGame");
		Host.Frame();
		ResourceManager resources = Find<ResourceManager>("Resource");
		if (blocks.Length > 0) resources.thePathBlockFirstLevels = resources.thePathBlockPrefabs.Select(p => blocks.Contains(p.name) ? 1 : 99).ToArray();
		Host.Run(4.1f);
	}

	/// <summary>A fresh start straight into a match on the path blocks named.</summary>
	public static void Match(params string[] blocks)
	{
		Fresh();
		ToMenu();
		ToMatch(blocks);
	}

	/// <summary>Runs frames until the condition holds, at most the seconds given.</summary>
	public static void RunUntil(Func<bool> condition, float seconds = 20)
	{
		for (int i = 0; i < seconds * 60 && !condition(); i++) Host.Frame();
		Assert.True(condition());
	}

	/// <summary>Plays on until the match ends and its end panel shows.</summary>
	public static void Crash()
	{
		RunUntil(() => Manager.TheGameState == GameState.GameOver, 10);
		Host.Run(3.1f);
	}

	/// <summary>The prefab's clone at the ball, so the ball's trigger meets it in the next frame.</summary>
	public static GameObject AtBall(GameObject prefab, float height = 0)
	{
		return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(Sphere.transform.position.x, height, 0), Quaternion.identity);
	}

	public static T Find<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
	public static GameManagerController Manager { get { return Find<GameManagerController>("GAMEMANAGER"); } }
	public static MeshSphereController Sphere { get { return Find<MeshSphereController>("Sphere"); } }
	public static BallController Ball { get { return Find<BallController>("Ball"); } }
	public static ResourceManager Resources { get { return Find<ResourceManager>("Resource"); } }
	public static ChallengeController Challenges { get { return Find<ChallengeController>("CHALLENGEMANAGER"); } }
	public static string Text(string name) { return Find<UnityEngine.UI.Text>(name).text; }
	public static bool Shown(string line) { return Host.Screen().Split('\n').Contains(line); }
	public static bool Said(string line) { return Host.Lines.Contains(line); }
}
