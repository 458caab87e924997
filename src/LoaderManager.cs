/*
 * Holds the upgrade and consumable prices and the crystal pack amounts as public static fields,
 * and maps a player's current upgrade level to the price of the next level. Each price getter
 * takes the current level from 0 to 3 and returns the matching Level2 to Level5 field, or -1
 * beyond that. CleanPlayerStats resets saved progress in PlayerPrefs to zero. The fields are
 * mutable, so any change to them changes what the getters return.
 */
using UnityEngine;

public static class LoaderManager {

	/// <summary>
	/// Each LevelN field is returned when the current level is N-2, so Level2 is the price paid at
	/// level 0.
	/// </summary>
	public static int Player_GHOST_Price_Level2 = 500;
	public static int Player_GHOST_Price_Level3 = 5000;
	public static int Player_GHOST_Price_Level4 = 11500;
	public static int Player_GHOST_Price_Level5 = 23000;

	public static int Player_ROCKETBOOST_Price_Level2 = 500;
	public static int Player_ROCKETBOOST_Price_Level3 = 5000;
	public static int Player_ROCKETBOOST_Price_Level4 = 11500;
	public static int Player_ROCKETBOOST_Price_Level5 = 23000;

	public static int Player_MAGNET_Price_Level2 = 500;
	public static int Player_MAGNET_Price_Level3 = 5000;
	public static int Player_MAGNET_Price_Level4 = 11500;
	public static int Player_MAGNET_Price_Level5 = 23000;

	public static int Player_SCORE_Multiplier_Price_Level2 = 500;
	public static int Player_SCORE_Multiplier_Price_Level3 = 5000;
	public static int Player_SCORE_Multiplier_Price_Level4 = 11500;
	public static int Player_SCORE_Multiplier_Price_Level5 = 23000;

	public static int Player_CRYSTAL_Multiplier_Price_Level2 = 500;
	public static int Player_CRYSTAL_Multiplier_Price_Level3 = 5000;
	public static int Player_CRYSTAL_Multiplier_Price_Level4 = 11500;
	public static int Player_CRYSTAL_Multiplier_Price_Level5 = 23000;

    // Consumibles
    public static int Player_GHOST_Consumable_Price = 3000;
	public static int Player_MAGNET_Consumable_Price = 3000;
	public static int Player_ROCKETBOOST_Consumable_Price = 5000;

    // IN APP STORE
    public static int CRYSTAL_QTDE_1099 = 200;
	public static int CRYSTAL_QTDE_999 = 80;
	public static int CRYSTAL_QTDE_499 = 25;
	public static int CRYSTAL_QTDE_099 = 3;


    /// <summary>
    /// For example, a current level of 2 returns Player_GHOST_Price_Level4, which is 11500.
    /// </summary>
    public static int Get_GHOST_PRICE( int _actuallevel )
	{
		if (_actuallevel == 0)
			return Player_GHOST_Price_Level2;
		if (_actuallevel == 1)
			return Player_GHOST_Price_Level3;
		if (_actuallevel == 2)
			return Player_GHOST_Price_Level4;
		if (_actuallevel == 3)
			return Player_GHOST_Price_Level5;
		
		// Any level outside 0 to 3, negative values included, gets -1, which marks that there is
		// no next price.
		return -1;
	}


	/// <summary>
	/// Uses the same level-to-field mapping as Get_GHOST_PRICE, with -1 for out-of-range levels.
	/// </summary>
	public static int Get_ROCKETBOOST_PRICE( int _actuallevel )
	{
		if (_actuallevel == 0)
			return Player_ROCKETBOOST_Price_Level2;
		if (_actuallevel == 1)
			return Player_ROCKETBOOST_Price_Level3;
		if (_actuallevel == 2)
			return Player_ROCKETBOOST_Price_Level4;
		if (_actuallevel == 3)
			return Player_ROCKETBOOST_Price_Level5;

		return -1;
	}


	/// <summary>
	/// For example, level 0 returns 500 and level 4 returns -1.
	/// </summary>
	public static int Get_MAGNET_PRICE( int _actuallevel )
	{
		if (_actuallevel == 0)
			return Player_MAGNET_Price_Level2;
		if (_actuallevel == 1)
			return Player_MAGNET_Price_Level3;
		if (_actuallevel == 2)
			return Player_MAGNET_Price_Level4;
		if (_actuallevel == 3)
			return Player_MAGNET_Price_Level5;
		
		return -1;
	}


	public static int Get_SCORE_Multiplier_PRICE( int _actuallevel )
	{
		if (_actuallevel == 0)
			return Player_SCORE_Multiplier_Price_Level2;
		if (_actuallevel == 1)
			return Player_SCORE_Multiplier_Price_Level3;
		if (_actuallevel == 2)
			return Player_SCORE_Multiplier_Price_Level4;
		if (_actuallevel == 3)
			return Player_SCORE_Multiplier_Price_Level5;

		return -1;
	}


	/// <summary>
	/// Level 3 returns Player_CRYSTAL_Multiplier_Price_Level5, which is 23000.
	/// </summary>
	public static int Get_CRYSTAL_Multiplier_PRICE( int _actuallevel )
	{

		if (_actuallevel == 0)
			return Player_CRYSTAL_Multiplier_Price_Level2;
		if (_actuallevel == 1)
			return Player_CRYSTAL_Multiplier_Price_Level3;
		if (_actuallevel == 2)
			return Player_CRYSTAL_Multiplier_Price_Level4;
		if (_actuallevel == 3)
			return Player_CRYSTAL_Multiplier_Price_Level5;

		return -1;
	}


	/// <summary>
	/// Zeroes the crystal balance, all five upgrade levels, and the best and total statistics under
	/// fixed PlayerPrefs keys.
	/// </summary>
	public static void CleanPlayerStats()
	{
		PlayerPrefs.SetInt("Player_Crystal_Account", 0);
		PlayerPrefs.SetInt("Player_GHOST_Level", 0);
		PlayerPrefs.SetInt("Player_SCORE_Multiplier_Level", 0);
		PlayerPrefs.SetInt("Player_CRYSTAL_Multiplier_Level", 0);
		PlayerPrefs.SetInt("Player_ROCKETBOOST_Level", 0);
		PlayerPrefs.SetInt("Player_MAGNET_Level", 0);
		PlayerPrefs.SetInt("Player_bestScore", 0);
		PlayerPrefs.SetInt("Player_bestDistance", 0);
		PlayerPrefs.SetInt("Player_bestCrystals", 0);
		PlayerPrefs.SetInt("Player_TotalScore", 0);
		PlayerPrefs.SetInt("Player_TotalDistance", 0);
		PlayerPrefs.SetInt("Player_TotalCrystal", 0);
		PlayerPrefs.SetInt("Player_TotalMatches", 0);
        // Save writes the zeroed values to disk at once, so the reset is kept even if the app
        // exits before Unity saves on its own.
        PlayerPrefs.Save();
	}
}
