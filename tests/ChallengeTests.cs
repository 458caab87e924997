/*
 * Checks, through the lines Host records, four things: that each challenge goes to the platform
 * only once, that nothing is sent before a frame has run after the first scene loads, that streak
 * counters pay out only when unbroken, and that the debug overlay can send a challenge by hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 20: challenges reported once to the signed-in platform, and the debug overlay.</summary>
public class ChallengeTests
{
	/// <summary>
	/// Counts exact lines, so only reports of this id at 100 are counted.
	/// </summary>
	static int Reports(string id) { return Host.Lines.Count(line => line == "social achievement " + id + " 100"); }

	[Fact]
	public void ALifetimeMilestoneIsReportedOnceAndSavedAndTotalsAddUpAcrossMatches()
	{
		Game.Fresh();
		// 9990 plus the 12 metres run here crosses 10000, and 9990 + 12 = 10002 is the total
		// expected once the end screen is hidden.
		PlayerPrefs.SetInt("distanceTotal", 9990);
		Game.ToMenu();
		Game.ToMatch("path_plain");
		Game.RunUntil(() => Game.Manager.totalDistance_of_Match == 12, 2);
		Assert.Equal(1, Reports("ACHIEVEMENT_ID_DISTANCE_10000"));
		Assert.Equal(1, PlayerPrefs.GetInt("distanceTotal_10000"));
		// The milestone is already saved as 1, so calling it again must not add a second report.
		Game.Challenges.Acomplished_DistanceTotal_10000();
		Assert.Equal(1, Reports("ACHIEVEMENT_ID_DISTANCE_10000"));

		Game.Manager.SetGameOver();
		Host.Run(3.1f);
		Host.Click("GuiEndGameController", "Hide");
		Host.Frame();
		Assert.Equal(10002, Game.Challenges.distanceTotal);
	}

	[Fact]
	public void NothingIsReportedWhileSignedOut()
	{
		Game.Fresh();
		Host.LoadFirstScene();
		ChallengeController challenges = Game.Challenges;
		challenges.IBought3kCrystals();
		Assert.Empty(Social.Achievements);
		Host.Frame();
		challenges.IBought3kCrystals();
		Assert.Equal(1, Reports("ACHIEVEMENT_ID_BUY_3K"));
	}

	[Fact]
	public void StreaksAndPowerUpDistancesReachTheirMilestonesOnlyUnbroken()
	{
		Game.Match("path_plain");
		Host.Click("GuiPauseController", "Pause");
		ChallengeController challenges = Game.Challenges;

		// Each streak is set just below its milestone, so a crystal, a lost crystal or missing
		// ghost power must keep the next metres from paying out.
		challenges.macthDistancyWithNoCrystals = 495;
		challenges.AddCrystal();
		for (int i = 0; i < 5; i++) challenges.AddMeter();
		Assert.Equal(0, Reports("ACHIEVEMENT_ID_NOCRYSTALS_500"));
		challenges.macthDistancyWithNoCrystals = 495;
		for (int i = 0; i < 5; i++) challenges.AddMeter();
		Assert.Equal(1, Reports("ACHIEVEMENT_ID_NOCRYSTALS_500"));

		challenges.mettersCacthingAllCrystals = 995;
		challenges.CrystallDead();
		for (int i = 0; i < 5; i++) challenges.AddMeter();
		Assert.Equal(0, Reports("ACHIEVEMENT_ID_ALLCRYSTALS_1000"));

		challenges.mettersInGhostMode = 499;
		challenges.AddMeter();
		Assert.Equal(0, Reports("ACHIEVEMENT_ID_GHOST_500"));
		Game.Sphere.ActivateGHOSTPower(true);
		challenges.mettersInGhostMode = 499;
		challenges.AddMeter();
		Assert.Equal(1, Reports("ACHIEVEMENT_ID_GHOST_500"));
	}

	[Fact]
	public void WithIsDebugTheStatsOverlaySendsEachChallengeAndListsTheLog()
	{
		Game.Fresh();
		Game.ToMenu();
		Game.Challenges.isDebug = true;
		Host.Frame();
		Assert.False(Game.Shown("gui 1 Send "));
		Host.Click("GUI_MAINMENU_CONTROLLER", "ShowStats");
		Host.Frame();
		Assert.True(Game.Shown("label Metro sem cristais - 500 :"));
		Assert.True(Game.Shown("gui 1 Send "));
		// Button 1 is the first Send button the overlay draws, and its log line is checked one
		// frame later.
		Host.ClickGui(1);
		Host.Frame();
		Assert.Equal(1, Reports("ACHIEVEMENT_ID_NOCRYSTALS_500"));
		Host.Frame();
		Assert.True(Game.Shown("label ChallengeController - Acomplished_MetrosSemCrystais_500 SUCESS"));
	}
}
