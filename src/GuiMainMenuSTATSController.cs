/*
 * Shows the player's saved best-round and all-match statistics in a menu panel, and offers
 * leaderboard, achievement and back actions that forward to sound, game-center and main-menu
 * components. Awake and Show both reload the numbers from PlayerPrefs into the Text fields, so the
 * panel reflects whatever was last saved when it opens. Hide deactivates the panel and hands
 * control back to the main menu controller. While the challenge controller's debug flag is set and
 * the panel is active, OnGUI draws an immediate-mode overlay with one button per challenge method
 * and a scrolling, newest-first view of the challenge debug log.
 */
using UnityEngine;
using UnityEngine.UI;


public class GuiMainMenuSTATSController : MonoBehaviour {

	public Transform myTransform;
	/// <summary>
	/// Root of the stats UI; Show and Hide toggle its active state, and OnGUI checks that state to
	/// decide whether the debug overlay is drawn.
	/// </summary>
	public GameObject MenuStatsPanel;
	/// <summary>
	/// Awake does not look this up, so it must be assigned in the Inspector before Hide runs, or
	/// the Return call throws.
	/// </summary>
	public GuiMainMenuController theGuiMainMenuController;

	/// <summary>
	/// Awake overwrites these three by looking up scene objects by name, so any values set in the
	/// Inspector are replaced.
	/// </summary>
	public SOUNDMANAGER theSOUNDMANAGER;
	public GAMECENTERMANAGER theGAMECENTERMANAGER;
	public ChallengeController theChallengeController;

	 
	/// <summary>
	/// Assigned in the Inspector; GetPlayerStats writes to every one of these Text fields, so a
	/// missing reference throws during Awake.
	/// </summary>
	public Text bestscoreText;
	public Text bestdistanceText;
	public Text bestcrystalsText;
	public Text matchesText;

	public Text totalscoreText;
	public Text totaldistanceText;
	public Text totalcrystalsText;

	/// <summary>
	/// Each field holds the PlayerPrefs entry whose key matches the field name exactly;
	/// GetPlayerStats refreshes them, and nothing in this class writes them back to PlayerPrefs.
	/// </summary>
	public int Player_bestScore;
	public int Player_bestDistance;
	public int Player_bestCrystals;
	public int Player_TotalScore;
	public int Player_TotalDistance;
	public int Player_TotalCrystal;
	public int Player_TotalMatches;

	/// <summary>
	/// Kept between OnGUI calls because BeginScrollView returns the updated offset, which must be
	/// passed back in on the next call; there is one field for each of the two scroll areas.
	/// </summary>
	private Vector2 buttonsScrollPos;
	private Vector2 logScrollPos;


	/// <summary>
	/// GetPlayerStats runs before the manager lookups and touches only the Text fields, so this
	/// order works, but those Text fields must already be wired up when the component wakes.
	/// </summary>
	void Awake(){
		myTransform = transform;
		
		GetPlayerStats();
		
		// GameObject.Find only matches active objects with exactly these names; if one is absent,
		// Find returns null and the GetComponent call throws, which stops the rest of Awake.
		theSOUNDMANAGER         = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
		theGAMECENTERMANAGER  = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		theChallengeController  = GameObject.Find("CHALLENGEMANAGER").GetComponent<ChallengeController>();

	}
	
	
	/// <summary>
	/// Reads seven integer keys and renders each as plain decimal text. PlayerPrefs.GetInt returns
	/// 0 for a key that was never saved, so a fresh install shows zeros everywhere instead of
	/// failing.
	/// </summary>
	public void GetPlayerStats(){
		
		Player_bestScore = PlayerPrefs.GetInt("Player_bestScore");
		Player_bestDistance = PlayerPrefs.GetInt("Player_bestDistance");
		Player_bestCrystals = PlayerPrefs.GetInt("Player_bestCrystals");
		Player_TotalScore = PlayerPrefs.GetInt("Player_TotalScore");
		Player_TotalDistance = PlayerPrefs.GetInt("Player_TotalDistance");
		Player_TotalCrystal = PlayerPrefs.GetInt("Player_TotalCrystal");
		Player_TotalMatches = PlayerPrefs.GetInt("Player_TotalMatches");
		
	
		//best in one round
		bestscoreText.text = Player_bestScore.ToString();
		bestdistanceText.text = Player_bestDistance.ToString();
		bestcrystalsText.text = Player_bestCrystals.ToString();
		//matches played by this user
		matchesText.text = Player_TotalMatches.ToString();
		
		
		//totals from all matches
		totalscoreText.text = Player_TotalScore.ToString();
		totaldistanceText.text = Player_TotalDistance.ToString();
		totalcrystalsText.text = Player_TotalCrystal.ToString();
	
	}
	
	/// <summary>
	/// Reloads the stats before activating the panel, so values saved since Awake appear as soon as
	/// it opens.
	/// </summary>
	public void Show(){
	
		GetPlayerStats();
		
		MenuStatsPanel.SetActive(true);
		// BroadcastMessage reaches this GameObject and all of its children; DontRequireReceiver
		// means no error is raised if none of them defines ConfigureLanguage.
		BroadcastMessage("ConfigureLanguage",SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Steps run in order: the panel closes, the back sound plays, then the main menu takes over
	/// through Return.
	/// </summary>
	public void Hide(){
		MenuStatsPanel.SetActive(false);
		theSOUNDMANAGER.PlayGUI_Back_BUTTON_AudioSource();
		theGuiMainMenuController.Return();
	}
	
	
	/// <summary>
	/// Both game-center actions reuse the back-button sound as click feedback before delegating to
	/// the game-center component.
	/// </summary>
	public void ShowLeaderBoard(){
		theSOUNDMANAGER.PlayGUI_Back_BUTTON_AudioSource();
		theGAMECENTERMANAGER.ShowLeaderBoard();
	}
	public void ShowAchievements(){
		theSOUNDMANAGER.PlayGUI_Back_BUTTON_AudioSource();
		theGAMECENTERMANAGER.ShowAchievements();
	}

	void ChallengeLogsCallback(){
		
	}
	
	/// <summary>
	/// Unity can call this several times per frame, once per GUI event, so every layout call and
	/// button check must run in the same order on each call.
	/// </summary>
	void OnGUI ()
	{
		
		// Set on every call, including calls that return early, so the red tint applies to every
		// control drawn below.
		GUI.color = Color.red;
		// The overlay appears only when the challenge controller reports debug mode and the stats
		// panel is showing; if either is false, nothing below is drawn.
		if (!theChallengeController.isDebug || !MenuStatsPanel.activeSelf)
		{
			return;
		}
		// The top scroll area holds one row per challenge trigger, and its offset is kept in
		// buttonsScrollPos.
		buttonsScrollPos = GUILayout.BeginScrollView(buttonsScrollPos);
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		// Row height is 10% of the screen height, cast to int; on a screen 1080 pixels high that
		// is 108 pixels, and the button is a 108 by 108 square.
		GUILayout.Label("Metro sem cristais - 500 :", GUILayout.Height((int)(Screen.height * 0.1f)));
		// GUILayout.Button returns true only on the event where the click completes, so each
		// challenge method fires once per click.
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_MetrosSemCrystais_500();
			
		}
		GUILayout.EndHorizontal();
		
		// Every following row repeats this label-plus-button pattern and differs only in its text
		// and the ChallengeController method it calls.
		GUILayout.BeginHorizontal();
		GUILayout.Label("Metro sem cristais - 1000 :", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_MetrosSemCrystais_1000();
			
		}
		GUILayout.EndHorizontal();
	
		GUILayout.BeginHorizontal();
		GUILayout.Label("All crystals for 1000 metros:", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_Allcrystalsfor1000metros();
			
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("All crystals for 500 metros:", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_Allcrystalsfor500metros();
			
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		// The purchase rows call IBought methods instead of Acomplished_ methods, but use the same
		// layout and click handling.
		GUILayout.Label("I Bought 3k Crystals", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.IBought3kCrystals();
			
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("I Bought 25k Crystals", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.IBought25kCrystals();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("I Bought 80k Crystals", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.IBought80kCrystals();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("I Bought 200k Crystals", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.IBought200kCrystals();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		// The rows are not in numeric order: the 50000 and 500000 totals come after 1000000, so
		// place any new row deliberately.
		GUILayout.Label("Crystals Catched Total_10000", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_CrystalsCatchedTotal_10000();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Crystals Catched Total_100000", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_CrystalsCatchedTotal_100000();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Crystals Catched Total_1000000", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_CrystalsCatchedTotal_1000000();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Crystals Catched Total_50000", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_CrystalsCatchedTotal_50000();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Crystals Catched Total_500000", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_CrystalsCatchedTotal_500000();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		// The distance rows follow the same uneven ordering, with 50000 and 500000 listed after
		// 2000000.
		GUILayout.Label("DistanceTotal 10000", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_DistanceTotal_10000();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("DistanceTotal 100000", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_DistanceTotal_100000();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("DistanceTotal 1000000", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_DistanceTotal_1000000();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("DistanceTotal 2000000", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_DistanceTotal_2000000();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("DistanceTotal 50000", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_DistanceTotal_50000();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("DistanceTotal 500000", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_DistanceTotal_500000();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		// Each mode has three rows, for 500, 1000 and 5000, but the order of those rows differs
		// from mode to mode.
		GUILayout.Label("Metters In Double Crystal Mode 1000 metros", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_MettersInDoubleCrystalMode_1000metros();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Metters In Double Crystal Mode 5000 metros", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_MettersInDoubleCrystalMode_5000metros();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Metters In Double Crystal Mode 500 metros", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_MettersInDoubleCrystalMode_500metros();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Metters In Ghost Mode 1000 metros", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_MettersInGhostMode_1000metros();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Metters In Ghost Mode 5000 metros", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_MettersInGhostMode_5000metros();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Metters In Ghost Mode 500 metros", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_MettersInGhostMode_500metros();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Metters In Magnet Mode 1000 metros", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_MettersInMagnetMode_1000metros();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Metters In Magnet Mode 500 metros", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_MettersInMagnetMode_500metros();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Metters In Magnet Mode 5000 metros", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_MettersInMagnetMode_5000metros();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Metters In Rocket Mode 1000 metros", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_MettersInRocketMode_1000metros();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Metters In Rocket Mode 5000 metros", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_MettersInRocketMode_5000metros();
			
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Metters In Rocket Mode 500 metros", GUILayout.Height((int)(Screen.height * 0.1f)));
		if (GUILayout.Button("Send ", GUILayout.Height((int)(Screen.height * 0.1f)), GUILayout.Width((int)(Screen.height * 0.1f))))
		{
			theChallengeController.Acomplished_MettersInRocketMode_500metros();
			
		}
		GUILayout.EndHorizontal();
		

		
		
		GUILayout.EndScrollView();
		GUILayout.EndVertical();




		// A second area below the buttons: a vertical group 20% of the screen high (216 pixels at
		// 1080) holding its own scroll view, whose offset is kept in logScrollPos.
		GUILayout.BeginVertical(GUILayout.Height((int)(Screen.height * 0.2f)));
		logScrollPos = GUILayout.BeginScrollView(logScrollPos);
		
		GUILayout.BeginHorizontal();
		// FlexibleSpace takes up the free width on the left and pushes the log column to the right
		// edge.
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		
		// The null check lets the overlay draw an empty log area before the controller has created
		// its list.
		if(theChallengeController.DebugLogList != null){
			// Counts down from Count to 1 and reads index i-1, so the last-added entry is drawn
			// first; with three entries the indices shown are 2, 1, 0, and an empty list draws
			// nothing.
			for (int i = theChallengeController.DebugLogList.Count; i > 0; i--)
			{
				// Each entry has a fixed height of 10% of the screen, so only about two entries
				// fit in the 20%-high log area before it needs to scroll.
				GUILayout.Label(theChallengeController.DebugLogList[i-1], GUILayout.Height((int)(Screen.height * 0.1f)));
			}
		}

		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		
		GUILayout.EndScrollView();
		GUILayout.EndVertical();
	}
}
