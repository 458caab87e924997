/*
 * Plays matches through the Game and Host helpers and checks power-ups, the end screen, pause and
 * the tutorial against the GameManagerController reached through Manager. Tests that need
 * preferences set them between Game.Fresh and Game.ToMenu, then enter a match with Game.ToMatch.
 * The others start directly with Game.Match. Timing checks bracket each expected moment with
 * Host.Run margins of about a tenth of a second, and Game.RunUntil waits on a condition up to a
 * time limit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 16 to 19: power-ups, the end of a match, pause and the tutorial.</summary>
public class PlayTests
{
	/// <summary>
	/// Read through Game.Manager on every access rather than stored.
	/// </summary>
	static GameManagerController Manager { get { return Game.Manager; } }

	[Fact]
	public void PickupsButtonsAndKeysStartPowerUpsForTheirTimeTimesTheUpgradeLevel()
	{
		Game.Fresh();
		// With ghost at level 1 and magnet at level 0, the ghost lasts 10 seconds against the
		// magnet's 5, and one magnet consumable is ready for the button.
		PlayerPrefs.SetInt("Player_GHOST_Level", 1);
		PlayerPrefs.SetInt("Player_MAGNET_Consumable_Count", 1);
		Game.ToMenu();
		Game.ToMatch("path_plain");
		MeshSphereController sphere = Game.Sphere;
		ResourceManager resources = Game.Resources;

		// A magnet pickup placed at the ball starts a timer just under 5 seconds and does not
		// count as a super power.
		Game.AtBall(resources.theMagnetPrefabContainer_UP, 3);
		Host.Frame();
		Assert.True(sphere.is_Magnet);
		Assert.InRange(sphere.magnetTimer, 4.9f, 5);
		Assert.False(Manager.b_hasSuperPowerInTheGame);
		// Each new pickup replaces the one running: the ghost clears the magnet and the star
		// clears the ghost.
		Game.AtBall(resources.theGHOSTPrefabContainer_UP, 3);
		Host.Frame();
		Assert.True(sphere.is_GHOST);
		Assert.False(sphere.is_Magnet);
		Assert.InRange(sphere.GHOSTTimer, 9.9f, 10);
		Game.AtBall(resources.theStarSignalPrefabContainer_UP, 3);
		Host.Frame();
		Assert.True(sphere.is_DoubleCrystal);
		Assert.False(sphere.is_GHOST);
		Assert.True(Game.Shown("text crystalsMultiplierText: 2X"));

		// UseMagnet spends the single consumable, taking the saved count from 1 to 0.
		Host.Click("GUI_BALLS", "UseMagnet");
		Assert.True(sphere.is_Magnet);
		Assert.Equal(0, PlayerPrefs.GetInt("Player_MAGNET_Consumable_Count"));
		// Key 8 starts temporary invulnerability, and 5.1 seconds later magnet, double crystals
		// and invulnerability have all ended.
		Host.PressKey(KeyCode.Alpha8);
		Host.Frame();
		Assert.True(sphere.is_TemporaryInvulnerable);
		Host.Run(5.1f);
		Assert.False(sphere.is_Magnet);
		Assert.False(sphere.is_DoubleCrystal);
		Assert.False(sphere.is_TemporaryInvulnerable);
	}

	[Fact]
	public void AGhostPassesObstaclesAndThenLeavesAShortInvulnerability()
	{
		// On the ice path the ghost keeps the match going for 4.9 seconds and over 90 distance.
		// Within 0.2 seconds of the ghost ending, the ball must be temporarily invulnerable.
		Game.Match("path_ice");
		Game.AtBall(Game.Resources.theGHOSTPrefabContainer_UP, 3);
		Host.Run(4.9f);
		Assert.Equal(GameState.Playing, Manager.TheGameState);
		Assert.True(Manager.totalDistance_of_Match > 90);
		Game.RunUntil(() => !Game.Sphere.is_GHOST, 0.2f);
		Assert.True(Game.Sphere.is_TemporaryInvulnerable);
	}

	[Fact]
	public void TheRocketClimbsFliesOverSkyCrystalsBuysSecondsWithEnergyAndLandsAsIron()
	{
		Game.Match("path_plain");
		// Energy of 40 lets the rocket buy extra seconds, and the test watches it fall to 20 and
		// then to 0.
		Manager.crystalEnergyBarCount = 40;
		Host.PressKey(KeyCode.Alpha7);
		Host.Frame();
		Assert.Equal(ElementalKind.RocketBoost, Game.Ball.elementalKind);
		// The rocket runs the game at 1.5 times speed, climbs to height 6.5 with the sky path
		// spawned, and on landing returns to 0.01 height and speed 1.
		Assert.Equal(1.5f, Manager.GameTimeScale, 3);
		Game.RunUntil(() => Game.Sphere.boostRocketState == 1, 2);
		Assert.Equal(6.5f, Game.Sphere.transform.position.y, 3);
		Assert.NotNull(GameObject.Find("SKY_path(Clone)"));
		Game.RunUntil(() => Manager.crystalEnergyBarCount == 20, 5);
		Assert.True(Game.Find<GUIEnergyController>("GUIEnergyController").animateConsumingEnergyColor);
		Game.RunUntil(() => Game.Ball.elementalKind == ElementalKind.Iron, 10);
		Assert.Equal(0, Manager.crystalEnergyBarCount);
		Assert.True(Manager.totalCrystals_of_Match > 0);
		Assert.Equal(0.01f, Game.Sphere.transform.position.y, 3);
		Assert.True(Game.Sphere.is_TemporaryInvulnerable);
		Assert.Equal(1, Manager.GameTimeScale, 3);
	}

	[Fact]
	public void GameOverShowsTheEndSavesRecordsAndReportsScoresWithAnInterstitialAtTheFourthEnd()
	{
		Game.Match("path_hydrant");
		// The end screen appears between 2.9 and 3.1 seconds after game over.
		Game.RunUntil(() => Manager.TheGameState == GameState.GameOver, 3);
		Host.Run(2.9f);
		Assert.Null(GameObject.Find("scoreText"));
		Host.Run(0.2f);
		int score = Manager.totalScore_of_Match, distance = Manager.totalDistance_of_Match, crystals = Manager.totalCrystals_of_Match;
		Assert.Equal(score.ToString(), Game.Text("scoreText"));
		Assert.Equal(crystals.ToString(), Game.Text("crystalsText"));
		Assert.Equal(distance.ToString(), Game.Text("distanceText"));
		// After one match the best score, total distance, balance, match count and distanceTotal
		// equal that match's figures, and score and distance both reach the leaderboards.
		Assert.Equal(score, PlayerPrefs.GetInt("Player_bestScore"));
		Assert.Equal(distance, PlayerPrefs.GetInt("Player_TotalDistance"));
		Assert.Equal(crystals, PlayerPrefs.GetInt("Player_Crystal_Account"));
		Assert.Equal(1, PlayerPrefs.GetInt("Player_TotalMatches"));
		Assert.Equal(distance, PlayerPrefs.GetInt("distanceTotal"));
		Assert.Contains("LEADERBOARD_ID_SCORE " + score, Social.Scores);
		Assert.Contains("LEADERBOARD_ID_TOTAL_DISTANCE " + distance, Social.Scores);

		// Three more ends follow. Each Hide restarts at StartingGame with distance 0, no ad
		// appears before the fourth end, and one appears within 2 seconds after it.
		for (int end = 2; end <= 4; end++)
		{
			Assert.False(Game.Said("ad shown"));
			Host.Click("GuiEndGameController", "Hide");
			Assert.Equal(GameState.StartingGame, Manager.TheGameState);
			Assert.Equal(0, Manager.totalDistance_of_Match);
			Game.Crash();
		}
		Host.Run(2);
		Assert.True(Game.Said("ad shown"));
		Assert.Equal(4, PlayerPrefs.GetInt("Player_TotalMatches"));

		Host.Click("GuiEndGameController", "HideWithHourglass");
		Host.Frame();
		Assert.Equal("main_menu", Application.loadedLevelName);
	}

	[Fact]
	public void InterstitialsComeAtTheFourthEndAndThenEverySecondOrThird()
	{
		Game.Fresh();
		// A bare GuiEndGameController is enough to test the interstitial counter on its own.
		GuiEndGameController end = new GameObject("end").AddComponent<GuiEndGameController>();
		Assert.Equal(new[] { false, false, false, true }, Enumerable.Range(0, 4).Select(i => end.ShouldShowIntersTiTial()));
		for (int round = 0; round < 5; round++)
		{
			// calls starts at 1 because the while condition already makes one call. For example,
			// false then true gives 2, and every gap must be 2 or 3 calls.
			int calls = 1;
			while (!end.ShouldShowIntersTiTial()) calls++;
			Assert.InRange(calls, 2, 3);
		}
	}

	[Fact]
	public void PauseStopsTheTrackAndMusicResumeCountsDownRestartAndMainMenu()
	{
		Game.Match("path_plain");
		Host.Click("GuiPauseController", "Pause");
		Assert.Equal(GameState.Pause, Manager.TheGameState);
		Assert.True(Game.Said("audio GamePlay_AudioSource pauses"));
		// While paused, the second live path block keeps the same z for a whole second.
		float z = Manager.LivePathBlocks[1].transform.position.z;
		Host.Run(1);
		Assert.Equal(z, Manager.LivePathBlocks[1].transform.position.z);

		Host.Click("GuiPauseController", "Resume");
		Host.Frame();
		// Resume counts 3, 2, 1 at one-second steps before play restarts and the blocks move
		// toward lower z again.
		Assert.Equal("3", Game.Text("CounterLabel"));
		Host.Run(1.1f);
		Assert.Equal("2", Game.Text("CounterLabel"));
		Host.Run(1);
		Assert.Equal("1", Game.Text("CounterLabel"));
		Host.Run(1);
		Assert.Equal(GameState.Playing, Manager.TheGameState);
		Host.Frame();
		Assert.True(Manager.LivePathBlocks[1].transform.position.z < z);

		Host.Click("GuiPauseController", "Pause");
		// Restart from pause goes back to StartingGame with distance reset to 0.
		Host.Click("GuiPauseController", "Restart");
		Assert.Equal(GameState.StartingGame, Manager.TheGameState);
		Assert.Equal(0, Manager.totalDistance_of_Match);
		Host.Click("GuiPauseController", "Pause");
		Host.Click("GuiPauseController", "MainMenu");
		Host.Frame();
		Assert.Equal("main_menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheTutorialPagesThroughElevenPagesAndPlaySavesItAsSeen()
	{
		Game.Fresh();
		Game.ToMenu();
		Host.Click("GUI_MAINMENU_CONTROLLER", "PlayGame");
		// With a fresh save the tutorial is up 4.2 seconds after PlayGame.
		Host.Run(4.2f);
		Assert.Equal(GameState.Tutorial, Manager.TheGameState);
		Assert.True(Game.Shown("text Page1: Tutorial page 1 of 11"));
		// Ten Next clicks reach page 11, where only that page shows and Play replaces Next.
		for (int page = 2; page <= 11; page++) Host.Click("TutorialController(Clone)", "Next");
		Host.Frame();
		Assert.True(Game.Shown("text Page11: Tutorial page 11 of 11"));
		Assert.False(Game.Shown("text Page10: Tutorial page 10 of 11"));
		Assert.True(Game.Shown("button playButton"));
		Assert.False(Game.Shown("button nextButton"));
		Host.Click("TutorialController(Clone)", "Play");
		Host.Frame();
		// Play saves the tutorial as seen with -1, starts play, removes the tutorial clone and
		// shows the pause button.
		Assert.Equal(-1, PlayerPrefs.GetInt("TUTORIAL_ENABLED"));
		Assert.Equal(GameState.Playing, Manager.TheGameState);
		Assert.Null(GameObject.Find("TutorialController(Clone)"));
		Assert.True(Game.Shown("button PauseButton"));
	}

	[Fact]
	public void EscapeAlsoSavesTheTutorialAsSeenAndStartsPlay()
	{
		Game.Fresh();
		Game.ToMenu();
		Host.Click("GUI_MAINMENU_CONTROLLER", "PlayGame");
		Host.Run(4.2f);
		// Escape must give the same result as Play on the last page.
		Host.Click("TutorialController(Clone)", "Escape");
		Host.Frame();
		Assert.Equal(-1, PlayerPrefs.GetInt("TUTORIAL_ENABLED"));
		Assert.Equal(GameState.Playing, Manager.TheGameState);
		Assert.Null(GameObject.Find("TutorialController(Clone)"));
	}
}
