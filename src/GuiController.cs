/*
 * Routes player input to the ball and sphere controllers. UI toggles, buttons, touch swipes and
 * keyboard keys change the ball's element, steer it sideways, make it jump or fire powerups. Awake
 * loads the score multiplier level and the powerup counts from PlayerPrefs and sets up the toggles
 * and buttons. Element changes and the three powerup methods are refused while the ball is in
 * RocketBoost. Touch handling keeps two flags across frames so that one drag triggers at most one
 * action, and a touch that began over UI is ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GuiController : MonoBehaviour 
{
	/// <summary>
	/// These values only select which toggle CheckBallButton turns on; basket corresponds to
	/// ChangeToBounce.
	/// </summary>
	public enum Ball_Kind{iron=0,fire=1,bubble=2,basket=3,tenis=4}
	public enum POWERUP_Kind{rocket=0,ghost=1,magnet=2}

	public BallController theBallController;
	public MeshSphereController theMeshSphereController;
	public GameManagerController theGameManagerController;
	public GuiPauseController theGuiPauseController;
	public SOUNDMANAGER theSOUNDMANAGER;


	public Toggle IronToggle;
	public Toggle FireToggle;
	public Toggle BubbleToggle;
	public Toggle BasketToggle;
	public Toggle TenisToggle;


	public Button POWERUP_GHOST_Button;
	public Button POWERUP_MAGNET_Button;
	public Button POWERUP_ROCKET_Button;
	public int Player_GHOST_Consumable_Count;
	public int Player_MAGNET_Consumable_Count;
	public int Player_ROCKETBOOST_Consumable_Count;

	public Text scoreMultiplierText;
	public Text crystalsMultiplierText;


	public bool lastTouchLock = false;

	public int Player_SCORE_Multiplier_Level;

	public int sweepSize;
	/// <summary>
	/// Set once a swipe acts and cleared when the touch ends or no touch is present, so a long drag
	/// acts only once.
	/// </summary>
	public bool lockSwipe = false;
	/// <summary>
	/// Set when the first touch begins over a UI element; while it is set, moves of that touch are
	/// ignored.
	/// </summary>
	public bool touchOnUI = false;

	private void Awake()
	{
		ConfigureBallButtons();
		ConfigurePOWERUPButtons();
		ConfigureScoreMultiplier();
		// Find returns null if no object has this exact name, and the GetComponent call would then
		// throw.
		theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
		
	}
	
	public void ConfigureScoreMultiplier()
	{
		// GetInt returns 0 for a missing key, so the label reads "1X"; a level of 2 reads "3X".
		Player_SCORE_Multiplier_Level = PlayerPrefs.GetInt("Player_SCORE_Multiplier_Level");
		scoreMultiplierText.text = (1 + Player_SCORE_Multiplier_Level)+"X";
	}
	
	/// <summary>
	/// The toggle handlers change the ball but don't call CheckBallButton, unlike the number keys
	/// in Update.
	/// </summary>
	public void ChangeToIron()
	{
		if(theBallController.elementalKind != ElementalKind.RocketBoost)
		{
			theBallController.ChangeToIron(false);
		}
	}	

	public void ChangeToFire()
	{
		if(theBallController.elementalKind != ElementalKind.RocketBoost)
		{
			theBallController.ChangeToFire();
		}
	}	

	public void ChangeToBubble()
	{
		if(theBallController.elementalKind != ElementalKind.RocketBoost)
		{
			theBallController.ChangeToBubble();
		}
	}		

	public void ChangeToBasket()
	{
		if(theBallController.elementalKind != ElementalKind.RocketBoost)
		{
			theBallController.ChangeToBounce();
		}
	}	

	public void ChangeToTenis()
	{
		if(theBallController.elementalKind != ElementalKind.RocketBoost)
		{
			theBallController.ChangeToTennis();
		}
	}	

	/// <summary>
	/// Ball toggles stay disabled after this, and only EnableBALLButtons turns them back on. The
	/// rocket button is hidden and the stored count goes down by one.
	/// </summary>
	public void UseRocket()
	{
		if(theBallController.elementalKind != ElementalKind.RocketBoost)
		{
			Debug.LogWarning("DISABLE TOOGLE BALLs");
			DisableBALLButtons();
			DisablePOWERUPButtons();
			theBallController.ChangeToBoostRocket(  );
			theGameManagerController.StartBoostRocket();
			DeactivatePOWERUPButton(POWERUP_Kind.rocket);
			DisablePOWERUPButtons();
			ConsumeROCKETBOOST_POWERUP();
		}
	}	

	/// <summary>
	/// Hides the magnet button, greys all powerup buttons, then decrements the saved magnet count.
	/// </summary>
	public void UseMagnet()
	{
		if(theBallController.elementalKind != ElementalKind.RocketBoost)
		{
			theMeshSphereController.ActivateMagnet(true);
			DeactivatePOWERUPButton(POWERUP_Kind.magnet);
			DisablePOWERUPButtons();
			ConsumeMAGNET_POWERUP();
		}
	}	

	public void UseGhost()
	{
		if(theBallController.elementalKind != ElementalKind.RocketBoost)
		{
			theMeshSphereController.ActivateGHOSTPower(true);
			DeactivatePOWERUPButton(POWERUP_Kind.ghost);
			DisablePOWERUPButtons();
			ConsumeGHOST_POWERUP();
		}
	}	

	/// <summary>
	/// Touch input is read only in the Playing state, while the keyboard branches below run in any
	/// state.
	/// </summary>
	void Update()
	{
		if(theGameManagerController.TheGameState == GameState.Playing )
		{
			if (Input.touches.Length > 0)
			{
				if (Input.touches[0].phase == TouchPhase.Began)
				{
					// Only the first touch is tracked; its fingerId lets the event system test
					// that specific pointer.
					if (EventSystem.current.IsPointerOverGameObject(Input.touches[0].fingerId)) 	
					{
						touchOnUI = true;
					}
				}

				else if(Input.touches[0].phase == TouchPhase.Moved && lockSwipe == false && touchOnUI ==false)
				{
					// The horizontal test compares |x| against |y|, so a mostly downward drag is
					// vertical and, as it is not upward, does nothing.
					if( Mathf.Abs(Input.touches[0].deltaPosition.x) > Mathf.Abs(Input.touches[0].deltaPosition.y))
					{
						// deltaPosition is this frame's movement in pixels. A move of 1 pixel or
						// less does nothing and leaves lockSwipe clear, so a later, faster frame
						// of the same drag can still steer.
						if(Input.touches[0].deltaPosition.x < -1)
						{
							theBallController.ChangeLateralDeslocation(-1);
							lockSwipe = true;
						}
						else if (Input.touches[0].deltaPosition.x > 1)
						{
							theBallController.ChangeLateralDeslocation( 1 );
							lockSwipe = true;
						}
					}
					else if(theBallController.elementalKind == ElementalKind.Bounce) 
					{
						// Only a Bounce ball jumps, and only on an upward move of more than 5
						// pixels in one frame.
						if (Input.touches[0].deltaPosition.y > 5)
						{
							theMeshSphereController.Jump();
							lockSwipe = true;
						}
						
					}

					
				}	

				else if(Input.touches[0].phase == TouchPhase.Ended)
				{
					// A cancelled touch isn't handled here; its flags clear on the first frame
					// with no touches.
					lockSwipe = false;
					touchOnUI = false;
				}
			}
			else
			{
				lockSwipe = false;
				touchOnUI = false;
			}
		
		}
		
		// The else-if chain applies at most one element key per frame. The keyboard path also
		// calls CheckBallButton so the toggles match the ball.
		if(theBallController.elementalKind != ElementalKind.RocketBoost)
		{
			if(Input.GetKeyUp(KeyCode.Alpha1))
			{
				theBallController.ChangeToIron(false);	
				CheckBallButton(Ball_Kind.iron);	
			}
			else if(Input.GetKeyUp(KeyCode.Alpha2))
			{
				theBallController.ChangeToFire();
				CheckBallButton(Ball_Kind.fire);
			}
			else if(Input.GetKeyUp(KeyCode.Alpha3))
			{
				theBallController.ChangeToBubble();
				CheckBallButton(Ball_Kind.bubble);	
			}	
			else if(Input.GetKeyUp(KeyCode.Alpha4))
			{
				theBallController.ChangeToBounce();
				CheckBallButton(Ball_Kind.basket);	
			}	
			else if(Input.GetKeyUp(KeyCode.Alpha5))
			{
				theBallController.ChangeToTennis();
				CheckBallButton(Ball_Kind.tenis);	
			}
		}

		// Keys 8 and 9 call the sphere directly, with no RocketBoost check and no count.
		if(Input.GetKeyUp(KeyCode.Alpha6))
		{
			UseMagnet();
		}	
		else if(Input.GetKeyUp(KeyCode.Alpha7))
		{
			UseRocket();
		}
		else if(Input.GetKeyUp(KeyCode.Alpha8))
		{
			theMeshSphereController.ActiveateTemporaryInvulnerable(true);
		}
		else if(Input.GetKeyUp(KeyCode.Alpha9))
		{
			theMeshSphereController.ActivateDoubleCrystal(true);
		}

		// A and D steering only works when running in the Unity editor on macOS or Windows.
		if(Application.platform == RuntimePlatform.OSXEditor ||  Application.platform == RuntimePlatform.WindowsEditor )
		{
			// A and D don't steer while the rocket climbs or descends.
			if(theMeshSphereController.boostRocketState != BoostRocketState.Entering && theMeshSphereController.boostRocketState != BoostRocketState.Exiting)
			{
				if(Input.GetKeyUp(KeyCode.A))
				{
					theBallController.ChangeLateralDeslocation(-1);
				}
				else if(Input.GetKeyUp(KeyCode.D))
				{
					theBallController.ChangeLateralDeslocation(1);
				}
			}
		}

		// W jumps on any platform and in any game state, as long as the ball is Bounce.
		if(theBallController.elementalKind == ElementalKind.Bounce)
		{
			if(Input.GetKeyUp(KeyCode.W))
			{
				theMeshSphereController.Jump();
			}
		}

	}

	public void EnableCrystalMultiplier()
	{
		crystalsMultiplierText.enabled = true;
	}	
	public void DisableCrystalMultiplier()
	{
		crystalsMultiplierText.enabled = false;
	}



	/// <summary>
	/// Enables all ball toggles and selects iron as the starting element.
	/// </summary>
	public void ConfigureBallButtons()
	{
		Debug.Log("ConfigureBallButtons: ");
		EnableBALLButtons();
		CheckBallButton(Ball_Kind.iron);
	}

	public void EnableBALLButtons()
	{
		Debug.Log("EnableBALLButtons: ");
			
		IronToggle.enabled = true;
		FireToggle.enabled = true;
		BubbleToggle.enabled = true;
		BasketToggle.enabled = true;
		TenisToggle.enabled = true;
	}

	public void DisableBALLButtons()
	{
		Debug.Log("DisableBALLButtons: ");

		IronToggle.enabled = false;
		FireToggle.enabled = false;
		BubbleToggle.enabled = false;
		BasketToggle.enabled = false;
		TenisToggle.enabled = false;
	}

	/// <summary>
	/// All toggles are cleared before one is set, so at most one stays on. Setting isOn raises each
	/// toggle's onValueChanged event.
	/// </summary>
	public void CheckBallButton( Ball_Kind _ball )
	{
		Debug.Log("CheckBallButton: "+_ball);

		IronToggle.isOn = false;
		FireToggle.isOn = false;
		BubbleToggle.isOn = false;
		BasketToggle.isOn = false;
		TenisToggle.isOn = false;

		switch(_ball)
		{
		case Ball_Kind.iron:
			IronToggle.isOn = true; 
			break;
		case Ball_Kind.fire:
			FireToggle.isOn = true; 
			break;
		case Ball_Kind.bubble:
			BubbleToggle.isOn = true;
			break;
		case Ball_Kind.basket:
			BasketToggle.isOn = true;
			break;
		case Ball_Kind.tenis:
			TenisToggle.isOn = true;
			break;
		}
	}

	
	/// <summary>
	/// Each button is shown only while its stored count is above zero, so a count of 0 or below
	/// hides it.
	/// </summary>
	public void ActivatePOWERUPButtons()
	{
		if(Player_MAGNET_Consumable_Count > 0)
		{
			POWERUP_MAGNET_Button.gameObject.SetActive(true);
			Debug.Log("Activate POWERUP_MAGNET_Button");
		}
		else
		{
			POWERUP_MAGNET_Button.gameObject.SetActive(false);
		}	

		if(Player_GHOST_Consumable_Count > 0)
		{
			POWERUP_GHOST_Button.gameObject.SetActive(true);
			Debug.Log("Activate POWERUP_GHOST_Button");
		}
		else
		{
			POWERUP_GHOST_Button.gameObject.SetActive(false);
		}	

		if(Player_ROCKETBOOST_Consumable_Count > 0)
		{
			POWERUP_ROCKET_Button.gameObject.SetActive(true);
			Debug.Log("Activate POWERUP_ROCKET_Button");
		}
		else
		{
			POWERUP_ROCKET_Button.gameObject.SetActive(false);
		}	
	
	}

	public void DeactivatePOWERUPButton( POWERUP_Kind Kind )
	{
		Debug.Log("DeactivatePOWERUPButton: "+Kind);

		switch(Kind)
		{
		case POWERUP_Kind.rocket:
			POWERUP_ROCKET_Button.gameObject.SetActive(false);
			break;
		case POWERUP_Kind.magnet:
			POWERUP_MAGNET_Button.gameObject.SetActive(false);
			break;
		case POWERUP_Kind.ghost:
			POWERUP_GHOST_Button.gameObject.SetActive(false);
			break;
		}
	}


	/// <summary>
	/// Disabling the Button component stops clicks without hiding the object. Half alpha makes the
	/// disabled state visible.
	/// </summary>
	public void DisablePOWERUPButtons()
	{
		Debug.LogWarning("TODO: DisablePOWERUPButtons");
		POWERUP_ROCKET_Button.enabled = false;
		POWERUP_MAGNET_Button.enabled = false;
		POWERUP_GHOST_Button.enabled = false;

		POWERUP_ROCKET_Button.targetGraphic.color = new Color(1,1,1,0.5f);
		POWERUP_MAGNET_Button.targetGraphic.color = new Color(1,1,1,0.5f);
		POWERUP_GHOST_Button.targetGraphic.color = new Color(1,1,1,0.5f);
	}

	/// <summary>
	/// Restores full colour and clickability. Hidden buttons stay hidden, because only
	/// ActivatePOWERUPButtons changes visibility.
	/// </summary>
	public void EnablePOWERUPButtons()
	{
		Debug.LogWarning("TODO: EnablePOWERUPButtons");
		POWERUP_ROCKET_Button.targetGraphic.color = Color.white;
		POWERUP_MAGNET_Button.targetGraphic.color = Color.white;
		POWERUP_GHOST_Button.targetGraphic.color = Color.white;

		POWERUP_ROCKET_Button.enabled = true;
		POWERUP_MAGNET_Button.enabled = true;
		POWERUP_GHOST_Button.enabled = true;
	}

	public void ConfigurePOWERUPButtons()
	{
		ResetPOWERUPButtons();
	}

	/// <summary>
	/// Counts are reloaded from PlayerPrefs, where a missing key reads as 0. Visibility is applied
	/// first, then the buttons are made clickable.
	/// </summary>
	public void ResetPOWERUPButtons()
	{
		Player_MAGNET_Consumable_Count =  PlayerPrefs.GetInt("Player_MAGNET_Consumable_Count");
		Player_GHOST_Consumable_Count = PlayerPrefs.GetInt("Player_GHOST_Consumable_Count");
		Player_ROCKETBOOST_Consumable_Count = PlayerPrefs.GetInt("Player_ROCKETBOOST_Consumable_Count");
		
		ActivatePOWERUPButtons();
		EnablePOWERUPButtons();
	}
	/// <summary>
	/// Saves right away so a used powerup stays spent even if the game closes mid-match.
	/// </summary>
	private void ConsumeGHOST_POWERUP()
	{
		Player_GHOST_Consumable_Count--;
		PlayerPrefs.SetInt("Player_GHOST_Consumable_Count",Player_GHOST_Consumable_Count);
		PlayerPrefs.Save();
	}	

	private void ConsumeMAGNET_POWERUP()
	{
		Player_MAGNET_Consumable_Count--;
		PlayerPrefs.SetInt("Player_MAGNET_Consumable_Count",Player_MAGNET_Consumable_Count);
		PlayerPrefs.Save();
	}		

	private void ConsumeROCKETBOOST_POWERUP()
	{
		Player_ROCKETBOOST_Consumable_Count--;
		PlayerPrefs.SetInt("Player_ROCKETBOOST_Consumable_Count",Player_ROCKETBOOST_Consumable_Count);
		PlayerPrefs.Save();
	}		
}
