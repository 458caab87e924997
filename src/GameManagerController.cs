/*
 * Runs a match loop that moves a track toward the camera and turns elapsed time into distance,
 * score and speed. Start links the scene managers, builds the opening track and loads saved player
 * totals. Update then drives a state machine: countdown, play, pause, game over. While playing,
 * each frame counts metres, slides four path blocks back and recycles the nearest one into a new
 * random block at the far end. Crystal pickups and energy use come in through addCrystal and
 * ConsumCrystal, a rocket boost raises the time scale and lays sky blocks, and SetGameOver stores
 * bests and totals in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManagerController : MonoBehaviour {

	/// <summary>
	/// Initialized in Start with this object's transform before any block is requested;
	/// RestartMatch draws every path block from it and calls its CleanUp at the end of each
	/// restart, and the tutorial prefab also comes from it.
	/// </summary>
	public ResourceManager resourceManager;
	GameState _theGameState;
	/// <summary>
	/// Start, RestartMatch, the countdown branch of Update and SetGameOver set this here; Update
	/// switches on it every frame.
	/// </summary>
	public GameState TheGameState
	{
		set
		{ _theGameState = value; }
		get
		{ return _theGameState; } 
	}

	/// <summary>
	/// theChallengeController, theGAMECENTERMANAGER, theSOUNDMANAGER and TheGiftManager are
	/// overwritten in Start by name lookup, so any Inspector values for those four are replaced.
	/// </summary>
	public BallController theBallController;
	public ChallengeController theChallengeController;
	public GAMECENTERMANAGER theGAMECENTERMANAGER;
	public DayNightManager TheDayNightManager;
	public GUIEnergyController theGUIEnergyController;
	public GUICrystalCounterController theGUICrystalCounterController;
	public GUIPointsController theGUIPointsController;
	public GuiController theGuiController;
	public GuiEndGameController theGuiEndGameController;
	public MeshSphereController theMeshSphereController;
	public SOUNDMANAGER theSOUNDMANAGER;
	public GiftManager TheGiftManager;

	public BrancoController theBrancoController;
	public GameObject MainCamera;
	public CameraController theCameraController;
	public GameObject start_path;

	public Transform GuiPivot;
	
	public bool b_hasSuperPowerInTheGame;

	/// <summary>
	/// Ordered nearest first. RestartMatch fills it with the start block plus three random blocks,
	/// and Update's recycling removes one and adds one, so the count stays at four; Update indexes
	/// 0 to 3 directly.
	/// </summary>
	public List<PathBlockController> LivePathBlocks;
	public int randomPathNumberGenerated;
	/// <summary>
	/// World units per second of scaled time by which Update moves every block toward negative z;
	/// with the default 0 the track stands still unless a value is set in the Inspector.
	/// </summary>
	public float speed = 0.0f;
	/// <summary>
	/// Copied into Time.timeScale at the top of every Update, so it overrides any timeScale set
	/// elsewhere. RestartMatch sets it to 1, each level adds 0.1 and a rocket boost multiplies it
	/// by 1.5.
	/// </summary>
	public float GameTimeScale;
	/// <summary>
	/// Written only by StartBoostRocket; StopBoostRocket subtracts half of it.
	/// </summary>
	public float lastGameTimeScale;
	public int MaxBlockPathAtSameTimeInGame;

	//Game dificulty
	public int LEVEL;
	/// <summary>
	/// Distance of the last level-up, kept at multiples of 1000 by this class; GoToNextLEVEL fires
	/// when the distance reaches exactly lastKM + 1000.
	/// </summary>
	public int lastKM;
	/// <summary>
	/// Counted down by scaled delta time in StartingGame; RestartMatch puts it back to 4.
	/// </summary>
	public float startingTimer = 4.0f; //time to run out
	
	public float gameTime;
	/// <summary>
	/// Zero in GameOver and Pause and Time.deltaTime while Playing; StartingGame and Tutorial leave
	/// whatever value it last had.
	/// </summary>
	public float gameDeltaTime;//delta Time from the position
	
	public UnityEngine.Object theSpaceShipMiniPrefab;
	
	/// <summary>
	/// Grows by pointMultiplayer per metre and by crystal pickups; RestartMatch zeroes it.
	/// </summary>
	public int totalScore_of_Match = 0;
	/// <summary>
	/// Recomputed by RefreshUpgradeStates on each restart.
	/// </summary>
	public int pointMultiplayer;//score multiplayer descovered from the store
	public int totalDistance_of_Match = 0;
	/// <summary>
	/// Scaled seconds carried toward the next metre; each tick keeps only the overshoot past
	/// metterSize.
	/// </summary>
	public float metterCount = 0.0f;
	public int metterPoint; //point per metter
	/// <summary>
	/// Scaled seconds per metre: a metre counts when metterCount plus the frame delta passes it, so
	/// a smaller value makes distance and score grow faster.
	/// </summary>
	public float metterSize;
	/// <summary>
	/// Both crystal rewards are multiplied by pointMultiplayer and doubled under the double-crystal
	/// power.
	/// </summary>
	public int scorePerCrystal;
	public int scorePerMegaCrystalCrystal;
	public int totalCrystals_of_Match = 0;
	/// <summary>
	/// Energy in crystal units, shown by the GUI as the ratio crystalEnergyBarCount /
	/// maxEnergyBarCount.
	/// </summary>
	public float crystalEnergyBarCount;
	public float maxEnergyBarCount;


	/// <summary>
	/// Loaded from PlayerPrefs in Start, with missing keys read as 0; Player_Crystal_Account is not
	/// loaded there but read fresh in SetGameOver.
	/// </summary>
	public int Player_bestScore;
	public int Player_bestDistance;
	public int Player_bestCrystals;
	public int Player_TotalScore;
	public int Player_TotalDistance;
	public int Player_TotalCrystal;
	public int Player_TotalMatches;
	public int Player_Crystal_Account;

	#region EDITOR - EDITOR - EDITOR - EDITOR - EDITOR - EDITOR - EDITOR - EDITOR - EDITOR - EDITOR - EDITOR - EDITOR - EDITOR - EDITOR - EDITOR
	[HeaderAttribute("EDITOR - tests only")]
	public bool _forcePowerUPfromEditor = false;
	public bool _forceCreateRocketPowerUPfromEditor = false;
	public bool _forceCreateGhostPowerUPfromEditor = false;
	public bool _forceCreateMagetPowerUPfromEditor = false;
	public bool _forceCreateDoubleCrystalPowerUPfromEditor = false;
	public bool _forceCreateMegaCrystalPowerUPfromEditor = false;
	
	
	/// <summary>
	/// Returns true only on the first call after the flag is set and clears it, so a caller polling
	/// every frame acts once per Inspector tick; the five getters below follow the same pattern.
	/// </summary>
	public bool GetforcePowerUPfromEditor()
	{
		if(_forcePowerUPfromEditor)
		{
			_forcePowerUPfromEditor = false;
			return true;
		}
		return false;
	}
	
	public bool GetforceCreateRocketPowerUPfromEditor()
	{
		if(_forceCreateRocketPowerUPfromEditor)
		{
			_forceCreateRocketPowerUPfromEditor = false;
			return true;
		}
		return false;
	}
	
	
	public bool GetforceCreateGhostPowerUPfromEditor()
	{
		if(_forceCreateGhostPowerUPfromEditor)
		{
			_forceCreateGhostPowerUPfromEditor = false;
			return true;
		}
		return false;
	}
	
	public bool GetforceCreateMagetPowerUPfromEditor()
	{
		if(_forceCreateMagetPowerUPfromEditor)
		{
			_forceCreateMagetPowerUPfromEditor = false;
			return true;
		}
		return false;
	}
	
	public bool GetforceCreateDoubleCrystalPowerUPfromEditor()
	{
		if(_forceCreateDoubleCrystalPowerUPfromEditor)
		{
			_forceCreateDoubleCrystalPowerUPfromEditor = false;
			return true;
		}
		return false;
	}
	
	public bool GetforceCreateMegaCrystalPowerUPfromEditor()
	{
		if(_forceCreateMegaCrystalPowerUPfromEditor)
		{
			_forceCreateMegaCrystalPowerUPfromEditor = false;
			return true;
		}
		return false;
	}
	#endregion

	// Use this for initialization
	void Start () 
	{	
		// The list must exist before RestartMatch runs, since RestartMatch clears and refills it;
		// on this first call it is empty, so no old blocks are unspawned.
		LivePathBlocks = new List<PathBlockController>();
		resourceManager.Initialize(this.transform);
		
		// These lookups must come before RestartMatch, which calls the camera, sound and challenge
		// controllers; GameObject.Find returns null when no object has the name, so a missing
		// scene object fails here at GetComponent.
		theCameraController = MainCamera.GetComponent<CameraController>();
		theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
		theChallengeController = GameObject.Find("CHALLENGEMANAGER").GetComponent<ChallengeController>();
		TheGiftManager = GameObject.Find("giftManager").GetComponent<GiftManager>();
		
		// RestartMatch replaces this with StartingGame in the same call, so OutofGame lasts only
		// inside Start and the first frame already counts down.
		TheGameState = GameState.OutofGame;
		RestartMatch();
		
		Player_bestScore = PlayerPrefs.GetInt("Player_bestScore");
		Player_bestDistance = PlayerPrefs.GetInt("Player_bestDistance");
		Player_bestCrystals = PlayerPrefs.GetInt("Player_bestCrystals");
		Player_TotalScore = PlayerPrefs.GetInt("Player_TotalScore");
		Player_TotalDistance = PlayerPrefs.GetInt("Player_TotalDistance");
		Player_TotalCrystal = PlayerPrefs.GetInt("Player_TotalCrystal");
		Player_TotalMatches = PlayerPrefs.GetInt("Player_TotalMatches");
	}

	// Update is called once per frame
	void Update () 
	{
		// Setting the scale every frame makes GameTimeScale drive Time.deltaTime and the boost
		// coroutine's WaitForSeconds. Tutorial and any other state not listed fall through with no
		// work.
		Time.timeScale = GameTimeScale;
		switch(TheGameState)
		{
			case GameState.GameOver:
				gameDeltaTime = 0.0f;
			break;

			case GameState.Newgame:
				// RestartMatch sets the state to StartingGame, so this branch runs for one frame
				// per new match.
				RestartMatch();
			break;
			
			case GameState.StartingGame:
				// The frame that takes the timer to zero or below does not switch yet; the next
				// frame does.
				if(startingTimer > 0.0f)
				{
					startingTimer -= Time.deltaTime;
				}
				else
				{
					// GetInt returns 0 for a missing key, so the tutorial runs unless this
					// preference was stored as something other than 0.
					if(PlayerPrefs.GetInt("TUTORIAL_ENABLED")  == 0)
					{
						TheGameState = GameState.Tutorial;
						// Nothing in this class moves the state out of Tutorial.
						GameObject myTutorial_prefab = (GameObject)resourceManager.InstantiateTutorialController();
						myTutorial_prefab.transform.parent = GuiPivot;
					}
					else
					{
						// The ball, power-up and pause buttons that RestartMatch disabled are
						// turned back on only in this branch.
						TheGameState = GameState.Playing;
						theGuiController.ConfigureBallButtons();
						theGuiController.ResetPOWERUPButtons();
						theGuiController.theGuiPauseController.ShowPauseButton(true);
					}
				}
			
			break;
			
			case GameState.Playing:

				//get the gameDelta time from the start of the match 
				gameDeltaTime = Time.deltaTime;
				// gameTime grows only while Playing, as no other branch adds to it.
				gameTime += gameDeltaTime;
				
				//updates the distance and the points for the user moving
				//the distance is updated based on the metter size
				if((metterCount + gameDeltaTime) > metterSize)
				{
					// At most one metre per frame, keeping the overshoot. Example: metterSize 0.1,
					// metterCount 0.08, delta 0.03 gives 0.11 > 0.1, so one metre counts and 0.01
					// carries over; a sum of exactly 0.1 waits a frame.
					metterCount = (metterCount + gameDeltaTime) - metterSize;
					// Example: pointMultiplayer 3 makes each metre worth 3 points.
					totalScore_of_Match += (1 * pointMultiplayer);
					totalDistance_of_Match +=  1;//the size of metter
					
					// These calls run once per metre, which GoToNextLEVEL relies on: distance
					// rises by exactly 1 between its checks, so its equality test cannot skip a
					// thousand.
					theChallengeController.AddMeter();
					//update total scores
					theGUIPointsController.setPoints(totalScore_of_Match);
					
					//check if we need a ship miniature
					CreateSpaceShipMini();
					//check if we need to go to the next level(according with the time and actual level)
					GoToNextLEVEL();
				}
				else
				{
					metterCount += gameDeltaTime;	
				}
				
				// While the sphere is temporarily invulnerable the ball's ground check does not
				// run at all.
				if(!theMeshSphereController.is_TemporaryInvulnerable) //verify is can lose or not
				{
					//STILL IN PLAY, SEE IF BALL IS ON GROUND
					theBallController.VerifyGround();
				}
				
				//move the ground blocks forward, path, asteroids and etc...
				LivePathBlocks[3].transform.position = new Vector3(LivePathBlocks[3].transform.position.x, LivePathBlocks[3].transform.position.y, LivePathBlocks[3].transform.position.z - (speed*gameDeltaTime));
				// With the line above and the two below, all four blocks shift by speed × delta
				// along z; example: speed 20 at delta 0.02 moves each block 0.4 back. Index 3 must
				// exist, so four blocks are needed before the first Playing frame.
				LivePathBlocks[2].transform.position = new Vector3(LivePathBlocks[2].transform.position.x, LivePathBlocks[2].transform.position.y, LivePathBlocks[2].transform.position.z - (speed*gameDeltaTime));
				LivePathBlocks[1].transform.position = new Vector3(LivePathBlocks[1].transform.position.x, LivePathBlocks[1].transform.position.y, LivePathBlocks[1].transform.position.z - (speed*gameDeltaTime));
				LivePathBlocks[0].transform.position = new Vector3(LivePathBlocks[0].transform.position.x, LivePathBlocks[0].transform.position.y, LivePathBlocks[0].transform.position.z - (speed*gameDeltaTime));

				//The rule how to trash temporary blocks
				//verify the temporary path blocks who need to be destroyed
				if(LivePathBlocks[0].endPoint.position.z < -4.0f)
				{
					//unspawn and removes the block from live list
					LivePathBlocks[0].UnSpawn();
					// After RemoveAt the old index 3 becomes index 2, so the new block is appended
					// at 3 and spawned at the end of what is now 2. The four blocks stay end to
					// end, and at most one is recycled per frame.
					LivePathBlocks.RemoveAt(0);

					// Requested with the current LEVEL, so blocks drawn after a level-up use the
					// new level.
					PathBlockController tmp_pathBlock = resourceManager.GetRandomPathBlock(LEVEL);
					LivePathBlocks.Add(tmp_pathBlock);
					tmp_pathBlock.Spawn(LivePathBlocks[2].endPoint.position, this.transform, this, theMeshSphereController);

				}
								
			break;

			case GameState.Pause:
				// Only Playing advances distance and block movement, so neither moves while
				// paused.
				gameDeltaTime = 0.0f;
			break;
			

		}
	
	}
	
	/// <summary>
	/// Lays a chain of sky blocks starting at (0, 6.5, 30), each new one placed at the previous
	/// block's endPoint as read when the new one is created. Waits are one second of scaled time.
	/// Five blocks always come first; then boostRocketMultiplayer 2, 3, 4 or 5 adds 3, 8, 13 or 16
	/// more, for 8, 13, 18 or 21 in all. Any other value stops at five. The blocks are not put in
	/// LivePathBlocks, so Update does not move or recycle them, and StopBoostRocket does not stop
	/// this coroutine.
	/// </summary>
	IEnumerator LoadCrystalSky_forRocketBoost(){
		GameObject instantiated_pathSKY_block = (GameObject)Instantiate(
			resourceManager.sky_path_gameobject, 
			new Vector3(0,6.5f,30), 
			Quaternion.identity);
		
		PathSkyBlockController pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
		
		// WaitForSeconds uses scaled time, so under a boosted scale of 1.5 each wait lasts about
		// two thirds of a real second.
		yield return new WaitForSeconds(1.0f);
		
		instantiated_pathSKY_block = (GameObject)Instantiate(
			resourceManager.sky_path_gameobject, 
			pathSkyBlockController.endPoint.position, 
			Quaternion.identity);
		pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
		
		yield return new WaitForSeconds(1.0f);
		
		instantiated_pathSKY_block = (GameObject)Instantiate(
			resourceManager.sky_path_gameobject, 
			pathSkyBlockController.endPoint.position, 
			Quaternion.identity);
		pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();

		yield return new WaitForSeconds(1.0f);
		
		instantiated_pathSKY_block = (GameObject)Instantiate(
			resourceManager.sky_path_gameobject, 
			pathSkyBlockController.endPoint.position, 
			Quaternion.identity);
		pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();

		yield return new WaitForSeconds(1.0f);
		
		instantiated_pathSKY_block = (GameObject)Instantiate(
			resourceManager.sky_path_gameobject, 
			pathSkyBlockController.endPoint.position, 
			Quaternion.identity);
		pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
		
		yield return new WaitForSeconds(1.0f);
		
		
		// The multiplier is read only here, after the first five blocks, so a change during those
		// seconds still sets the chain's length.
		if(theMeshSphereController.boostRocketMultiplayer == 2)
		{
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);
			
		}
		else if(theMeshSphereController.boostRocketMultiplayer == 3)
		{
		//final 3
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);
	
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);
			
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();

			yield return new WaitForSeconds(1.0f);
			
			
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);
		}
		else if(theMeshSphereController.boostRocketMultiplayer == 4)
		{
			//final 4
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);
			
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();

			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);
			
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();

			yield return new WaitForSeconds(1.0f);
			
			
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);
			
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();

			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);
		}
		else
		if(theMeshSphereController.boostRocketMultiplayer == 5)
		{
			//final 5
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);
			
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();

			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);
			
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();

			yield return new WaitForSeconds(1.0f);
			
			
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);

			
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);
			
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();

			yield return new WaitForSeconds(1.0f);

			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();
			
			yield return new WaitForSeconds(1.0f);
			
			instantiated_pathSKY_block = (GameObject)Instantiate(
				resourceManager.sky_path_gameobject, 
				pathSkyBlockController.endPoint.position, 
				Quaternion.identity);
			pathSkyBlockController = instantiated_pathSKY_block.GetComponent<PathSkyBlockController>();

			yield return new WaitForSeconds(1.0f);
		}
	}
	
	/// <summary>
	/// Each call starts another sky-block coroutine and overwrites lastGameTimeScale.
	/// </summary>
	public void StartBoostRocket()
	{
		// The pre-boost scale is saved here, and StopBoostRocket takes back only the boost's half of
		// it, so a level-up during the boost keeps its 0.1. Example: scale 1.2 becomes 1.8 during
		// the boost and returns to 1.2.
		lastGameTimeScale = GameTimeScale;
		GameTimeScale *= 1.5f;
		
		StartCoroutine(LoadCrystalSky_forRocketBoost());
	}
	
	
	/// <summary>
	/// Every call subtracts again, so calls must alternate one to one with StartBoostRocket; two
	/// starts from 1.2 give 2.7, and a single stop then leaves 1.8.
	/// </summary>
	public void StopBoostRocket()
	{
		GameTimeScale -= lastGameTimeScale * 0.5f;
	}
	
	/// <summary>
	/// Puts the match back to its opening state and rebuilds the path. Setting StartingGame here is
	/// what ends Update's one-frame Newgame branch. It needs LivePathBlocks already created and the
	/// camera, sound and challenge references already found, which Start arranges before its own
	/// call.
	/// </summary>
	public void RestartMatch()
	{
		theBrancoController.Reset();
		theChallengeController.Reset();
		TheDayNightManager.Reset();
		
		// Level 1 with lastKM 0 puts the first level-up at distance 1000.
		LEVEL = 1;
		lastKM = 0;
		
		// Drops any boost or level-up speed from the previous match.
		GameTimeScale = 1.0f;
		gameTime = 0.0f;
		
		theSOUNDMANAGER.ResetSpeedToGamePlay_Sound();
		// FindGameObjectsWithTag returns an empty array when nothing has the tag, and then the
		// loop does nothing.
		GameObject[] FindTheSpaceShipMinies = GameObject.FindGameObjectsWithTag("Space_Ship_Mini");
		if(FindTheSpaceShipMinies != null && FindTheSpaceShipMinies.Length > 0)
		{
			foreach(GameObject item in FindTheSpaceShipMinies)
			{
				Destroy(item);
			}
		}
		TheGameState = GameState.StartingGame;
		theGuiController.DisableBALLButtons();
		theGuiController.DisablePOWERUPButtons();
		theGuiController.theGuiPauseController.ShowPauseButton(false);
		// Matches the field default, giving the four-second countdown again.
		startingTimer = 4.0f;
		
		b_hasSuperPowerInTheGame = false;
		
		
		theCameraController.Reset();
		MainCamera.GetComponent<Animation>().Play("MainCamera");

		// Old blocks are unspawned before Clear, since Clear only drops the list's references.
		if(LivePathBlocks != null && LivePathBlocks.Count > 0)
		{
			foreach (var PathBlockController in LivePathBlocks) {
				//destroy all temporary blocks path from the last game
				PathBlockController.UnSpawn();
			}
		}
		
		
		//update the upgrades here, for the first time and when match restarts
		RefreshUpgradeStates();
		
		
		LivePathBlocks.Clear();
		// The start block comes from start_path and is the only block given Initialize here. It
		// sits at z = -1, and each later block is spawned at the previous block's endPoint, so the
		// four form one track with index 0 nearest.
		PathBlockController startBlock = ((GameObject)Instantiate(
			this.start_path, 
			new Vector3(0.0f,0.0f,-1.0f), 
			Quaternion.identity)).GetComponent<PathBlockController>();
		LivePathBlocks.Add(startBlock);
		startBlock.Initialize(this);
		startBlock.Spawn(new Vector3(0.0f,0.0f,-1.0f), this.transform, this, theMeshSphereController);


		// LEVEL is 1 at this point, so the opening blocks are always first-level blocks.
		PathBlockController firstPathBlock = resourceManager.GetRandomPathBlock(LEVEL);
		LivePathBlocks.Add(firstPathBlock);
		firstPathBlock.Spawn(startBlock.endPoint.position, this.transform, this, theMeshSphereController);
		
		PathBlockController secondPathBlock = resourceManager.GetRandomPathBlock(LEVEL);
		LivePathBlocks.Add(secondPathBlock);
		secondPathBlock.Spawn(firstPathBlock.endPoint.position, this.transform, this, theMeshSphereController);
		
		PathBlockController thirdPathBlock = resourceManager.GetRandomPathBlock(LEVEL);
		LivePathBlocks.Add(thirdPathBlock);
		thirdPathBlock.Spawn(secondPathBlock.endPoint.position, this.transform, this, theMeshSphereController);


		theBallController.ResetBall();
		
		//restar crystal counter
		theGUIEnergyController.setEnergyPercent(0);
		// The crystal counters, the energy value and their GUI displays all go back to zero.
		theGUICrystalCounterController.setCrystalCount(0);
		totalCrystals_of_Match = 0;
		//restart crystal energy bar
		theGUICrystalCounterController.setCrystalCount(0);
		crystalEnergyBarCount = 0.0f;
		theGUIEnergyController.setEnergyPercent(0);
		
		//restar score
		metterCount = 0.0f;
		// metterCount is cleared too, so no part of a metre carries into the new match.
		totalDistance_of_Match = 0;
		totalScore_of_Match = 0;
		theGUIPointsController.setPoints(0);
		
		// Runs after RefreshUpgradeStates, so the fresh pointMultiplayer is already set.
		theGuiController.ConfigureScoreMultiplier();
		
		//reset the sound manager
		theSOUNDMANAGER.StopGamePlay_Sound();
		theSOUNDMANAGER.PlayGamePlay_Sound();
		
		
		//clean memory
		resourceManager.CleanUp();
		
	}
	
	public void RefreshUpgradeStates()
	{
		// A stored level of 0 or a missing key gives 1; level 2 gives 3, making a metre worth 3
		// points and a single crystal 3 × scorePerCrystal.
		pointMultiplayer = 1 + PlayerPrefs.GetInt("Player_SCORE_Multiplier_Level");
	}
	
	public void addCrystal(int _count)
	{
		
		// Only counts 1 and 10 are handled; any other count changes no totals, but the GUI refresh
		// at the end still runs.
		if(_count == 1)
		{
			if(theMeshSphereController.is_DoubleCrystal)
			{
				totalCrystals_of_Match += (2 * _count);
				// Example: scorePerCrystal 5 and pointMultiplayer 2 with doubling give 2 × (1 × 5
				// × 2) = 20 points and 2 crystals.
				totalScore_of_Match += (2) * (_count * scorePerCrystal * pointMultiplayer);
				
				// Single-crystal energy is skipped while the ball is in RocketBoost and added only
				// while below the maximum, with no clamp, so the bar can end one step above it:
				// max 50, bar 49, doubled pickup gives 51.
				if(theBallController.elementalKind != ElementalKind.RocketBoost)
					if(crystalEnergyBarCount < maxEnergyBarCount)
				{
					crystalEnergyBarCount += _count * 2;
					float _barState = crystalEnergyBarCount/maxEnergyBarCount;
					theGUIEnergyController.setEnergyPercent(_barState);
				}
			}
			else
			{
				totalCrystals_of_Match += _count;
				totalScore_of_Match += _count * scorePerCrystal * pointMultiplayer;
				
				if(theBallController.elementalKind != ElementalKind.RocketBoost)
					if(crystalEnergyBarCount < maxEnergyBarCount)
				{
					crystalEnergyBarCount += _count;
					float _barState = crystalEnergyBarCount/maxEnergyBarCount;
					theGUIEnergyController.setEnergyPercent(_barState);
				}
			}
			
			// The sound choice reads the sphere's elementalKind, while the energy check above
			// reads the ball's.
			if(theMeshSphereController.elementalKind == ElementalKind.RocketBoost)
			{
				theSOUNDMANAGER.Play_CRYSTAL_CATCH_with_PIT_AudioSource();
			}
			else
			{
				theSOUNDMANAGER.Play_CRYSTAL_CATCH_AudioSource();
			}
			//tell the challenge
			theChallengeController.AddCrystal();
		}
		else
		if(_count == 10)
		{
			if(theMeshSphereController.is_DoubleCrystal)
			{
				totalCrystals_of_Match += (2 * _count);
				// A mega pickup scores scorePerMegaCrystalCrystal × pointMultiplayer whatever
				// _count is, doubled under double crystal, while the crystal count grows by 10 or
				// 20.
				totalScore_of_Match += (2) * (scorePerMegaCrystalCrystal * pointMultiplayer);
				// Unlike single crystals, this energy is added even during RocketBoost and clamped
				// to the maximum: max 50, bar 35, doubled: 35 < 30 is false, so the bar becomes
				// 50; undoubled: 35 < 40 is true, giving 45.
				if(crystalEnergyBarCount < (maxEnergyBarCount - (2 * _count)))
				{
					crystalEnergyBarCount += (2 * _count);
				}
				else
				{
					crystalEnergyBarCount = maxEnergyBarCount;
				}
			}
			else
			{
				totalCrystals_of_Match += 1 * _count;
				totalScore_of_Match += scorePerMegaCrystalCrystal * pointMultiplayer;
				if(crystalEnergyBarCount < (maxEnergyBarCount - (_count)))
				{
					crystalEnergyBarCount += _count;
				}
				else
				{
					crystalEnergyBarCount = maxEnergyBarCount;
				}
			}
			//update the energy
			float _barState = crystalEnergyBarCount/maxEnergyBarCount;
			// Only single crystals report to the challenge controller; mega pickups do not.
			theGUIEnergyController.setEnergyPercent(_barState);
			
			
			theSOUNDMANAGER.Play_Crystal_MEGA_Catch_AusioSource();
		}
		
		
		//update scores on the gui
		theGUIPointsController.setPoints(totalScore_of_Match);
		theGUICrystalCounterController.setCrystalCount(totalCrystals_of_Match);
	}
	
	public void ConsumCrystal(int _count)
	{
		// The bar never goes below zero: bar 5 with _count 3 leaves 2, while _count 5 or more sets
		// it to 0.
		if(crystalEnergyBarCount - _count > 0)
		{
			crystalEnergyBarCount -= _count;
			float _barState = crystalEnergyBarCount/maxEnergyBarCount;
			theGUIEnergyController.setEnergyPercent(_barState);
		}
		else
		{
			crystalEnergyBarCount = 0;
			theGUIEnergyController.setEnergyPercent(0);
		}
	}
	
	
	void CreateSpaceShipMini()
	{
		// Called once per counted metre. It places a numbered mini ship whenever distance + 127 is
		// a whole thousand, so the ship marked 1000 is created at distance 873.
		bool CanShow = false;
		
		//we dont want 1KM, we want 128KM
		int _total = this.totalDistance_of_Match + 120 + 7;

		
		// The whole-thousand test works on text. 1000 × 0.001 prints as "1" and parses; 1001 gives
		// "1.001", whose decimal separator makes int.TryParse fail. A whole number prints with no
		// separator in any culture.
		string tmp = (_total*0.001).ToString();
		
		int _tmp1 = 0;
		if(int.TryParse(tmp, out _tmp1))
		{
			CanShow = true;
		}

		if(CanShow==true)
		{
			GameObject prefabInstantiateObject = (GameObject)Instantiate(theSpaceShipMiniPrefab, Vector3.zero, Quaternion.identity);
			// The instance has no parent, so this local position is its world position, 127 along
			// z to match the 127 added to the distance.
			prefabInstantiateObject.transform.localPosition = new Vector3(-3.3f, 0.0f, 120 + 7);
			prefabInstantiateObject.GetComponent<SpaceShipMiniController>().SetNumber(_total);
		}
		
	}
	
	
	void GoToNextLEVEL()
	{
		// Equality is enough because this runs once per metre as distance rises by 1: at 1000,
		// lastKM 0 matches and becomes 1000, and the next match is at 2000. Each level adds 0.1 to
		// the scale, so level 3 plays at 1.2 without a boost.
		if(totalDistance_of_Match - 1000 == lastKM)
		{
			GameTimeScale += 0.1f;
			lastKM += 1000;
			LEVEL+= 1;
			
			theSOUNDMANAGER.AddSpeedToGamePlay_Sound();
			
			TheDayNightManager.ChangeToNextStage();
		}
	}
	/// <summary>
	/// Same steps without the distance test. lastKM still advances by 1000, so forcing at distance
	/// 500 moves the next natural level-up to 2000.
	/// </summary>
	void GoFORCEDToNextLEVEL()
	{
		GameTimeScale += 0.1f;
		lastKM += 1000;
		LEVEL+= 1;
		
		Debug.Log("GoFORCEDToNextLEVEL: "+LEVEL);
		
		theSOUNDMANAGER.AddSpeedToGamePlay_Sound();
		
		TheDayNightManager.ChangeToNextStage();
	}
	
	/// <summary>
	/// Bests are written only when beaten, but score, distance and crystals are submitted to
	/// GAMECENTERMANAGER on every call. Running totals and the match count always grow, so each
	/// call records the match again and it should run once per match.
	/// </summary>
	public void SetGameOver()
	{
		theGuiController.DisableBALLButtons();
		theGuiController.DisablePOWERUPButtons();
		theGuiController.theGuiPauseController.ShowPauseButton(false);
		theSOUNDMANAGER.StopGamePlay_Sound();
		theSOUNDMANAGER.Play_EndMatch_AudioSource();
		
		// From here Update sets gameDeltaTime to 0 each frame and no longer moves blocks or counts
		// metres.
		TheGameState = GameState.GameOver;
		theGuiEndGameController.Show();
		theMeshSphereController.ActivateDoubleCrystal(false);
		theMeshSphereController.ActivateGHOSTPower(false);
		theMeshSphereController.ActivateMagnet(false);

		//Send the match to player record
		
		//add time played by player for Gift
		TheGiftManager.AddTimePlayed();
		theChallengeController.EndMatch();
		
		//update the user bests scores between the last games
		if(Player_bestScore < this.totalScore_of_Match)
		{
			Player_bestScore = this.totalScore_of_Match;
			PlayerPrefs.SetInt("Player_bestScore", Player_bestScore);
		}
		// Submitted whether or not it beat the best.
		theGAMECENTERMANAGER.SubmitScore(this.totalScore_of_Match);
		
		if(Player_bestDistance < this.totalDistance_of_Match)
		{
			Player_bestDistance = this.totalDistance_of_Match;
			PlayerPrefs.SetInt("Player_bestDistance", Player_bestDistance);
		}
		theGAMECENTERMANAGER.SubmitDistance(this.totalDistance_of_Match);
		
		if(Player_bestCrystals < this.totalCrystals_of_Match)
		{
			Player_bestCrystals = this.totalCrystals_of_Match;
			PlayerPrefs.SetInt("Player_bestCrystals", Player_bestCrystals);
		}
		theGAMECENTERMANAGER.SubmitCrystals(this.totalCrystals_of_Match);
		
		// Read from PlayerPrefs here rather than kept from Start, then the match's crystals are
		// added and stored.
		Player_Crystal_Account = PlayerPrefs.GetInt("Player_Crystal_Account");
		Player_Crystal_Account += totalCrystals_of_Match;
		PlayerPrefs.SetInt("Player_Crystal_Account", Player_Crystal_Account);
		
		// Builds on the totals Start loaded plus every earlier SetGameOver in this session.
		Player_TotalScore += this.totalScore_of_Match;
		PlayerPrefs.SetInt("Player_TotalScore", Player_TotalScore);
		theGAMECENTERMANAGER.SubmitTotalPoints(Player_TotalScore);
		
		Player_TotalDistance += this.totalDistance_of_Match;
		PlayerPrefs.SetInt("Player_TotalDistance", Player_TotalDistance);
		theGAMECENTERMANAGER.SubmitTotalDistance(Player_TotalDistance);
		
		Player_TotalCrystal += this.totalCrystals_of_Match;
		PlayerPrefs.SetInt("Player_TotalCrystal", Player_TotalCrystal);
		theGAMECENTERMANAGER.SubmitTotalCrystals(Player_TotalCrystal);
		
		Player_TotalMatches +=1;
		PlayerPrefs.SetInt("Player_TotalMatches", Player_TotalMatches);
		
		// Writes all the SetInt changes above to disk in one call.
		PlayerPrefs.Save();
		
	}
}
