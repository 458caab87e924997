/*
 * Plays short matches through the Game and Host helpers, which start a match on a named path
 * block, press keys, swipe and advance simulated time. It then checks GameManagerController, the
 * ball, the sphere and ChallengeController, with sounds, animations and GUI checked through the
 * lines Host records.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 12 to 19: a match, the ball, obstacles, crystals, power-ups, its end, pause and tutorial.</summary>
public class MatchTests
{
	static bool IsOver { get { return Game.Manager.TheGameState == GameState.GameOver; } }

	[Fact]
	public void AfterTheCountdownTheBallRunsOnFourRecycledBlocksCountingDistanceAndScore()
	{
		Game.Fresh();
		// Level 2 makes the expected score factor 3, so 58 metres and 2 crystals give 3 × 58 + 5 ×
		// 3 × 2 = 204.
		PlayerPrefs.SetInt("Player_SCORE_Multiplier_Level", 2);
		Game.ToMenu();
		PlayerPrefs.SetInt("TUTORIAL_ENABLED", -1);
		Host.Click("GUI_MAINMENU_CONTROLLER", "PlayGame");
		// At 0.5 s the game is still starting with Branco present, Branco is gone by 1.5 s, and by
		// 4.1 s (0.5 + 1 + 2.6) the state is Playing.
		Host.Run(0.5f);
		Assert.Equal(GameState.StartingGame, Game.Manager.TheGameState);
		Assert.True(Game.Said("animation Main Camera plays MainCamera"));
		Assert.NotNull(GameObject.Find("Branco"));
		Host.Run(1);
		Assert.Null(GameObject.Find("Branco"));
		Host.Run(2.6f);
		Assert.Equal(GameState.Playing, Game.Manager.TheGameState);

		GameManagerController game = Game.Manager;
		PathBlockController first = game.LivePathBlocks[0];
		// Only path_plain keeps first level 1 and every other block gets 99, so later level-1
		// draws give path_plain.
		game.resourceManager.thePathBlockFirstLevels = game.resourceManager.thePathBlockPrefabs.Select(p => p.name == "path_plain" ? 1 : 99).ToArray();
		Game.Sphere.ActiveateTemporaryInvulnerable(true);
		Host.Run(1.5f);
		Game.Sphere.ActiveateTemporaryInvulnerable(true);
		Host.Run(1.5f);
		// About 3 s of play give 55 to 62 metres, allowing for frame timing.
		Assert.InRange(game.totalDistance_of_Match, 55, 62);
		Assert.Equal(3 * game.totalDistance_of_Match + 5 * 3 * game.totalCrystals_of_Match, game.totalScore_of_Match);
		Assert.Equal(game.totalScore_of_Match.ToString(), Game.Text("score"));
		Assert.Equal(4, game.LivePathBlocks.Count);
		Assert.DoesNotContain(first, game.LivePathBlocks);
		Assert.False(first.Alive);
	}

	[Fact]
	public void EachThousandMetresRaisesLevelSpeedAndDayStageAndAShipAnnouncesItAhead()
	{
		Game.Match("path_plain");
		GameManagerController game = Game.Manager;
		// From 870 the mini ship must appear exactly at 873 showing 1000, while LEVEL is still 1.
		game.totalDistance_of_Match = 870;
		Game.RunUntil(() => GameObject.FindGameObjectsWithTag("Space_Ship_Mini").Length == 1, 1);
		Assert.Equal(873, game.totalDistance_of_Match);
		GameObject ship = GameObject.FindGameObjectsWithTag("Space_Ship_Mini")[0];
		Assert.Equal("1000", ship.GetComponentInChildren<TextMesh>().text);
		Assert.Equal(1, game.LEVEL);

		// At exactly 1000, LEVEL becomes 2 with GameTimeScale 1.1 and the sky_sunset material; at
		// 1010 it is still 2, so the level steps once per thousand.
		game.totalDistance_of_Match = 995;
		Game.RunUntil(() => game.totalDistance_of_Match == 1000, 1);
		Assert.Equal(2, game.LEVEL);
		Assert.Equal(1.1f, game.GameTimeScale, 3);
		Assert.Equal("sky_sunset", GameObject.Find("Sky").GetComponent<Renderer>().sharedMaterial.name);
		Game.RunUntil(() => game.totalDistance_of_Match == 1010, 1);
		Assert.Equal(2, game.LEVEL);
	}

	[Fact]
	public void HarderBlocksComeOnlyFromTheirFirstLevelAndAFreeBlockIsReused()
	{
		Game.Match();
		ResourceManager resources = Game.Resources;
		// Level-1 draws must give exactly these four blocks, and level-3 draws must include
		// path_fan.
		string[] levelOne = Enumerable.Range(0, 50).Select(i => resources.GetRandomPathBlock(1).name).Distinct().ToArray();
		Assert.Equal(new[] { "path_brick(Clone)", "path_hydrant(Clone)", "path_ice(Clone)", "path_plain(Clone)" }, levelOne.OrderBy(n => n));
		Assert.Contains("path_fan(Clone)", Enumerable.Range(0, 50).Select(i => resources.GetRandomPathBlock(3).name));
		// A drawn but unplaced block is not Alive and must be drawn again, while the second live
		// block must never come back from a draw.
		PathBlockController free = resources.GetRandomPathBlock(1);
		Assert.False(free.Alive);
		Assert.Contains(free, Enumerable.Range(0, 50).Select(i => resources.GetRandomPathBlock(1)));
		Assert.DoesNotContain(Game.Manager.LivePathBlocks[1], Enumerable.Range(0, 50).Select(i => resources.GetRandomPathBlock(3)));
	}

	[Fact]
	public void ABlockGoesBackToTheCacheWithoutThePowerUpThatWasMissedOnIt()
	{
		Game.Match("path_plain");
		GameManagerController game = Game.Manager;
		Host.Swipe(-40, 0);
		game._forcePowerUPfromEditor = true;
		game._forceCreateMagetPowerUPfromEditor = true;
		Game.RunUntil(() => game.b_hasSuperPowerInTheGame, 10);
		PathBlockController holder = game.LivePathBlocks.First(b => b.gameObject.GetComponentInChildren<SuperPower_Controller>() != null);
		float z = holder.transform.position.z;
		// Either sign shows the block was taken back: it is no longer Alive, or it has moved to a
		// higher z.
		Game.RunUntil(() => !holder.Alive || holder.transform.position.z > z);
		Host.Frame();
		// includeInactive is true, so even a hidden power-up left on the block fails the test.
		Assert.Empty(holder.gameObject.GetComponentsInChildren<SuperPower_Controller>(true));
		Assert.False(game.b_hasSuperPowerInTheGame);
	}

	[Fact]
	public void SwipesMoveOneLaneNeverPastTheEdgeAndTogglesKeysAndJumpsChangeTheBall()
	{
		Game.Match("path_plain");
		BallController ball = Game.Ball;
		// Lanes sit at x -1, 0 and 1, so a second left swipe stays at -1 and three right swipes
		// stop at 1.
		Host.Swipe(-40, 0);
		Host.Run(0.3f);
		Assert.Equal(-1, ball.transform.position.x);
		Host.Swipe(-40, 0);
		Host.Run(0.3f);
		Assert.Equal(-1, ball.transform.position.x);
		Host.Swipe(40, 0);
		Host.Swipe(40, 0);
		Host.Swipe(40, 0);
		Host.Run(0.6f);
		Assert.Equal(1, ball.transform.position.x);

		Host.ClickToggle("FireToggle");
		Assert.Equal(ElementalKind.Fire, ball.elementalKind);
		// Alpha1 to Alpha5 pick these five elements, and the ball and the sphere must agree after
		// one frame.
		KeyCode[] keys = { KeyCode.Alpha1, KeyCode.Alpha2, KeyCode.Alpha3, KeyCode.Alpha4, KeyCode.Alpha5 };
		ElementalKind[] kinds = { ElementalKind.Iron, ElementalKind.Fire, ElementalKind.Bubble, ElementalKind.Bounce, ElementalKind.Tennis };
		for (int i = 0; i < keys.Length; i++)
		{
			Host.PressKey(keys[i]);
			Host.Frame();
			Assert.Equal(kinds[i], ball.elementalKind);
			Assert.Equal(kinds[i], Game.Sphere.elementalKind);
		}
		Assert.True(Game.Shown("toggle TenisToggle: on"));
		Assert.True(Game.Shown("toggle IronToggle: off"));

		// Bounce jumps on an up swipe and, after landing, on W; the second jump must stay below a
		// height of 2.
		Host.PressKey(KeyCode.Alpha4);
		Host.Run(0.1f);
		Host.Swipe(0, 40);
		Game.RunUntil(() => Game.Sphere.theSphereState == SphereState.Jumping, 0.1f);
		Game.RunUntil(() => Game.Sphere.theSphereState == SphereState.Default, 1.5f);
		Host.PressKey(KeyCode.W);
		Game.RunUntil(() => Game.Sphere.theSphereState == SphereState.Jumping, 0.1f);
		Assert.True(Game.Sphere.transform.position.y < 2);
	}

	[Fact]
	public void IronBreaksBricksFireMeltsIceTennisPassesBoxes()
	{
		// Each key picks the element meant to pass that block, so after 2.5 s the match must still
		// be playing past 45 metres.
		string[][] passes = { new[] { "path_brick", "Alpha1" }, new[] { "path_ice", "Alpha2" }, new[] { "path_boxe", "Alpha5" } };
		foreach (string[] pass in passes)
		{
			Game.Match(pass[0]);
			Host.PressKey(System.Enum.Parse<KeyCode>(pass[1]));
			Host.Run(2.5f);
			Assert.Equal(GameState.Playing, Game.Manager.TheGameState);
			Assert.True(Game.Manager.totalDistance_of_Match > 45, pass[0]);
		}
	}

	[Fact]
	public void AnyOtherElementOnAWallOrAnyBallOnADeadlyObstacleEndsTheMatchWithACrunch()
	{
		// Each pair is a wrong element for the block: Fire on bricks, Iron on ice and boxes,
		// Tennis on a hydrant.
		string[][] crashes = { new[] { "path_brick", "Alpha2" }, new[] { "path_ice", "Alpha1" }, new[] { "path_boxe", "Alpha1" }, new[] { "path_hydrant", "Alpha5" } };
		foreach (string[] crash in crashes)
		{
			Game.Match(crash[0]);
			Host.PressKey(System.Enum.Parse<KeyCode>(crash[1]));
			Game.RunUntil(() => IsOver, 3);
			Assert.Equal(SphereState.Crunching, Game.Sphere.theSphereState);
			Assert.True(Game.Said("audio Crunch_AudioSource plays"), crash[0]);
		}
	}

	[Fact]
	public void ABallOneLaneAwayFromAHydrantPassesItAndOneInItsLaneEnds()
	{
		Game.Match("path_hydrant");
		Host.PressKey(KeyCode.Alpha1);
		// Iron one lane left runs 5 s beside the hydrants, and swiping back into their lane ends
		// the match.
		Host.Swipe(-40, 0);
		Host.Run(5);
		Assert.False(IsOver);
		Host.Swipe(40, 0);
		Game.RunUntil(() => IsOver, 2);
		Assert.Equal(SphereState.Crunching, Game.Sphere.theSphereState);
	}

	[Fact]
	public void AGapOrAFanEndsTheMatchUnlessTheBubbleFloatsOrTheBounceIsInTheAir()
	{
		string[][] falls = { new[] { "path_gap", "Alpha1" }, new[] { "path_gap", "Alpha2" }, new[] { "path_fan", "Alpha5" } };
		foreach (string[] fall in falls)
		{
			Game.Match(fall[0]);
			Host.PressKey(System.Enum.Parse<KeyCode>(fall[1]));
			Game.RunUntil(() => IsOver, 3);
			Assert.Equal(SphereState.FallingDown, Game.Sphere.theSphereState);
		}

		// Bubble, on Alpha3, floats over a fan; on a gap it lasts 2 s but later falls to the
		// ground.
		Game.Match("path_fan");
		Host.PressKey(KeyCode.Alpha3);
		Game.RunUntil(() => Game.Sphere.theSphereState == SphereState.Floating, 2);
		Host.Run(2);
		Assert.False(IsOver);

		Game.Match("path_gap");
		Host.PressKey(KeyCode.Alpha3);
		Host.Run(2);
		Assert.False(IsOver);
		Game.RunUntil(() => IsOver, 5);
		Assert.Equal(SphereState.FallingToTheGround, Game.Sphere.theSphereState);

		// Bounce jumps with W once LIMBO is under z 7 and must still be playing 0.6 s later.
		Game.Match("path_gap");
		Host.PressKey(KeyCode.Alpha4);
		Transform limbo = null;
		Game.RunUntil(() => (limbo = GameObject.Find("LIMBO").transform).position.z < 7);
		Assert.False(IsOver);
		Host.PressKey(KeyCode.W);
		Host.Run(0.6f);
		Assert.False(IsOver);
	}

	[Fact]
	public void ACrystalAddsCrystalScoreAndEnergyTwiceWithDoubleCrystalAndAMegaCrystalTen()
	{
		Game.Match("path_plain");
		GameManagerController game = Game.Manager;
		// Zeroed counters let one crystal be read directly: 1 crystal, a score of distance + 5,
		// and energy 1.
		game.totalCrystals_of_Match = game.totalScore_of_Match = game.totalDistance_of_Match = 0;
		Crystal_rotator crystal = game.resourceManager.GetLittleCrystal();
		crystal.transform.position = Game.Sphere.transform.position;
		crystal.gameObject.SetActive(true);
		crystal.Cached = false;
		Host.Frame();
		Assert.True(crystal.Cached);
		Assert.Equal(1, game.totalCrystals_of_Match);
		Assert.Equal(game.totalDistance_of_Match + 5, game.totalScore_of_Match);
		Assert.Equal(1, game.crystalEnergyBarCount);

		// Alpha9 doubles crystals, so addCrystal(1) adds 2 and the count goes from 1 to 3.
		Host.PressKey(KeyCode.Alpha9);
		Host.Frame();
		game.addCrystal(1);
		Assert.Equal(3, game.totalCrystals_of_Match);
		Assert.Equal(3, game.crystalEnergyBarCount);

		// A mega crystal gives ten, doubled, so 3 + 20 = 23.
		Game.AtBall(game.resourceManager.theMegaCrystalPrefabContainer_UP, 3);
		Host.Run(0.1f);
		Assert.Equal(23, game.totalCrystals_of_Match);
		Assert.Equal(23, game.crystalEnergyBarCount);
		Assert.Equal("23", Game.Text("theText"));
	}

	[Fact]
	public void EnergyStopsAtTheMaximumAndConsumingNeverGoesBelowZero()
	{
		Game.Match("path_plain");
		GameManagerController game = Game.Manager;
		// 95 + 10 stops at 100 with the bar full; 100 − 60 = 40, and a second 60 stops at 0 with
		// the bar empty.
		game.crystalEnergyBarCount = 95;
		game.addCrystal(10);
		Assert.Equal(100, game.crystalEnergyBarCount);
		game.addCrystal(1);
		Assert.Equal(100, game.crystalEnergyBarCount);
		Assert.Equal(1, game.theGUIEnergyController.fill.fillAmount);
		game.ConsumCrystal(60);
		Assert.Equal(40, game.crystalEnergyBarCount);
		game.ConsumCrystal(60);
		Assert.Equal(0, game.crystalEnergyBarCount);
		Assert.Equal(0, game.theGUIEnergyController.fill.fillAmount);
	}

	[Fact]
	public void TheMagnetPullsACrystalAheadThatTheBallWouldMiss()
	{
		Game.Match("path_plain");
		GameManagerController game = Game.Manager;
		Crystal_rotator crystal = game.resourceManager.GetLittleCrystal();
		// The crystal sits off the ball's path at x 1, z 3, and stays uncollected until Alpha6
		// turns the magnet on.
		crystal.transform.position = new Vector3(1, 0.5f, 3);
		crystal.gameObject.SetActive(true);
		crystal.Cached = false;
		Host.Run(0.5f);
		Assert.False(crystal.Cached);
		Host.PressKey(KeyCode.Alpha6);
		Host.Run(0.5f);
		Assert.True(Game.Sphere.is_Magnet);
		Assert.True(crystal.Cached);
	}

	[Fact]
	public void ACrystalLeftBehindBreaksTheAllCrystalsStreak()
	{
		Game.Match("path_plain");
		Host.Run(1);
		// With every crystal taken the streak equals the distance; after a left swipe the run
		// waits until the streak falls behind.
		Assert.Equal(Game.Manager.totalDistance_of_Match, Game.Challenges.mettersCacthingAllCrystals);
		Host.Swipe(-40, 0);
		Game.RunUntil(() => Game.Challenges.mettersCacthingAllCrystals < Game.Manager.totalDistance_of_Match, 8);
	}
}
