/*
 * Tracks a player's per-match and lifetime progress and reports completed achievements through
 * Unity's Social API. AddMeter (once per meter), AddCrystal and CrystallDead update streak,
 * power-mode and lifetime counters, and when a counter lands exactly on a threshold the matching
 * Acomplished method reports that achievement at 100 percent. Each achievement has a 0/1 flag that
 * Start and Reset load from PlayerPrefs; the flag gates every report and is set and saved only in
 * a success callback, so a report can be sent again until one succeeds. Start and Reset zero the
 * per-match counters and reload the lifetime totals crystalsCatchedTotal and distanceTotal, which
 * only EndMatch writes back, so EndMatch must run before Reset to keep a match's progress. The
 * object survives scene loads and finds its collaborators lazily by GameObject name.
 */
using UnityEngine;


public class ChallengeController : MonoBehaviour {
	/// <summary>
	/// Only decides whether DebugLog also appends messages to DebugLogList; the Unity console
	/// output happens either way.
	/// </summary>
	public bool isDebug = false;
	/// <summary>
	/// AddMeter fills this from resourceManager when it is null; its elementalKind and is_ flags
	/// choose which mode counter each meter counts toward.
	/// </summary>
	public MeshSphereController theMeshSphereController;
	/// <summary>
	/// AddMeter finds this on its first call through the GameObject named Resource if it was not
	/// assigned in the Inspector.
	/// </summary>
	public ResourceManager resourceManager;
	/// <summary>
	/// Start binds this by object name, and each achievement method rebinds it when null; the
	/// lookup needs an active object named GAMECENTERMANAGER, or the chained GetComponent call
	/// throws.
	/// </summary>
	public GAMECENTERMANAGER theGAMECENTERMANAGER;
	/// <summary>
	/// Meters run in this match since the last AddCrystal call; AddMeter raises it by one, and
	/// AddCrystal, Start and Reset set it to zero.
	/// </summary>
	public int macthDistancyWithNoCrystals=0;
	/// <summary>
	/// Achievement flags like this one hold 0 until the report succeeds and 1 afterwards;
	/// PlayerPrefs.GetInt returns 0 for a key that was never written, so on a fresh install every
	/// achievement is pending.
	/// </summary>
	private int metrossemcrystais_500=0;
	private int metrossemcrystais_1000=0;
	/// <summary>
	/// Meters since the last CrystallDead call in this match; CrystallDead, Start and Reset zero
	/// it, but AddCrystal does not.
	/// </summary>
	public int mettersCacthingAllCrystals=0;
	private int getallcrystalsfor500metros=0;
	private int getallcrystalsfor1000metros=0;
	/// <summary>
	/// The per-match mode counters start at 0 in Start and Reset, unlike the lifetime totals, and
	/// each AddMeter call raises at most one of the four.
	/// </summary>
	public int mettersInGhostMode=0;
	private int mettersInGhostMode_500=0;
	private int mettersInGhostMode_1000=0;
	private int mettersInGhostMode_5000=0;
	public int mettersInMagnetMode=0;
	private int mettersInMagnetMode_500=0;
	private int mettersInMagnetMode_1000=0;
	private int mettersInMagnetMode_5000=0;
	public int mettersInRocketMode=0;
	private int mettersInRocketMode_500=0;
	private int mettersInRocketMode_1000=0;
	private int mettersInRocketMode_5000=0;
	public int mettersInDoubleCrystalMode=0;
	private int mettersInDoubleCrystalMode_500=0;
	private int mettersInDoubleCrystalMode_1000=0;
	private int mettersInDoubleCrystalMode_5000=0;
	
	/// <summary>
	/// Lifetime crystal count; Start and Reset load it from PlayerPrefs and only EndMatch writes it
	/// back.
	/// </summary>
	public int crystalsCatchedTotal=0;
	/// <summary>
	/// One-shot flags for the lifetime crystal milestones; AddCrystal tests each one before calling
	/// its report method, and the report method tests it again.
	/// </summary>
	private int crystalsCatchedTotal_10000=0;
	private int crystalsCatchedTotal_50000=0;
	private int crystalsCatchedTotal_100000=0;
	private int crystalsCatchedTotal_500000=0;
	private int crystalsCatchedTotal_1000000=0;
	/// <summary>
	/// Lifetime meter count, loaded and saved the same way as crystalsCatchedTotal.
	/// </summary>
	public int distanceTotal=0;
	private int distanceTotal_10000=0;
	private int distanceTotal_50000=0;
	private int distanceTotal_100000=0;
	private int distanceTotal_500000=0;
	private int distanceTotal_1000000=0;
	private int distanceTotal_2000000=0;
	/// <summary>
	/// Flags for the purchase achievements; no counter drives these, and they are reported only
	/// when an IBought method is invoked.
	/// </summary>
	private int buy3kcrystals=0;
	private int buy25kcrystals=0;
	private int buy80kcrystals=0;
	private int buy200kcrystals=0;
	/// <summary>
	/// Filled only while isDebug is true; every message is kept and the list is never trimmed.
	/// </summary>
	public System.Collections.Generic.List<string> DebugLogList = new System.Collections.Generic.List<string>();

	/// <summary>
	/// Runs once when the component starts. It keeps the object across scene loads, binds the
	/// achievement manager by name, zeroes the per-match counters and loads the flags and lifetime
	/// totals. After its first two steps it matches Reset.
	/// </summary>
	void Start () {

		// Without this the controller and its in-memory totals would be destroyed by the next
		// scene load.
		DontDestroyOnLoad(this.gameObject);
		theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		{
			// Both streaks count within one match, so they start at zero instead of being read
			// from PlayerPrefs.
			mettersCacthingAllCrystals = 0;
			macthDistancyWithNoCrystals = 0;
			metrossemcrystais_500 = PlayerPrefs.GetInt ("metrossemcrystais_500");
			metrossemcrystais_1000 = PlayerPrefs.GetInt ("metrossemcrystais_1000");
			getallcrystalsfor500metros = PlayerPrefs.GetInt("getallcrystalsfor500metros");
			getallcrystalsfor1000metros = PlayerPrefs.GetInt("getallcrystalsfor1000metros");
			// Mode counters begin every match at zero; the values EndMatch saves under
			// mettersInRocketMode and the like are not read back here.
			mettersInRocketMode = 0;
			mettersInRocketMode_500 = PlayerPrefs.GetInt ("mettersInRocketMode_500");
			mettersInRocketMode_1000 = PlayerPrefs.GetInt ("mettersInRocketMode_1000");
			mettersInRocketMode_5000 = PlayerPrefs.GetInt ("mettersInRocketMode_5000");
			mettersInGhostMode = 0;
			mettersInGhostMode_500 = PlayerPrefs.GetInt ("mettersInGhostMode_500");
			mettersInGhostMode_1000 = PlayerPrefs.GetInt ("mettersInGhostMode_1000");
			mettersInGhostMode_5000 = PlayerPrefs.GetInt ("mettersInGhostMode_5000");
			mettersInMagnetMode = 0;
			mettersInMagnetMode_500 = PlayerPrefs.GetInt ("mettersInMagnetMode_500");
			mettersInMagnetMode_1000 = PlayerPrefs.GetInt ("mettersInMagnetMode_1000");
			mettersInMagnetMode_5000 = PlayerPrefs.GetInt ("mettersInMagnetMode_5000");
			mettersInDoubleCrystalMode = 0;
			mettersInDoubleCrystalMode_500 = PlayerPrefs.GetInt ("mettersInDoubleCrystalMode_500");
			mettersInDoubleCrystalMode_1000 = PlayerPrefs.GetInt ("mettersInDoubleCrystalMode_1000");
			mettersInDoubleCrystalMode_5000 = PlayerPrefs.GetInt ("mettersInDoubleCrystalMode_5000");
			
			// Totals continue from the last EndMatch save, and a key that was never written reads
			// as 0.
			crystalsCatchedTotal = PlayerPrefs.GetInt ("crystalsCatchedTotal");
			crystalsCatchedTotal_10000 = PlayerPrefs.GetInt ("crystalsCatchedTotal_10000");
			crystalsCatchedTotal_50000 = PlayerPrefs.GetInt ("crystalsCatchedTotal_50000");
			crystalsCatchedTotal_100000 = PlayerPrefs.GetInt ("crystalsCatchedTotal_100000");
			crystalsCatchedTotal_500000 = PlayerPrefs.GetInt ("crystalsCatchedTotal_500000");
			crystalsCatchedTotal_1000000 = PlayerPrefs.GetInt ("crystalsCatchedTotal_1000000");
			
			distanceTotal = PlayerPrefs.GetInt ("distanceTotal");
			distanceTotal_10000 = PlayerPrefs.GetInt ("distanceTotal_10000");
			distanceTotal_50000 = PlayerPrefs.GetInt ("distanceTotal_50000");
			distanceTotal_100000 = PlayerPrefs.GetInt ("distanceTotal_100000");
			distanceTotal_500000 = PlayerPrefs.GetInt ("distanceTotal_500000");
			distanceTotal_1000000 = PlayerPrefs.GetInt ("distanceTotal_1000000");
			distanceTotal_2000000 = PlayerPrefs.GetInt ("distanceTotal_2000000");

			// Purchase flags are loaded like the others so that a purchase achievement already
			// recorded is not reported again.
			buy3kcrystals = PlayerPrefs.GetInt ("buy3kcrystals");
			buy25kcrystals = PlayerPrefs.GetInt ("buy25kcrystals");
			buy80kcrystals = PlayerPrefs.GetInt ("buy80kcrystals");
			buy200kcrystals = PlayerPrefs.GetInt ("buy200kcrystals");

		}
	}

	/// <summary>
	/// Prepares a new match by repeating Start's loading, without the scene persistence and manager
	/// lookup. crystalsCatchedTotal and distanceTotal are reloaded from PlayerPrefs, so any
	/// increments since the last EndMatch are replaced by the saved values. Example: saved
	/// distanceTotal 9000, the match adds 600 to reach 9600, and Reset without EndMatch sets it
	/// back to 9000.
	/// </summary>
	public void Reset(){
		// Streaks and mode counters return to zero, so those achievements must be earned within a
		// single match.
		mettersCacthingAllCrystals = 0;
		macthDistancyWithNoCrystals = 0;
		// Reloading the flags also picks up any that a success callback has saved since they were
		// last read.
		metrossemcrystais_500 = PlayerPrefs.GetInt ("metrossemcrystais_500");
		metrossemcrystais_1000 = PlayerPrefs.GetInt ("metrossemcrystais_1000");
		getallcrystalsfor500metros = PlayerPrefs.GetInt("getallcrystalsfor500metros");
		getallcrystalsfor1000metros = PlayerPrefs.GetInt("getallcrystalsfor1000metros");
		mettersInRocketMode = 0;
		mettersInRocketMode_500 = PlayerPrefs.GetInt ("mettersInRocketMode_500");
		mettersInRocketMode_1000 = PlayerPrefs.GetInt ("mettersInRocketMode_1000");
		mettersInRocketMode_5000 = PlayerPrefs.GetInt ("mettersInRocketMode_5000");
		mettersInGhostMode = 0;
		mettersInGhostMode_500 = PlayerPrefs.GetInt ("mettersInGhostMode_500");
		mettersInGhostMode_1000 = PlayerPrefs.GetInt ("mettersInGhostMode_1000");
		mettersInGhostMode_5000 = PlayerPrefs.GetInt ("mettersInGhostMode_5000");
		mettersInMagnetMode = 0;
		mettersInMagnetMode_500 = PlayerPrefs.GetInt ("mettersInMagnetMode_500");
		mettersInMagnetMode_1000 = PlayerPrefs.GetInt ("mettersInMagnetMode_1000");
		mettersInMagnetMode_5000 = PlayerPrefs.GetInt ("mettersInMagnetMode_5000");
		mettersInDoubleCrystalMode = 0;
		mettersInDoubleCrystalMode_500 = PlayerPrefs.GetInt ("mettersInDoubleCrystalMode_500");
		mettersInDoubleCrystalMode_1000 = PlayerPrefs.GetInt ("mettersInDoubleCrystalMode_1000");
		mettersInDoubleCrystalMode_5000 = PlayerPrefs.GetInt ("mettersInDoubleCrystalMode_5000");
		
		crystalsCatchedTotal = PlayerPrefs.GetInt ("crystalsCatchedTotal");
		crystalsCatchedTotal_10000 = PlayerPrefs.GetInt ("crystalsCatchedTotal_10000");
		crystalsCatchedTotal_50000 = PlayerPrefs.GetInt ("crystalsCatchedTotal_50000");
		crystalsCatchedTotal_100000 = PlayerPrefs.GetInt ("crystalsCatchedTotal_100000");
		crystalsCatchedTotal_500000 = PlayerPrefs.GetInt ("crystalsCatchedTotal_500000");
		crystalsCatchedTotal_1000000 = PlayerPrefs.GetInt ("crystalsCatchedTotal_1000000");
		
		distanceTotal = PlayerPrefs.GetInt ("distanceTotal");
		distanceTotal_10000 = PlayerPrefs.GetInt ("distanceTotal_10000");
		distanceTotal_50000 = PlayerPrefs.GetInt ("distanceTotal_50000");
		distanceTotal_100000 = PlayerPrefs.GetInt ("distanceTotal_100000");
		distanceTotal_500000 = PlayerPrefs.GetInt ("distanceTotal_500000");
		distanceTotal_1000000 = PlayerPrefs.GetInt ("distanceTotal_1000000");
		distanceTotal_2000000 = PlayerPrefs.GetInt ("distanceTotal_2000000");
		
		buy3kcrystals = PlayerPrefs.GetInt ("buy3kcrystals");
		buy25kcrystals = PlayerPrefs.GetInt ("buy25kcrystals");
		buy80kcrystals = PlayerPrefs.GetInt ("buy80kcrystals");
		buy200kcrystals = PlayerPrefs.GetInt ("buy200kcrystals");
	}

	/// <summary>
	/// Writes the lifetime totals and the current match's mode counters to PlayerPrefs and forces a
	/// save. Achievement flags are not saved here; each success callback saves its own.
	/// </summary>
	public void EndMatch(){
		// Start and Reset never read these four keys, because the mode counters always begin a
		// match at zero.
		PlayerPrefs.SetInt("mettersInRocketMode",mettersInRocketMode);
		PlayerPrefs.SetInt("mettersInGhostMode",mettersInGhostMode);
		PlayerPrefs.SetInt("mettersInMagnetMode",mettersInMagnetMode);
		PlayerPrefs.SetInt("mettersInDoubleCrystalMode",mettersInDoubleCrystalMode);

		PlayerPrefs.SetInt("crystalsCatchedTotal",crystalsCatchedTotal);

		PlayerPrefs.SetInt("distanceTotal",distanceTotal);
		
		// Flushes PlayerPrefs to disk now instead of waiting for the application to quit.
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Called for each caught crystal. It ends the no-crystal streak, raises the lifetime crystal
	/// total, and reports a milestone when the total lands exactly on 10000, 50000, 100000, 500000
	/// or 1000000.
	/// </summary>
	public void AddCrystal(){
		// A crystal breaks the no-crystal streak. Example: a crystal caught at meter 499 restarts
		// the count from 0, so the 500-meter achievement needs 500 more meters.
		macthDistancyWithNoCrystals=0;
		crystalsCatchedTotal++;
		// These are equality tests, so a total loaded above a threshold never fires that
		// threshold. Example: a saved total of 10001 never triggers the 10000 report, even if its
		// flag is still 0.
		if(crystalsCatchedTotal ==10000){
			// Testing the flag here skips the call, and its log line, once the achievement is
			// recorded.
			if(crystalsCatchedTotal_10000==0)
				Acomplished_CrystalsCatchedTotal_10000();
		}
		else if(crystalsCatchedTotal ==50000){
			if(crystalsCatchedTotal_50000==0)
				Acomplished_CrystalsCatchedTotal_50000();
		}
		else if(crystalsCatchedTotal ==100000){
			if(crystalsCatchedTotal_100000==0)
				Acomplished_CrystalsCatchedTotal_100000();
		}
		else if(crystalsCatchedTotal ==500000){
			if(crystalsCatchedTotal_500000==0)
				Acomplished_CrystalsCatchedTotal_500000();
		}
		else if(crystalsCatchedTotal ==1000000){
			if(crystalsCatchedTotal_1000000==0)
				Acomplished_CrystalsCatchedTotal_1000000();
		}
		
	}

	/// <summary>
	/// Zeroes the all-crystals streak, so both all-crystals achievements need 500 or 1000 meters
	/// with no call to this method in between.
	/// </summary>
	public void CrystallDead(){
		mettersCacthingAllCrystals=0;
	}

	/// <summary>
	/// Called once per meter run. It raises the two streak counters, the one mode counter that
	/// matches the ball's current state, and the lifetime distance, and it fires a report when a
	/// counter equals a threshold. Equality tests are enough because each counter grows by exactly
	/// one per call.
	/// </summary>
	public void AddMeter(){
		// Collaborators are found lazily because this object outlives scenes. The lookup needs an
		// active object named Resource, and the chain throws if that object or theBallController
		// is missing.
		if(resourceManager == null)
			resourceManager = GameObject.Find("Resource").GetComponent<ResourceManager>();
		if(theMeshSphereController == null)
			theMeshSphereController = resourceManager.theBallController.theMeshSphereController;
		// This meter extends the no-crystal streak, which AddCrystal zeroes.
		macthDistancyWithNoCrystals++;
		// The streak must equal exactly 500. If a crystal resets it and it reaches 500 again in
		// the same match, the report fires again while the flag is still 0.
		if(metrossemcrystais_500==0 && macthDistancyWithNoCrystals==500)
		{
			DebugLog("ChallengeController - CHALLENGE ACQUIRED - NO CRYSTALS for 500 meters");
			
			Acomplished_MetrosSemCrystais_500();
		}
		// This is tested apart from the 500 check, so a single streak of 1000 can trigger both
		// achievements in one run when neither is recorded.
		if(metrossemcrystais_1000 ==0 && macthDistancyWithNoCrystals == 1000)
		{
			DebugLog("ChallengeController - CHALLENGE ACQUIRED - NO CRYSTALS for 1000 meters");
			Acomplished_MetrosSemCrystais_1000();
		}
		// This meter extends the all-crystals streak, which only CrystallDead, Start and Reset
		// zero.
		mettersCacthingAllCrystals++;
		// Example: with the flag at 0 and no CrystallDead call this match, the 500th AddMeter call
		// reports ACHIEVEMENT_ID_ALLCRYSTALS_500.
		if(getallcrystalsfor500metros==0 && mettersCacthingAllCrystals==500)
		{
			DebugLog("ChallengeController - CHALLENGE ACQUIRED - all crystals catched for 500 meters");
			
			Acomplished_Allcrystalsfor500metros();
		}
		if(getallcrystalsfor1000metros ==0 && mettersCacthingAllCrystals == 1000)
		{
			DebugLog("ChallengeController - CHALLENGE ACQUIRED - all crystals catched for 1000 meters");
			
			Acomplished_Allcrystalsfor1000metros();
		}

		// Modes are tested in a fixed order: rocket, magnet, ghost, then double crystal. Only the
		// first match counts, so a meter with both magnet and ghost active adds to the magnet
		// counter alone.
		if(theMeshSphereController.elementalKind == ElementalKind.RocketBoost){
			mettersInRocketMode++; 
			// All three thresholds, up to 5000, must be reached within one match. A failed report
			// leaves its flag at 0, so it is tried again the next time a match reaches that count.
			if(mettersInRocketMode ==500){
				if(mettersInRocketMode_500 ==0)
					Acomplished_MettersInRocketMode_500metros();
			}
			else if(mettersInRocketMode ==1000){
				if(mettersInRocketMode_1000 ==0)
					Acomplished_MettersInRocketMode_1000metros();
			}
			else if(mettersInRocketMode ==5000){
				if(mettersInRocketMode_5000 ==0)
					Acomplished_MettersInRocketMode_5000metros();
			}
			
		}
		else if(theMeshSphereController.is_Magnet){
			mettersInMagnetMode++;
			if(mettersInMagnetMode ==500){
				if(mettersInMagnetMode_500 ==0)
					Acomplished_MettersInMagnetMode_500metros();
			}
			else if(mettersInMagnetMode ==1000){
				if(mettersInMagnetMode_1000 ==0)
					Acomplished_MettersInMagnetMode_1000metros();
			}
			else if(mettersInMagnetMode ==5000){
				if(mettersInMagnetMode_5000 ==0)
					Acomplished_MettersInMagnetMode_5000metros();
			}
		}
		else if(theMeshSphereController.is_GHOST){
			mettersInGhostMode++;
			if(mettersInGhostMode ==500){
				if(mettersInGhostMode_500 ==0)
					Acomplished_MettersInGhostMode_500metros();
			}
			else if(mettersInGhostMode ==1000){
				if(mettersInGhostMode_1000 ==0)
					Acomplished_MettersInGhostMode_1000metros();
			}
			else if(mettersInGhostMode ==5000){
				if(mettersInGhostMode_5000 ==0)
					Acomplished_MettersInGhostMode_5000metros();
			}
			
		}
		else if(theMeshSphereController.is_DoubleCrystal){
			mettersInDoubleCrystalMode++;
			if(mettersInDoubleCrystalMode ==500){
				if(mettersInDoubleCrystalMode_500 ==0)
					Acomplished_MettersInDoubleCrystalMode_500metros();
			}
			else if(mettersInDoubleCrystalMode ==1000){
				if(mettersInDoubleCrystalMode_1000 ==0)
					Acomplished_MettersInDoubleCrystalMode_1000metros();
			}
			else if(mettersInDoubleCrystalMode ==5000){
				if(mettersInDoubleCrystalMode_5000 ==0)
					Acomplished_MettersInDoubleCrystalMode_5000metros();
			}
		}
		// Lifetime distance grows on every call whatever the mode, and each report method tests
		// its own flag.
		distanceTotal++;
		// Within a run, distanceTotal only grows, so a failed milestone report is not retried. The
		// value can reach that milestone again only after a Reset reloads a lower saved total.
		if(distanceTotal ==10000){
			Acomplished_DistanceTotal_10000();
		}
		else if(distanceTotal ==50000){
			Acomplished_DistanceTotal_50000();
		}
		else if(distanceTotal ==100000){
			Acomplished_DistanceTotal_100000();
		}
		else if(distanceTotal ==500000){
			Acomplished_DistanceTotal_500000();
		}
		else if(distanceTotal ==1000000){
			Acomplished_DistanceTotal_1000000();
		}
		else if(distanceTotal ==2000000){
			Acomplished_DistanceTotal_2000000();
		}
	}

	/// <summary>
	/// Always writes to the Unity console. With isDebug set it also keeps the message in
	/// DebugLogList, creating the list first if it is null.
	/// </summary>
	private void DebugLog(string log){
		Debug.Log(log);
		if(isDebug){
			if(DebugLogList == null)
				DebugLogList = new System.Collections.Generic.List<string>();
			DebugLogList.Add(log);
		}
	}

	// DistanceTotal_2000000
	public void Acomplished_DistanceTotal_2000000(){
		// Every achievement method below follows one pattern: log, bind the manager if needed,
		// then report only while the local user is signed in and the flag is still 0.
		DebugLog("ChallengeController - Acomplished_DistanceTotal_2000000");
		// Uses the same lookup by name as Start, and only when the field is still null.
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		// When the user is signed out nothing is sent and the flag stays 0. AddMeter then will not
		// call again for this milestone unless distanceTotal is reloaded below 2000000.
		if(Social.localUser.authenticated && distanceTotal_2000000 == 0){
			
			// A progress of 100.0 reports the achievement as complete. The lambda runs when the
			// Social platform answers, which may be after more meters have been counted.
			Social.ReportProgress("ACHIEVEMENT_ID_DISTANCE_2000000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_DistanceTotal_2000000_Return SUCESS");
					
					// The flag is set and saved only on success, so after a failed report a later
					// call can send it again.
					distanceTotal_2000000 = 1;
					PlayerPrefs.SetInt ("distanceTotal_2000000", distanceTotal_2000000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_DistanceTotal_2000000_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Takes a report result and handles it the same way as the lambda above: true sets
	/// distanceTotal_2000000 to 1 and saves it, false only logs.
	/// </summary>
	public void Acomplished_DistanceTotal_2000000_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_DistanceTotal_2000000_Return SUCESS");
			
			distanceTotal_2000000 = 1;
			PlayerPrefs.SetInt ("distanceTotal_2000000", distanceTotal_2000000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_DistanceTotal_2000000_Return FAIL to submit achievement");
		}
	}
	// DistanceTotal_1000000
	public void Acomplished_DistanceTotal_1000000(){
		// Reached from AddMeter when distanceTotal equals exactly 1000000; the flag test below,
		// not the caller, stops a recorded achievement from being sent again.
		DebugLog("ChallengeController - Acomplished_DistanceTotal_1000000");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && distanceTotal_1000000 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_DISTANCE_1000000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_DistanceTotal_1000000_Return SUCESS");
					
					// On success the flag becomes 1 and is saved at once, so later sessions load
					// it and skip this report.
					distanceTotal_1000000 = 1;
					PlayerPrefs.SetInt ("distanceTotal_1000000", distanceTotal_1000000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_DistanceTotal_1000000_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Same result handling as the 1000000 callback, as a named method; false leaves the flag at 0.
	/// </summary>
	public void Acomplished_DistanceTotal_1000000_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_DistanceTotal_1000000_Return SUCESS");
			
			distanceTotal_1000000 = 1;
			PlayerPrefs.SetInt ("distanceTotal_1000000", distanceTotal_1000000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_DistanceTotal_1000000_Return FAIL to submit achievement");
		}
	}
	// DistanceTotal_500000
	public void Acomplished_DistanceTotal_500000(){
		// Reached from AddMeter at distanceTotal 500000; if the user is signed out, the call only
		// logs.
		DebugLog("ChallengeController - Acomplished_DistanceTotal_500000");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && distanceTotal_500000 == 0){
			
			// On failure the flag stays 0, but distanceTotal has already passed 500000, so
			// AddMeter does not call this again in the same run.
			Social.ReportProgress("ACHIEVEMENT_ID_DISTANCE_500000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_DistanceTotal_500000_Return SUCESS");
					
					distanceTotal_500000 = 1;
					PlayerPrefs.SetInt ("distanceTotal_500000", distanceTotal_500000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_DistanceTotal_500000_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// True records distanceTotal_500000 as 1 in both the field and PlayerPrefs; false changes
	/// neither.
	/// </summary>
	public void Acomplished_DistanceTotal_500000_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_DistanceTotal_500000_Return SUCESS");
			
			distanceTotal_500000 = 1;
			PlayerPrefs.SetInt ("distanceTotal_500000", distanceTotal_500000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_DistanceTotal_500000_Return FAIL to submit achievement");
		}
	}
	// DistanceTotal_100000
	public void Acomplished_DistanceTotal_100000(){
		// Same flow as the larger distance milestones, triggered when distanceTotal equals 100000.
		DebugLog("ChallengeController - Acomplished_DistanceTotal_100000");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && distanceTotal_100000 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_DISTANCE_100000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_DistanceTotal_100000_Return SUCESS");
					
					// Setting the field as well as the key stops a second report in this session
					// without waiting for Reset to reload it.
					distanceTotal_100000 = 1;
					PlayerPrefs.SetInt ("distanceTotal_100000", distanceTotal_100000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_DistanceTotal_100000_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the 100000 callback, with the same effect for either result.
	/// </summary>
	public void Acomplished_DistanceTotal_100000_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_DistanceTotal_100000_Return SUCESS");
			
			distanceTotal_100000 = 1;
			PlayerPrefs.SetInt ("distanceTotal_100000", distanceTotal_100000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_DistanceTotal_100000_Return FAIL to submit achievement");
		}
	}
	// DistanceTotal_50000
	public void Acomplished_DistanceTotal_50000(){
		// Triggered when distanceTotal equals 50000.
		DebugLog("ChallengeController - Acomplished_DistanceTotal_50000");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && distanceTotal_50000 == 0){
			
			// Apart from the flag each report guards, the achievement ID is the only thing that
			// differs between these calls.
			Social.ReportProgress("ACHIEVEMENT_ID_DISTANCE_50000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_DistanceTotal_50000_Return SUCESS");
					
					distanceTotal_50000 = 1;
					PlayerPrefs.SetInt ("distanceTotal_50000", distanceTotal_50000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_DistanceTotal_50000_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the 50000 callback; only a true result changes state.
	/// </summary>
	public void Acomplished_DistanceTotal_50000_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_DistanceTotal_50000_Return SUCESS");
			
			distanceTotal_50000 = 1;
			PlayerPrefs.SetInt ("distanceTotal_50000", distanceTotal_50000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_DistanceTotal_50000_Return FAIL to submit achievement");
		}
	}
	//DistanceTotal_10000
	public void Acomplished_DistanceTotal_10000(){
		// The first distance milestone. On a fresh install it fires on the 10000th meter, counted
		// across all matches whose totals EndMatch saved.
		DebugLog("ChallengeController - Acomplished_DistanceTotal_10000");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && distanceTotal_10000 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_DISTANCE_10000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_DistanceTotal_10000_Return SUCESS");
					
					distanceTotal_10000 = 1;
					PlayerPrefs.SetInt ("distanceTotal_10000", distanceTotal_10000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_DistanceTotal_10000_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the 10000 callback; false only logs.
	/// </summary>
	public void Acomplished_DistanceTotal_10000_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_DistanceTotal_10000_Return SUCESS");
			
			distanceTotal_10000 = 1;
			PlayerPrefs.SetInt ("distanceTotal_10000", distanceTotal_10000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_DistanceTotal_10000_Return FAIL to submit achievement");
		}
	}
	//CrystalsCatchedTotal_10000
	public void Acomplished_CrystalsCatchedTotal_10000(){
		// Called from AddCrystal when crystalsCatchedTotal equals 10000 and the flag is 0; the
		// flag is tested again here together with the sign-in state.
		DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_10000");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && crystalsCatchedTotal_10000 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_CRYSTALS_10000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_10000_Return SUCESS");
					
					// Flags are stored as 1; any nonzero value would block a resend, because every
					// guard tests for 0.
					crystalsCatchedTotal_10000 = 1;
					PlayerPrefs.SetInt ("crystalsCatchedTotal_10000", crystalsCatchedTotal_10000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_10000_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the crystal 10000 callback, with identical state changes.
	/// </summary>
	public void Acomplished_CrystalsCatchedTotal_10000_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_10000_Return SUCESS");
			
			crystalsCatchedTotal_10000 = 1;
			PlayerPrefs.SetInt ("crystalsCatchedTotal_10000", crystalsCatchedTotal_10000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_10000_Return FAIL to submit achievement");
		}
	}
	//CrystalsCatchedTotal_50000
	public void Acomplished_CrystalsCatchedTotal_50000(){
		// Called from AddCrystal when the lifetime crystal total equals 50000.
		DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_50000");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && crystalsCatchedTotal_50000 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_CRYSTALS_50000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_50000_Return SUCESS");
					
					// The success path updates both the field and PlayerPrefs before saving, so
					// Reset reads back the same value.
					crystalsCatchedTotal_50000 = 1;
					PlayerPrefs.SetInt ("crystalsCatchedTotal_50000", crystalsCatchedTotal_50000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_50000_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// True marks crystalsCatchedTotal_50000 as 1 and saves; false only logs.
	/// </summary>
	public void Acomplished_CrystalsCatchedTotal_50000_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_50000_Return SUCESS");
			
			crystalsCatchedTotal_50000 = 1;
			PlayerPrefs.SetInt ("crystalsCatchedTotal_50000", crystalsCatchedTotal_50000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_50000_Return FAIL to submit achievement");
		}
	}
	// CrystalsCatchedTotal_100000
	public void Acomplished_CrystalsCatchedTotal_100000(){
		// Called from AddCrystal at a total of 100000 crystals; nothing is sent if the user is
		// signed out.
		DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_100000");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && crystalsCatchedTotal_100000 == 0){

			Social.ReportProgress("ACHIEVEMENT_ID_CRYSTALS_100000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_100000_Return SUCESS");
					
					// Only this callback sets the flag, so a signed-out player who passes 100000
					// keeps it at 0.
					crystalsCatchedTotal_100000 = 1;
					PlayerPrefs.SetInt ("crystalsCatchedTotal_100000", crystalsCatchedTotal_100000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_100000_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the 100000 crystal callback.
	/// </summary>
	public void Acomplished_CrystalsCatchedTotal_100000_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_100000_Return SUCESS");
			
			crystalsCatchedTotal_100000 = 1;
			PlayerPrefs.SetInt ("crystalsCatchedTotal_100000", crystalsCatchedTotal_100000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_100000_Return FAIL to submit achievement");
		}
	}
	//CrystalsCatchedTotal_500000
	public void Acomplished_CrystalsCatchedTotal_500000(){
		// Called from AddCrystal at a total of 500000 crystals.
		DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_500000");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && crystalsCatchedTotal_500000 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_CRYSTALS_500000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_500000_Return SUCESS");
					
					// After this is saved, the guard here and the one in AddCrystal both skip the
					// report in later sessions.
					crystalsCatchedTotal_500000 = 1;
					PlayerPrefs.SetInt ("crystalsCatchedTotal_500000", crystalsCatchedTotal_500000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_500000_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// True records the 500000 crystal flag and saves; false only logs.
	/// </summary>
	public void Acomplished_CrystalsCatchedTotal_500000_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_500000_Return SUCESS");
			
			crystalsCatchedTotal_500000 = 1;
			PlayerPrefs.SetInt ("crystalsCatchedTotal_500000", crystalsCatchedTotal_500000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_500000_Return FAIL to submit achievement");
		}
	}
	//CrystalsCatchedTotal_1000000
	public void Acomplished_CrystalsCatchedTotal_1000000(){
		// The highest crystal milestone, called from AddCrystal when the total equals 1000000.
		DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_1000000");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && crystalsCatchedTotal_1000000 == 0){

			Social.ReportProgress("ACHIEVEMENT_ID_CRYSTALS_1000000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_1000000_Return SUCESS");
					
					// Set only on success; a failed report is not retried, because the total moves
					// past 1000000 on the next crystal.
					crystalsCatchedTotal_1000000 = 1;
					PlayerPrefs.SetInt ("crystalsCatchedTotal_1000000", crystalsCatchedTotal_1000000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_1000000_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the 1000000 crystal callback.
	/// </summary>
	public void Acomplished_CrystalsCatchedTotal_1000000_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_1000000_Return SUCESS");
			
			crystalsCatchedTotal_1000000 = 1;
			PlayerPrefs.SetInt ("crystalsCatchedTotal_1000000", crystalsCatchedTotal_1000000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_CrystalsCatchedTotal_1000000_Return FAIL to submit achievement");
		}
	}
	//MettersInGhostMode_500metros
	public void Acomplished_MettersInGhostMode_500metros(){
		// Called from AddMeter when the per-match ghost counter equals 500. That counter restarts
		// every match, so a failed report is retried the next time a match reaches 500 ghost
		// meters.
		DebugLog("ChallengeController - Acomplished_MettersInGhostMode_500metros");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && mettersInGhostMode_500 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_GHOST_500", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_MettersInGhostMode_500metros_Return SUCESS");
					
					// Once this is saved, later matches that reach 500 ghost meters skip the
					// report.
					mettersInGhostMode_500 = 1;
					PlayerPrefs.SetInt ("mettersInGhostMode_500", mettersInGhostMode_500);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_MettersInGhostMode_500metros_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// True records mettersInGhostMode_500 and saves; false only logs.
	/// </summary>
	public void Acomplished_MettersInGhostMode_500metros_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_MettersInGhostMode_500metros_Return SUCESS");
			
			mettersInGhostMode_500 = 1;
			PlayerPrefs.SetInt ("mettersInGhostMode_500", mettersInGhostMode_500);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_MettersInGhostMode_500metros_Return FAIL to submit achievement");
		}
	}
	//MettersInGhostMode_1000metros
	public void Acomplished_MettersInGhostMode_1000metros(){
		// Called when the ghost counter equals 1000 in a single match.
		DebugLog("ChallengeController - Acomplished_MettersInGhostMode_1000metros");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && mettersInGhostMode_1000 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_GHOST_1000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_MettersInGhostMode_1000metros_Return SUCESS");
					
					// Saved at once so the next Start or Reset loads it as recorded.
					mettersInGhostMode_1000 = 1;
					PlayerPrefs.SetInt ("mettersInGhostMode_1000", mettersInGhostMode_1000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_MettersInGhostMode_1000metros_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the ghost 1000 callback.
	/// </summary>
	public void Acomplished_MettersInGhostMode_1000metros_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_MettersInGhostMode_1000metros_Return SUCESS");
			
			mettersInGhostMode_1000 = 1;
			PlayerPrefs.SetInt ("mettersInGhostMode_1000", mettersInGhostMode_1000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_MettersInGhostMode_1000metros_Return FAIL to submit achievement");
		}
	}
	//MettersInGhostMode_5000metros
	public void Acomplished_MettersInGhostMode_5000metros(){
		// Called when one match reaches 5000 ghost meters. Only meters with no rocket boost or
		// magnet count toward it.
		DebugLog("ChallengeController - Acomplished_MettersInGhostMode_5000metros");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && mettersInGhostMode_5000 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_GHOST_5000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_MettersInGhostMode_5000metros_Return SUCESS");
					
					// Set and saved only when the platform reports success.
					mettersInGhostMode_5000 = 1;
					PlayerPrefs.SetInt ("mettersInGhostMode_5000", mettersInGhostMode_5000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_MettersInGhostMode_5000metros_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the ghost 5000 callback.
	/// </summary>
	public void Acomplished_MettersInGhostMode_5000metros_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_MettersInGhostMode_5000metros_Return SUCESS");
			
			mettersInGhostMode_5000 = 1;
			PlayerPrefs.SetInt ("mettersInGhostMode_5000", mettersInGhostMode_5000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_MettersInGhostMode_5000metros_Return FAIL to submit achievement");
		}
	}
	//MettersInMagnetMode_500metros
	public void Acomplished_MettersInMagnetMode_500metros(){
		// Called from AddMeter when the per-match magnet counter equals 500. Magnet outranks ghost
		// and double crystal, so overlapping meters count here.
		DebugLog("ChallengeController - Acomplished_MettersInMagnetMode_500metros");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && mettersInMagnetMode_500 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_MAGNET_500", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_MettersInMagnetMode_500metros_Return SUCESS");
					
					// Saving immediately keeps the flag if the application quits before EndMatch.
					mettersInMagnetMode_500 = 1;
					PlayerPrefs.SetInt ("mettersInMagnetMode_500", mettersInMagnetMode_500);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_MettersInMagnetMode_500metros_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// True records mettersInMagnetMode_500 and saves; false only logs.
	/// </summary>
	public void Acomplished_MettersInMagnetMode_500metros_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_MettersInMagnetMode_500metros_Return SUCESS");
			
			mettersInMagnetMode_500 = 1;
			PlayerPrefs.SetInt ("mettersInMagnetMode_500", mettersInMagnetMode_500);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_MettersInMagnetMode_500metros_Return FAIL to submit achievement");
		}
	}
	//MettersInMagnetMode_1000metros
	public void Acomplished_MettersInMagnetMode_1000metros(){
		// Called when the magnet counter equals 1000 in a single match.
		DebugLog("ChallengeController - Acomplished_MettersInMagnetMode_1000metros");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && mettersInMagnetMode_1000 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_MAGNET_1000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_MettersInMagnetMode_1000metros_Return SUCESS");
					
					// Only a successful report changes the flag that later guards test.
					mettersInMagnetMode_1000 = 1;
					PlayerPrefs.SetInt ("mettersInMagnetMode_1000", mettersInMagnetMode_1000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_MettersInMagnetMode_1000metros_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the magnet 1000 callback.
	/// </summary>
	public void Acomplished_MettersInMagnetMode_1000metros_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_MettersInMagnetMode_1000metros_Return SUCESS");
			
			mettersInMagnetMode_1000 = 1;
			PlayerPrefs.SetInt ("mettersInMagnetMode_1000", mettersInMagnetMode_1000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_MettersInMagnetMode_1000metros_Return FAIL to submit achievement");
		}
	}
	//MettersInMagnetMode_5000metros
	public void Acomplished_MettersInMagnetMode_5000metros(){
		// Called when one match reaches 5000 magnet meters.
		DebugLog("ChallengeController - Acomplished_MettersInMagnetMode_5000metros");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && mettersInMagnetMode_5000 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_MAGNET_5000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_MettersInMagnetMode_5000metros_Return SUCESS");
					
					// Set and saved only on success.
					mettersInMagnetMode_5000 = 1;
					PlayerPrefs.SetInt ("mettersInMagnetMode_5000", mettersInMagnetMode_5000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_MettersInMagnetMode_5000metros_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the magnet 5000 callback.
	/// </summary>
	public void Acomplished_MettersInMagnetMode_5000metros_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_MettersInMagnetMode_5000metros_Return SUCESS");
			
			mettersInMagnetMode_5000 = 1;
			PlayerPrefs.SetInt ("mettersInMagnetMode_5000", mettersInMagnetMode_5000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_MettersInMagnetMode_5000metros_Return FAIL to submit achievement");
		}
	}
	//MettersInDoubleCrystalMode_500metros
	public void Acomplished_MettersInDoubleCrystalMode_500metros(){
		// Called from AddMeter when the per-match double crystal counter equals 500. Those meters
		// count only when no other mode applies.
		DebugLog("ChallengeController - Acomplished_MettersInDoubleCrystalMode_500metros");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && mettersInDoubleCrystalMode_500 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_DOUBLECRYSTAL_500", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_MettersInDoubleCrystalMode_500metros_Return SUCESS");
					
					// Saved at once so later sessions skip this report.
					mettersInDoubleCrystalMode_500 = 1;
					PlayerPrefs.SetInt ("mettersInDoubleCrystalMode_500", mettersInDoubleCrystalMode_500);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_MettersInDoubleCrystalMode_500metros_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// True records mettersInDoubleCrystalMode_500 and saves; false only logs.
	/// </summary>
	public void Acomplished_MettersInDoubleCrystalMode_500metros_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_MettersInDoubleCrystalMode_500metros_Return SUCESS");
			
			mettersInDoubleCrystalMode_500 = 1;
			PlayerPrefs.SetInt ("mettersInDoubleCrystalMode_500", mettersInDoubleCrystalMode_500);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_MettersInDoubleCrystalMode_500metros_Return FAIL to submit achievement");
		}
	}
	//MettersInDoubleCrystalMode_1000metros
	public void Acomplished_MettersInDoubleCrystalMode_1000metros(){
		// Called when the double crystal counter equals 1000 in a single match.
		DebugLog("ChallengeController - Acomplished_MettersInDoubleCrystalMode_1000metros");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && mettersInDoubleCrystalMode_1000 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_DOUBLECRYSTAL_1000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_MettersInDoubleCrystalMode_1000metros_Return SUCESS");
					
					// Set and saved only on success.
					mettersInDoubleCrystalMode_1000 = 1;
					PlayerPrefs.SetInt ("mettersInDoubleCrystalMode_1000", mettersInDoubleCrystalMode_1000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_MettersInDoubleCrystalMode_1000metros_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the double crystal 1000 callback.
	/// </summary>
	public void Acomplished_MettersInDoubleCrystalMode_1000metros_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_MettersInDoubleCrystalMode_1000metros_Return SUCESS");
			
			mettersInDoubleCrystalMode_1000 = 1;
			PlayerPrefs.SetInt ("mettersInDoubleCrystalMode_1000", mettersInDoubleCrystalMode_1000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_MettersInDoubleCrystalMode_1000metros_Return FAIL to submit achievement");
		}
	}
	//MettersInDoubleCrystalMode_5000metros
	public void Acomplished_MettersInDoubleCrystalMode_5000metros(){
		// Called when one match reaches 5000 double crystal meters.
		DebugLog("ChallengeController - Acomplished_MettersInDoubleCrystalMode_5000metros");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && mettersInDoubleCrystalMode_5000 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_DOUBLECRYSTAL_5000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_MettersInDoubleCrystalMode_5000metros_Return SUCESS");
					
					// A failed report leaves this at 0, so the next match that reaches 5000
					// retries it.
					mettersInDoubleCrystalMode_5000 = 1;
					PlayerPrefs.SetInt ("mettersInDoubleCrystalMode_5000", mettersInDoubleCrystalMode_5000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_MettersInDoubleCrystalMode_5000metros_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the double crystal 5000 callback.
	/// </summary>
	public void Acomplished_MettersInDoubleCrystalMode_5000metros_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_MettersInDoubleCrystalMode_5000metros_Return SUCESS");
			
			mettersInDoubleCrystalMode_5000 = 1;
			PlayerPrefs.SetInt ("mettersInDoubleCrystalMode_5000", mettersInDoubleCrystalMode_5000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_MettersInDoubleCrystalMode_5000metros_Return FAIL to submit achievement");
		}
	}
	//MettersInRocketMode_500metros
	public void Acomplished_MettersInRocketMode_500metros(){
		// Called from AddMeter when the per-match rocket counter equals 500. Rocket is tested
		// first, so every meter in RocketBoost counts here.
		DebugLog("ChallengeController - Acomplished_MettersInRocketMode_500metros");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && mettersInRocketMode_500 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_ROCKET_500", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_MettersInRocketMode_500metros_Return SUCESS");
					
					// Saved at once so later sessions skip this report.
					mettersInRocketMode_500 = 1;
					PlayerPrefs.SetInt ("mettersInRocketMode_500", mettersInRocketMode_500);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_MettersInRocketMode_500metros_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// True records mettersInRocketMode_500 and saves; false only logs.
	/// </summary>
	public void Acomplished_MettersInRocketMode_500metros_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_MettersInRocketMode_500metros_Return SUCESS");
			
			mettersInRocketMode_500 = 1;
			PlayerPrefs.SetInt ("mettersInRocketMode_500", mettersInRocketMode_500);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_MettersInRocketMode_500metros_Return FAIL to submit achievement");
		}
	}
	//MettersInRocketMode_1000metros
	public void Acomplished_MettersInRocketMode_1000metros(){
		// Called when the rocket counter equals 1000 in a single match.
		DebugLog("ChallengeController - Acomplished_MettersInRocketMode_1000metros");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && mettersInRocketMode_1000 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_ROCKET_1000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_MettersInRocketMode_1000metros_Return SUCESS");
					
					// Set and saved only on success.
					mettersInRocketMode_1000 = 1;
					PlayerPrefs.SetInt ("mettersInRocketMode_1000", mettersInRocketMode_1000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_MettersInRocketMode_1000metros_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the rocket 1000 callback.
	/// </summary>
	public void Acomplished_MettersInRocketMode_1000metros_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_MettersInRocketMode_1000metros_Return SUCESS");
			
			mettersInRocketMode_1000 = 1;
			PlayerPrefs.SetInt ("mettersInRocketMode_1000", mettersInRocketMode_1000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_MettersInRocketMode_1000metros_Return FAIL to submit achievement");
		}
	}
	//MettersInRocketMode_5000metros
	public void Acomplished_MettersInRocketMode_5000metros(){
		// Called when one match reaches 5000 rocket meters.
		DebugLog("ChallengeController - Acomplished_MettersInRocketMode_5000metros");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && mettersInRocketMode_5000 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_ROCKET_5000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_MettersInRocketMode_5000metros_Return SUCESS");
					
					// Only this success path marks the achievement as recorded.
					mettersInRocketMode_5000 = 1;
					PlayerPrefs.SetInt ("mettersInRocketMode_5000", mettersInRocketMode_5000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_MettersInRocketMode_5000metros_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the rocket 5000 callback.
	/// </summary>
	public void Acomplished_MettersInRocketMode_5000metros_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_MettersInRocketMode_5000metros_Return SUCESS");
			
			mettersInRocketMode_5000 = 1;
			PlayerPrefs.SetInt ("mettersInRocketMode_5000", mettersInRocketMode_5000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_MettersInRocketMode_5000metros_Return FAIL to submit achievement");
		}
	}
	//Acomplished_Allcrystalsfor500metros
	public void Acomplished_Allcrystalsfor500metros(){
		// Called from AddMeter when the all-crystals streak equals 500. AddMeter has already
		// tested the flag, and this method tests it again together with the sign-in state.
		DebugLog("ChallengeController - Acomplished_Allcrystalsfor500metros");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && getallcrystalsfor500metros == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_ALLCRYSTALS_500", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_Allcrystalsfor500metros_Return SUCESS");
					
					// Once saved, Start and Reset load 1, so AddMeter stops calling here.
					getallcrystalsfor500metros = 1;
					PlayerPrefs.SetInt ("getallcrystalsfor500metros", getallcrystalsfor500metros);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_Allcrystalsfor500metros_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// True records getallcrystalsfor500metros and saves; false only logs.
	/// </summary>
	public void Acomplished_Allcrystalsfor500metros_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_Allcrystalsfor500metros_Return SUCESS");
			
			getallcrystalsfor500metros = 1;
			PlayerPrefs.SetInt ("getallcrystalsfor500metros", getallcrystalsfor500metros);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_Allcrystalsfor500metros_Return FAIL to submit achievement");
		}
	}
	//Acomplished_Allcrystalsfor1000metros
	public void Acomplished_Allcrystalsfor1000metros(){
		// Called when the all-crystals streak equals 1000. The same streak already passed 500 and
		// may have triggered that report too.
		DebugLog("ChallengeController - Acomplished_Allcrystalsfor1000metros");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && getallcrystalsfor1000metros == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_ALLCRYSTALS_1000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_Allcrystalsfor1000metros_Return SUCESS");
					
					// Set and saved only on success.
					getallcrystalsfor1000metros = 1;
					PlayerPrefs.SetInt ("getallcrystalsfor1000metros", getallcrystalsfor1000metros);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_Allcrystalsfor1000metros_Return FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the all-crystals 1000 callback.
	/// </summary>
	public void Acomplished_Allcrystalsfor1000metros_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_Allcrystalsfor1000metros_Return SUCESS");
			
			getallcrystalsfor1000metros = 1;
			PlayerPrefs.SetInt ("getallcrystalsfor1000metros", getallcrystalsfor1000metros);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_Allcrystalsfor1000metros_Return FAIL to submit achievement");
		}
	}
	//Acomplished_MetrosSemCrystais_500
	public void Acomplished_MetrosSemCrystais_500(){
		// Called from AddMeter when the no-crystal streak equals 500 and the flag is 0.
		DebugLog("ChallengeController - Acomplished_MetrosSemCrystais_500");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && metrossemcrystais_500 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_NOCRYSTALS_500", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_MetrosSemCrystais_500 SUCESS");
					
					// A failed report leaves this at 0, so any later streak in the same match that
					// reaches 500 calls again.
					metrossemcrystais_500 = 1;
					PlayerPrefs.SetInt ("metrossemcrystais_500", metrossemcrystais_500);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_MetrosSemCrystais_500 FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// True records metrossemcrystais_500 and saves; false only logs.
	/// </summary>
	public void Acomplished_MetrosSemCrystais_500_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_MetrosSemCrystais_500 SUCESS");
			
			metrossemcrystais_500 = 1;
			PlayerPrefs.SetInt ("metrossemcrystais_500", metrossemcrystais_500);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_MetrosSemCrystais_500 FAIL to submit achievement");
		}
	}
	//Acomplished_MetrosSemCrystais_1000
	public void Acomplished_MetrosSemCrystais_1000(){
		// Called when the no-crystal streak equals 1000, which needs 1000 meters with no
		// AddCrystal call.
		DebugLog("ChallengeController - Acomplished_MetrosSemCrystais_1000");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && metrossemcrystais_1000 == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_NOCRYSTALS_1000", 100.0f, (bool _success)=>{
				
				if(_success){
					DebugLog("ChallengeController - Acomplished_MetrosSemCrystais_1000 SUCESS");
					
					// Set and saved only on success.
					metrossemcrystais_1000 = 1;
					PlayerPrefs.SetInt ("metrossemcrystais_1000", metrossemcrystais_1000);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - Acomplished_MetrosSemCrystais_1000 FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the no-crystal 1000 callback.
	/// </summary>
	public void Acomplished_MetrosSemCrystais_1000_Return(bool _success){
		if(_success){
			DebugLog("ChallengeController - Acomplished_MetrosSemCrystais_1000 SUCESS");
			
			metrossemcrystais_1000 = 1;
			PlayerPrefs.SetInt ("metrossemcrystais_1000", metrossemcrystais_1000);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - Acomplished_MetrosSemCrystais_1000 FAIL to submit achievement");
		}
	}

	/// <summary>
	/// Reports the 3k purchase achievement when invoked, guarded by sign-in and buy3kcrystals.
	/// Unlike the distance and crystal callbacks, its success path writes no log line.
	/// </summary>
	public void IBought3kCrystals(){
		DebugLog("ChallengeController - IBought3kCrystals");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && buy3kcrystals == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_BUY_3K", 100.0f, (bool _success)=>{
				
				if(_success){
					// Marks the purchase as recorded so later purchases skip the report, in this
					// session and after reloading.
					buy3kcrystals = 1;
					PlayerPrefs.SetInt ("buy3kcrystals", buy3kcrystals);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - IBought3kCrystals FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// True records buy3kcrystals and saves; false only logs.
	/// </summary>
	public void IBought3kCrystals_Return(bool _success){
		if(_success){
			buy3kcrystals = 1;
			PlayerPrefs.SetInt ("buy3kcrystals", buy3kcrystals);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - IBought3kCrystals FAIL to submit achievement");
		}
	}
	/// <summary>
	/// Same pattern for the 25k purchase, guarded by buy25kcrystals.
	/// </summary>
	public void IBought25kCrystals(){
		DebugLog("ChallengeController - IBought25kCrystals");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && buy25kcrystals == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_BUY_25K", 100.0f, (bool _success)=>{
				
				if(_success){
					buy25kcrystals = 1;
					PlayerPrefs.SetInt ("buy25kcrystals", buy25kcrystals);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - IBought25kCrystals FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the 25k purchase callback.
	/// </summary>
	public void IBought25kCrystals_Return(bool _success){
		if(_success){
			buy25kcrystals = 1;
			PlayerPrefs.SetInt ("buy25kcrystals", buy25kcrystals);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - IBought25kCrystals FAIL to submit achievement");
		}
	}
	/// <summary>
	/// Same pattern for the 80k purchase, guarded by buy80kcrystals.
	/// </summary>
	public void IBought80kCrystals(){
		DebugLog("ChallengeController - IBought80kCrystals");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && buy80kcrystals == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_BUY_80K", 100.0f, (bool _success)=>{
				
				if(_success){
					buy80kcrystals = 1;
					PlayerPrefs.SetInt ("buy80kcrystals", buy80kcrystals);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - IBought80kCrystals FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the 80k purchase callback.
	/// </summary>
	public void IBought80kCrystals_Return(bool _success){
		if(_success){
			buy80kcrystals = 1;
			PlayerPrefs.SetInt ("buy80kcrystals", buy80kcrystals);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - IBought80kCrystals FAIL to submit achievement");
		}
	}
	/// <summary>
	/// Same pattern for the 200k purchase. When the user is signed out the purchase is not reported
	/// and the flag stays 0, so a later call can still report it.
	/// </summary>
	public void 	IBought200kCrystals(){
		DebugLog("ChallengeController - IBought200kCrystals");
		if(theGAMECENTERMANAGER ==null)
			theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		if(Social.localUser.authenticated && buy200kcrystals == 0){
			
			Social.ReportProgress("ACHIEVEMENT_ID_BUY_200K", 100.0f, (bool _success)=>{
				
				if(_success){
					buy200kcrystals = 1;
					PlayerPrefs.SetInt ("buy200kcrystals", buy200kcrystals);
					
					PlayerPrefs.Save ();
				}
				else{
					DebugLog("ChallengeController - IBought200kCrystals FAIL to submit achievement");
				}
				
			});
		}
	}
	/// <summary>
	/// Named form of the 200k purchase callback; false only logs.
	/// </summary>
	public void IBought200kCrystals_Return(bool _success){
		if(_success){
			buy200kcrystals = 1;
			PlayerPrefs.SetInt ("buy200kcrystals", buy200kcrystals);
			
			PlayerPrefs.Save ();
		}
		else{
			DebugLog("ChallengeController - IBought200kCrystals FAIL to submit achievement");
		}
	}
}
