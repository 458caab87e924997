/*
 * Checks LoaderManager's static price tables and its reset of saved progress.
 */
using UnityEngine;
using Xunit;

public class LoaderManagerTests
{
	[Fact]
	public void PriceTablesGiveTheNextLevelsPriceAndMinusOneOutsideLevelsZeroToThree()
	{
		// All five tables share these prices, from 500 at level 0 to 23000 at level 3, and levels
		// 4 and -1 must give -1.
		int[] expected = { 500, 5000, 11500, 23000 };
		for (int level = 0; level < 4; level++)
		{
			Assert.Equal(expected[level], LoaderManager.Get_GHOST_PRICE(level));
			Assert.Equal(expected[level], LoaderManager.Get_ROCKETBOOST_PRICE(level));
			Assert.Equal(expected[level], LoaderManager.Get_MAGNET_PRICE(level));
			Assert.Equal(expected[level], LoaderManager.Get_SCORE_Multiplier_PRICE(level));
			Assert.Equal(expected[level], LoaderManager.Get_CRYSTAL_Multiplier_PRICE(level));
		}
		foreach (int level in new[] { 4, -1 })
		{
			Assert.Equal(-1, LoaderManager.Get_GHOST_PRICE(level));
			Assert.Equal(-1, LoaderManager.Get_ROCKETBOOST_PRICE(level));
			Assert.Equal(-1, LoaderManager.Get_MAGNET_PRICE(level));
			Assert.Equal(-1, LoaderManager.Get_SCORE_Multiplier_PRICE(level));
			Assert.Equal(-1, LoaderManager.Get_CRYSTAL_Multiplier_PRICE(level));
		}
	}

	[Fact]
	public void CleanPlayerStatsZeroesEveryProgressKey()
	{
		Game.Fresh();
		string[] keys = { "Player_Crystal_Account", "Player_GHOST_Level", "Player_SCORE_Multiplier_Level", "Player_CRYSTAL_Multiplier_Level", "Player_ROCKETBOOST_Level", "Player_MAGNET_Level", "Player_bestScore", "Player_bestDistance", "Player_bestCrystals", "Player_TotalScore", "Player_TotalDistance", "Player_TotalCrystal", "Player_TotalMatches" };
		// Each key is seeded with 7 and read back with default 7, so only a stored 0 passes, and a
		// key that was deleted would still read 7.
		foreach (string key in keys) PlayerPrefs.SetInt(key, 7);
		LoaderManager.CleanPlayerStats();
		Host.Reset();
		foreach (string key in keys) Assert.Equal(0, PlayerPrefs.GetInt(key, 7));
	}
}
