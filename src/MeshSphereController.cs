/*
 * Drives the player ball each frame: its timed power-ups, its element-specific motion, and its
 * swap to a robot model during the intro and death sequences. Update counts down the magnet,
 * double-crystal, ghost and temporary-invulnerability timers, advances the SphereState intro or
 * fall phase, then moves, spins or scales the ball according to elementalKind. ChangeElemental
 * switches element: it tears down the old element's shadow and effects, then sets material,
 * height, scale and flags for the new one, using ghost materials while is_GHOST is set.
 * ResetSphere returns everything to iron and starts the WaitingCamera, Starting, Default intro.
 * Power-up durations scale with upgrade levels that RefreshUpgradeState reads from PlayerPrefs.
 */
using UnityEngine;

public class MeshSphereController : MonoBehaviour
{   
	public GameManagerController theGameManagerController;
	public CameraController theCameraController;
	public SOUNDMANAGER theSOUNDMANAGER;
	public GuiController theGuiController;
	public BallController theBallController;
	public GUIBUBBLEEnergyController theGUIBUBBLEEnergyController;

	public GameObject theMagnetParticleEffect;
	public Transform theMagnetParticleEffectTransform;
	public Transform theMagnetSHOCKTransform;
	public Transform theDoubleCrystalParticlesTransform;
	public Transform theDoubleCrystalParticlesTransform_IPAD;
	public Transform theDoubleCrystalParticlesTransform_LIGHT;
	public GameObject theGHOST_effects;
	public GameObject theBoostRocket;
	public Transform theBoostRocketTransform;
	public GUIEnergyController theGUIEnergyController;

	public MeshSphereTRIGGERController theMeshSphereTRIGGERController;

	/// <summary>
	/// Selects which element branch of Update moves the ball. ChangeElemental sets it, and Update
	/// sets it back to Iron when a rocket boost lands.
	/// </summary>
	public ElementalKind elementalKind;

	/// <summary>
	/// One field holds both the intro and death phases (WaitingCamera, Starting, FallingDown) and
	/// the Bounce and Bubble sub-states (Jumping, Floating), so entering one of them replaces the
	/// other.
	/// </summary>
	public SphereState theSphereState;

	public Transform myTransform;
	/// <summary>
	/// Captured in Awake. ChangeElemental and ResetSphere restore it so that spin from Iron, Bounce
	/// or Tennis does not carry over to the next element.
	/// </summary>
	public Quaternion myStartingRotation;

	public GameObject ballBigShadow;
	public GameObject ballMiniShadow;
	public GameObject ballFireShadow;

    public ParticleSystem theTransformationParticles;
	public ParticleSystem theBALLTransformationParticles;
	public ParticleSystem theFlameParticles;

	public Object theCrystalParticles;

	/// <summary>
	/// Overlay whose alpha ChangeElemental sets to 1. Update fades it at 0.5 per second, so each
	/// element change flashes for two seconds.
	/// </summary>
	public Material changeElementalMaterial;

	public Material ironMaterial;
	public Material fireMaterial;
	public Material bubbleMaterial;
	public Material bounceMaterial;
	public Material tennisMaterial;

	public Material iron_GHOST_Material;
	public Material fire_GHOST_Material;
	public Material bubble_GHOST_Material;
	public Material bounce_GHOST_Material;
	public Material tennis_GHOST_Material;

	public Renderer myRenderer;
	public Renderer robotRenderer;


	public Transform robotTransform;
	/// <summary>
	/// Saved in Awake because the FallingDown phase moves the robot and changes its falling speed.
	/// ResetSphere puts these start values back.
	/// </summary>
	public Vector3 robotStartPosition;
	public float robot_gravity;
	private float start_robot_gravity;
	public float robot_fallingSpeed;
	private float start_robot_fallingSpeed;

	public float temporaryInvulnerableTimer;
	public float maxTemporaryInvulnerableTime;
	public float temporaryInvulnerableRenderFlickerTimer; 
	public bool is_TemporaryInvulnerable;
	public bool is_Magnet;
	public float maxMagnettime;
	public float magnetTimer;
	/// <summary>
	/// Each multiplier is 1 plus a saved upgrade level, set by RefreshUpgradeState. The matching
	/// Activate method multiplies its max time by it to get the power-up duration.
	/// </summary>
	public int magnetMultiplayer;
	/// <summary>
	/// Rocket phase: Entering climbs, 1 counts down boostRocketTimer, 2 tries to buy more time with
	/// crystals, and Exiting descends.
	/// </summary>
	public int boostRocketState;
	public float maxBoostRocketTime;
	public float boostRocketTimer;
	public int boostRocketMultiplayer;
	public float boostRocketTransitionSpeed;
	public bool is_GHOST;
	public float maxGHOSTTime;
	public float GHOSTTimer;
	public int GHOSTMultiplayer;
	public bool is_DoubleCrystal;
	public float maxDoubleCrystalTime;
	public float doubleCrystalTimer;
	public int doubleCrystalMultiplier;
	public float speedRotation;
	public float minJumping_Y_Position;
	public float jumpingSpeed;
	public float startJumpingSpeed;
	public float jumpGravity;
	/// <summary>
	/// Pending Bounce jumps. Jump never raises this above one, and the Bounce branch of Update
	/// consumes it.
	/// </summary>
	public int jumpQueue;
	public float base_Y_Position = 0.01f;
	public float maxBounce_Y_Position = 1.5f;
	public float minBounce_Y_Position = 0.01f;
	public bool bouncingUP = true;
	public float bounceSpeed = 10.0f;

	/// <summary>
	/// The default pair holds the squash limits. The actual pair is what Update uses, and it is
	/// reset to the defaults whenever the ball becomes a bubble or starts floating.
	/// </summary>
	public float defaultMaxBubbleElasting = 1.25f;
	public float defaultMinBubbleElasting = 0.75f;
	public float actualMaxBubbleElasting = 1.25f;
	public float actualtMinBubbleElasting = 0.75f;

	public float maxBubbleFloating_Y_Position;
	public float minBubbleFloating_Y_Position;
	public float minBubble_Y_Position;
	public float bubbleFloatingSpeed;
	public float bubbleFallingSpeed;
	public float bubbleFloatingRotationSpeed;
	public bool bubbleFloatingUP;
	public bool bubbleElastingUP;
	/// <summary>
	/// Intro countdowns in seconds. ResetSphere sets them back to 3 and 1 before each run.
	/// </summary>
	public float waitingTimer = 3.0f;
	public float startingTimer = 1.0f;


    /// <summary>
    /// Caches components and finds the game manager and bubble energy bar by object name. Both
    /// objects must be in the scene, because GetComponent is called on the Find result without a
    /// null check.
    /// </summary>
    private void Awake()
    {  
		myRenderer = GetComponent<Renderer>();
		myTransform = transform;
		myStartingRotation = myTransform.rotation;
		theGameManagerController = GameObject.Find ("GAMEMANAGER").GetComponent<GameManagerController>();
		theGUIBUBBLEEnergyController = GameObject.Find ("BUBBLE_EnergyBar").GetComponent<GUIBUBBLEEnergyController>();

		start_robot_fallingSpeed = robot_fallingSpeed;
		start_robot_gravity = robot_gravity;
		robotStartPosition = robotTransform.position;

		theCrystalParticles = Resources.Load("CRYSTAL_DEATH_PARTICLESYSTEM");

		theMagnetParticleEffectTransform = theMagnetParticleEffect.transform;
		theBoostRocketTransform = theBoostRocket.transform;

		// The double-crystal effect follows and toggles the _IPAD particle transform chosen here.
		theDoubleCrystalParticlesTransform = theDoubleCrystalParticlesTransform_IPAD;
    }
	
    /// <summary>
    /// The ball begins in Default with no queued jump. The sound manager is looked up by name here
    /// rather than in Awake.
    /// </summary>
    private void Start()
    { 
        theSphereState = SphereState.Default;
		jumpQueue = 0;
		theSOUNDMANAGER = GameObject.Find ("SOUNDMANAGER").GetComponent<SOUNDMANAGER> ();
    }

    void Update ()
    {
		// Flicker: while the ball is visible, the flicker timer counts up until it passes 0.15 and
		// the ball hides. While hidden, it counts back down until below 0 and the ball shows
		// again. The timer is never reset, so each phase lasts about 0.15 s. Invulnerability and
		// flicker use Time.deltaTime, not gameDeltaTime.
		if(is_TemporaryInvulnerable)
		{
			temporaryInvulnerableTimer -= Time.deltaTime;

			if(myRenderer.enabled)
			{
				temporaryInvulnerableRenderFlickerTimer += Time.deltaTime;
				if(temporaryInvulnerableRenderFlickerTimer>0.15f)
				{
					myRenderer.enabled = false;
				}

			}
			else
			{
				temporaryInvulnerableRenderFlickerTimer -= Time.deltaTime;
				if(temporaryInvulnerableRenderFlickerTimer<0)
				{
					myRenderer.enabled = true;
				}
			}

			// The renderer is forced on at expiry so the ball never stays hidden from a flicker
			// phase.
			if(temporaryInvulnerableTimer<0)
			{
				ActiveateTemporaryInvulnerable(false);
				myRenderer.enabled = true; 

				theGuiController.ActivatePOWERUPButtons();
			}
		}


		// Magnet, double-crystal and ghost durations count down with gameDeltaTime. The
		// invulnerability and intro timers use Time.deltaTime.
		if(is_Magnet)
		{
			// The magnet particles track the ball on x and z at a fixed height of 1.
			theMagnetParticleEffectTransform.position = new Vector3(myTransform.position.x , 1.0f, myTransform.position.z);
			theMagnetSHOCKTransform.position = myTransform.position;

			magnetTimer -= theGameManagerController.gameDeltaTime;

			if(magnetTimer<0)
			{
				ActivateMagnet(false);
				theGuiController.EnablePOWERUPButtons();
			}
		}

		
		if(is_DoubleCrystal)
		{
			theDoubleCrystalParticlesTransform.position = myTransform.position;
			doubleCrystalTimer -= theGameManagerController.gameDeltaTime;
			
			if(doubleCrystalTimer<0)
			{
				ActivateDoubleCrystal(false);
				theGuiController.EnablePOWERUPButtons();
			}
		}

		

		// The ghost effect follows the ball every frame, even while inactive. A tennis ball sits
		// below base height, so the effect is pinned to y 0.01 instead.
		if(elementalKind == ElementalKind.Tennis)
		{
			theGHOST_effects.transform.position = new Vector3(myTransform.position.x , 0.01f, myTransform.position.z);
        }
        else
        theGHOST_effects.transform.position = myTransform.position;


		// When the ghost power ends, a temporary invulnerability of maxTemporaryInvulnerableTime
		// starts immediately, with its flicker.
		if(is_GHOST)
		{
			GHOSTTimer -= theGameManagerController.gameDeltaTime;

			if(GHOSTTimer<0)
			{
				ActivateGHOSTPower(false);
				ActiveateTemporaryInvulnerable(true);
				theGuiController.EnablePOWERUPButtons();
			}
		}

		// Fades the element-change flash. Starting from the alpha of 1 set by ChangeElemental, 0.5
		// per second reaches 0 after two seconds, and the check then stops further changes.
		if(changeElementalMaterial.color.a>0)
		{
			Color temp = changeElementalMaterial.color;
			temp.a -= (Time.deltaTime * 0.5f);
			changeElementalMaterial.color = temp;
		}



        // Intro and fall phases. The Crunching and FallingToTheGround states have no case here, so
        // only their animations move the robot.
        switch (theSphereState)
        {
            case SphereState.Default:
                break;

            case SphereState.FallingDown:
                // Integrates the robot's fall: y moves by the current speed, and gravity lowers
                // the speed each second. Example: speed 2, gravity 10 and a 0.1 s frame raise y by
                // 0.2 and leave the speed at 1. The z drift is 0.025 per frame, whatever the frame
                // time.
                robotTransform.position = new Vector3(robotTransform.position.x, robotTransform.position.y + (robot_fallingSpeed * Time.deltaTime), robotTransform.position.z + (0.025f));
                robot_fallingSpeed -= (robot_gravity * Time.deltaTime);
                break;

            case SphereState.WaitingCamera:

				// After three seconds of waiting, the robot plays its transform clip and Starting
				// begins.
				if(waitingTimer>0)
				{
					waitingTimer-= Time.deltaTime;
				}
				else
				{
					theSphereState = SphereState.Starting;
					robotTransform.GetComponent<Animation>().Play("Default Take0");
				}
				
                break;

            case SphereState.Starting:

				// startingTimer equals exactly 1.0 only on the first Starting frame after
				// ResetSphere, so the transformation particles start once per intro.
				if(startingTimer == 1.0f)
				{
					theTransformationParticles.Play(true);
				}

			if(startingTimer>0)
				{
					startingTimer-= Time.deltaTime;
				}
				else
				{
				    // After the one-second Starting phase, the ball mesh replaces the robot model.
				    myRenderer.enabled = true;
					robotRenderer.enabled = false;
					theSphereState = SphereState.Default;
				}
				
                break;

        }

        switch (elementalKind)
        {
            case ElementalKind.Iron:
				// Iron spins about y at speedRotation scaled by game time and game speed.
				myTransform.Rotate(0, -speedRotation * (theGameManagerController.gameDeltaTime * theGameManagerController.speed), 0);
                break;

            case ElementalKind.Fire:
                
                break;

            case ElementalKind.Bounce:
				

				// A queued jump starts only when not already jumping. The ball is snapped to base
				// height so every jump launches from the same y.
				if(theSphereState != SphereState.Jumping && jumpQueue>0)
				{
					theSphereState = SphereState.Jumping;
					
					jumpingSpeed = startJumpingSpeed;
					jumpQueue--;
					myTransform.position = new Vector3(myTransform.position.x, base_Y_Position, myTransform.position.z);

					theSOUNDMANAGER.Play_Jump_AudioSource ();
	            }

                if(theSphereState== SphereState.Jumping)
                {
					myTransform.Rotate(0, -speedRotation * (theGameManagerController.gameDeltaTime * theGameManagerController.speed), 0);

					// Jump arc: the ball rises while jumpingSpeed is positive, and jumpGravity
					// pulls the speed down. Example: start speed 5 and gravity 10 rise for about
					// 0.5 s and peak about 1.25 above base. On the way down, the jump ends when
					// the next step would pass minJumping_Y_Position; the ball snaps there and
					// returns to Default.
					if(jumpingSpeed>0)
					{
						myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y+ (jumpingSpeed * theGameManagerController.gameDeltaTime), myTransform.position.z);
						jumpingSpeed -= (jumpGravity * theGameManagerController.gameDeltaTime);
					}
					else
					{
						if(myTransform.position.y+(jumpingSpeed * theGameManagerController.gameDeltaTime) > minJumping_Y_Position)
						{
							myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y+ (jumpingSpeed * theGameManagerController.gameDeltaTime), myTransform.position.z);
							jumpingSpeed -= (jumpGravity * theGameManagerController.gameDeltaTime);
						}
						else
						{
							theSphereState = SphereState.Default;
							myTransform.position = new Vector3(myTransform.position.x, minJumping_Y_Position, myTransform.position.z);
						}
					}
                }
				else
				{	
					// Outside a jump, the ball ping-pongs between minBounce and maxBounce at
					// bounceSpeed. A step that would cross the top limit reverses direction, and
					// one that would cross the bottom limit snaps to the bottom. With the defaults
					// 0.01, 1.5 and 10, each one-way trip takes about 0.15 s.
					if(bouncingUP)
					{
						if(myTransform.position.y + (bounceSpeed * theGameManagerController.gameDeltaTime)< maxBounce_Y_Position)
						{
							myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y + (bounceSpeed * theGameManagerController.gameDeltaTime), myTransform.position.z);
						}
						else
						{ 
							bouncingUP = false;
							myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y - (bounceSpeed * theGameManagerController.gameDeltaTime), myTransform.position.z);
						}
					}
					else
					{
						if(myTransform.position.y - (bounceSpeed * theGameManagerController.gameDeltaTime)> minBounce_Y_Position)
						{
							myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y - (bounceSpeed * theGameManagerController.gameDeltaTime), myTransform.position.z);
						}
						else
						{
							bouncingUP = true;
							myTransform.position = new Vector3(myTransform.position.x, minBounce_Y_Position, myTransform.position.z);
						}
					}

					
                }
                break;

            case ElementalKind.Bubble:

				// Squash and stretch: x shrinks as y grows by gameDeltaTime, one unit per game
				// second. With the defaults 0.75 and 1.25, y crosses the range in 0.5 s. The scale
				// then snaps to the exact limits and the direction flips.
				if(bubbleElastingUP)
				{
					myTransform.localScale = new Vector3(myTransform.localScale.x - theGameManagerController.gameDeltaTime,
					                                     myTransform.localScale.y + theGameManagerController.gameDeltaTime,
					                                     myTransform.localScale.z);

					if(myTransform.localScale.y > actualMaxBubbleElasting)
					{
						bubbleElastingUP = false;
						myTransform.localScale = new Vector3(actualtMinBubbleElasting,
						                                     actualMaxBubbleElasting,
						                                     myTransform.localScale.z);
					}

				}
				else
				{
					myTransform.localScale = new Vector3(myTransform.localScale.x + theGameManagerController.gameDeltaTime,
					                                     myTransform.localScale.y - theGameManagerController.gameDeltaTime,
					                                     myTransform.localScale.z);
					
					if(myTransform.localScale.y < actualtMinBubbleElasting)
					{
						bubbleElastingUP = true;
						myTransform.localScale = new Vector3(actualMaxBubbleElasting,
						                                     actualtMinBubbleElasting,
						                                     myTransform.localScale.z);
					}
				}
				
                


                // Floating is entered only through ActivateBUBBLEFloating. The ball then
                // oscillates between minBubbleFloating and maxBubbleFloating. A limit flips
                // direction one step after it is passed, so the ball can slightly overshoot.
                if(theSphereState == SphereState.Floating)
                {
					


					if(bubbleFloatingUP)
					{
						myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y + (bubbleFloatingSpeed * theGameManagerController.gameDeltaTime), myTransform.position.z);

						if(myTransform.position.y > maxBubbleFloating_Y_Position)
						{
							bubbleFloatingUP = false;
						}

						// The energy bar shows height as a fraction of the float ceiling. Example:
						// a ceiling of 2 and a local y of 1 give 0.5. The bar uses localPosition
						// while the bounds use world position.
						theGUIBUBBLEEnergyController.SetEnergyPercent(myTransform.localPosition.y/maxBubbleFloating_Y_Position);
					}
					else
					{
						myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y - (bubbleFloatingSpeed * theGameManagerController.gameDeltaTime), myTransform.position.z);

						if(myTransform.position.y < minBubbleFloating_Y_Position)
						{
							bubbleFloatingUP = true;
						}

						// While the bubble sinks during floating, the bar is held at full.
						theGUIBUBBLEEnergyController.SetEnergyPercent(1.0f);

					}
                }
                else
                {
					// Outside Floating, the bubble sinks at bubbleFallingSpeed, and temporary
					// invulnerability pauses the sinking. The bar reports the remaining height
					// fraction.
					if(is_TemporaryInvulnerable == false)
					{
						myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y - (bubbleFallingSpeed * theGameManagerController.gameDeltaTime), myTransform.position.z);

						theGUIBUBBLEEnergyController.SetEnergyPercent(myTransform.localPosition.y/maxBubbleFloating_Y_Position);

					}
                }

                break;

            case ElementalKind.Tennis:
				// Tennis rolls about x at four times the iron spin rate.
				transform.Rotate(4.0f*speedRotation * (theGameManagerController.gameDeltaTime * theGameManagerController.speed), 0, 0);
                break;

			case ElementalKind.RocketBoost:
				// The rocket model follows the hidden ball each frame.
				theBoostRocketTransform.position = myTransform.position;
				
				// Entering climbs at boostRocketTransitionSpeed until y 6.5, where the ball is
				// clamped and the countdown phase begins.
				if(boostRocketState == BoostRocketState.Entering)
				{
					if(myTransform.position.y < 6.5f)
					{
						myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y + (theGameManagerController.gameDeltaTime * boostRocketTransitionSpeed), myTransform.position.z);
					}
					else
					{
						boostRocketState = 1;
						myTransform.position = new Vector3(myTransform.position.x, 6.5f, myTransform.position.z);
					}
				}
				else if(boostRocketState == 1)
				{
					boostRocketTimer -= theGameManagerController.gameDeltaTime;

					if(boostRocketTimer<0)
					{
						boostRocketState = 2;
					}

				}
				else if(boostRocketState == 2)
				{
					// Each expiry with crystals left adds one second, calls ConsumCrystal(20) and
					// returns to the countdown. Flight therefore lasts the initial time plus one
					// second per refill. Once no crystals remain, the camera goes back down and
					// the descent starts.
					if(theGameManagerController.crystalEnergyBarCount>0)
					{
						boostRocketTimer +=1;
						theGameManagerController.ConsumCrystal(20);
						boostRocketState = 1;

						theGUIEnergyController.StartAnimatingConsumingEnergy();
					}
					else
					{
						boostRocketState = BoostRocketState.Exiting;
						theGUIEnergyController.StopAnimating();
						theCameraController.GoDown();
					}
				}
				else if(boostRocketState == BoostRocketState.Exiting)
				{
					// The ball descends until y reaches 0. It then lands as iron at 0.01 with
					// temporary invulnerability, and the ball and power-up buttons are re-enabled.
					if(myTransform.position.y > 0 )
					{
						myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y - (theGameManagerController.gameDeltaTime * boostRocketTransitionSpeed), myTransform.position.z);
					}
					else
					{
						elementalKind = ElementalKind.Iron;
						boostRocketState = BoostRocketState.Entering;
						myTransform.position = new Vector3(myTransform.position.x, 0.01f, myTransform.position.z);
						ActiveateTemporaryInvulnerable(true);
						theGameManagerController.StopBoostRocket();

						theGuiController.EnableBALLButtons();
						theBallController.ChangeToIron(false);
						theGuiController.EnablePOWERUPButtons();
					}
				}


			break;

        }
    }    

	/// <summary>
	/// Switches the ball from _oldElemental to _newElemental. The old element's shadow and effects
	/// are torn down first, then the new one is applied from the normal or ghost material set. The
	/// flash overlay is reset to full alpha so Update can fade it.
	/// </summary>
	public void ChangeElemental(ElementalKind _newElemental, ElementalKind _oldElemental)
	{
		myTransform.rotation = myStartingRotation;
		theBALLTransformationParticles.Play();
		changeElementalMaterial.color = new Color (changeElementalMaterial.color.r, changeElementalMaterial.color.g, changeElementalMaterial.color.b, 1.0f);

		if(myRenderer == null){
			myRenderer = GetComponent<Renderer>();
		}
		if(myTransform == null)
		{
			myTransform = transform;
		}

		// The teardown is chosen by the caller's _oldElemental, not by the current elementalKind.
		switch(_oldElemental)
		{
			case ElementalKind.Iron:
				LeftIron();
				break;
				
			case ElementalKind.Fire:
				LeftFire();
				break;
				
			case ElementalKind.Bubble:
				LeftBubble();
				break;
			case ElementalKind.Bounce:
				LeftBounce();
				break;

			case ElementalKind.Tennis:
				LeftTennis();
				break;
			
			case ElementalKind.RocketBoost:
				// The rocket phase hides the ball mesh, so leaving it must show the ball again.
				myRenderer.enabled = true;
				LeftBoostRocket();
				break;
		}


		// Both branches set the same kind, height and scale. The ghost branch differs in materials
		// and in turning on no shadows, which matches ReconfigShadows showing none while ghosted.
		if(is_GHOST == false)
		{

			switch (_newElemental)
			{
		        case ElementalKind.Iron:
					myRenderer.material = ironMaterial;
					elementalKind = ElementalKind.Iron;
					myTransform.position = new Vector3(myTransform.position.x, base_Y_Position, myTransform.position.z);
					myTransform.localScale = Vector3.one;
					ballBigShadow.SetActive(true);
					
		            break;

		        case ElementalKind.Fire:
					myRenderer.material = fireMaterial;
					elementalKind = ElementalKind.Fire;
					myTransform.position = new Vector3(myTransform.position.x, base_Y_Position, myTransform.position.z);
					myTransform.localScale = Vector3.one;
					theFlameParticles.Play();
					ballFireShadow.SetActive(true);
		            break;

		        case ElementalKind.Bubble:
					theGUIBUBBLEEnergyController.Activate(true);
					myRenderer.material = bubbleMaterial;
					elementalKind = ElementalKind.Bubble;
					// A bubble starts at the float ceiling with its squash limits back at the
					// defaults. Unless floating is activated, Update then sinks it.
					myTransform.position = new Vector3(myTransform.position.x, maxBubbleFloating_Y_Position, myTransform.position.z);
					bubbleFloatingUP = true;
					myTransform.localScale = Vector3.one;
					ballBigShadow.SetActive(true);

					actualMaxBubbleElasting = defaultMaxBubbleElasting;
					actualtMinBubbleElasting = defaultMinBubbleElasting; 

		            break;
				case ElementalKind.Bounce:
					myRenderer.material = bounceMaterial;
					elementalKind = ElementalKind.Bounce;
					myTransform.position = new Vector3(myTransform.position.x, base_Y_Position, myTransform.position.z);
					myTransform.localScale = Vector3.one;
					bouncingUP = true;
					ballBigShadow.SetActive(true);
					

					break;

				case ElementalKind.Tennis:
					myRenderer.material = tennisMaterial;
					elementalKind = ElementalKind.Tennis;
					// Tennis is half size and sits at y -0.14, below base height.
					myTransform.position = new Vector3(myTransform.position.x, -0.14f, myTransform.position.z);
					myTransform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
					ballMiniShadow.SetActive(true);
					break;

				case ElementalKind.RocketBoost:

					// Rocket boost raises the camera, hides the ball and places the rocket at the
					// ball's x and z at base height.
					theCameraController.GoUp();

					myRenderer.enabled = false;
					theBoostRocket.SetActive(true);
					elementalKind = ElementalKind.RocketBoost;
					theBoostRocket.transform.position =  new Vector3(myTransform.position.x, base_Y_Position, myTransform.position.z);

					boostRocketState = BoostRocketState.Entering;
					
					// Duration grows with the multiplier, and every level above 1 also gets a 1.5
					// factor. Example: max time 2 and multiplier 3 give 2 × 3 × 1.5 = 9 s. A
					// multiplier outside 1 to 5 matches no branch, so the timer keeps its previous
					// value.
					if(boostRocketMultiplayer==1)
					{
						boostRocketTimer = maxBoostRocketTime;
					}
					else if(boostRocketMultiplayer==2)
					{
						boostRocketTimer = maxBoostRocketTime * 2 * 1.5f;
					}
					else if(boostRocketMultiplayer==3)
					{
						boostRocketTimer = maxBoostRocketTime * 3 * 1.5f;
					}
					else if(boostRocketMultiplayer==4)
					{
						boostRocketTimer = maxBoostRocketTime * 4 * 1.5f;
					}
					else if(boostRocketMultiplayer==5)
					{
						boostRocketTimer = maxBoostRocketTime * 5 * 1.5f;
					}
					break;


		    }
        }
        else
        {

			switch (_newElemental)
			{
						case ElementalKind.Iron:
							myRenderer.material = iron_GHOST_Material;
							elementalKind = ElementalKind.Iron;
							myTransform.position = new Vector3(myTransform.position.x, base_Y_Position, myTransform.position.z);
							myTransform.localScale = Vector3.one;
							
							break;
				
						case ElementalKind.Fire:
							myRenderer.material = fire_GHOST_Material;
							elementalKind = ElementalKind.Fire;
							myTransform.position = new Vector3(myTransform.position.x, base_Y_Position, myTransform.position.z);
							myTransform.localScale = Vector3.one;
							theFlameParticles.Play();
							break;
				
                case ElementalKind.Bubble:
					theGUIBUBBLEEnergyController.Activate(true);
					myRenderer.material = bubble_GHOST_Material;
					elementalKind = ElementalKind.Bubble;
					myTransform.position = new Vector3(myTransform.position.x, maxBubbleFloating_Y_Position, myTransform.position.z);
					bubbleFloatingUP = true;
					myTransform.localScale = Vector3.one;

					actualMaxBubbleElasting = defaultMaxBubbleElasting;
					actualtMinBubbleElasting = defaultMinBubbleElasting; 

                    break;
				case ElementalKind.Bounce:
					myRenderer.material = bounce_GHOST_Material;
					elementalKind = ElementalKind.Bounce;
					myTransform.position = new Vector3(myTransform.position.x, base_Y_Position, myTransform.position.z);
					myTransform.localScale = Vector3.one;
					bouncingUP = true;
					
					break;
				case ElementalKind.Tennis:
					myRenderer.material = tennis_GHOST_Material;
					elementalKind = ElementalKind.Tennis;
					myTransform.position = new Vector3(myTransform.position.x, -0.14f, myTransform.position.z);
					myTransform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
					
					
					break;

				case ElementalKind.RocketBoost:
					theCameraController.GoUp();
					myRenderer.enabled = false;
					theBoostRocket.SetActive(true);
					elementalKind = ElementalKind.RocketBoost;
					theBoostRocket.transform.position =  new Vector3(myTransform.position.x, base_Y_Position, myTransform.position.z);

					boostRocketState = BoostRocketState.Entering;
				
					if(boostRocketMultiplayer==1)
					{
						boostRocketTimer = maxBoostRocketTime;
					}
					else if(boostRocketMultiplayer==2)
					{
						boostRocketTimer = maxBoostRocketTime * 2 * 1.5f;
					}
					else if(boostRocketMultiplayer==3)
					{
						boostRocketTimer = maxBoostRocketTime * 3 * 1.5f;
					}
					else if(boostRocketMultiplayer==4)
					{
						boostRocketTimer = maxBoostRocketTime * 4 * 1.5f;
					}
					else if(boostRocketMultiplayer==5)
					{
						boostRocketTimer = maxBoostRocketTime * 5 * 1.5f;
					}
					break;
		
					default:
					break;
			}
        }

	}

	/// <summary>
	/// Hides all three shadows, then shows the one for the current element. None is shown while
	/// ghosted, and RocketBoost falls to default with no shadow.
	/// </summary>
	void ReconfigShadows()
	{
		ballBigShadow.active = false;
		ballMiniShadow.active = false;
		ballFireShadow.active = false;

		if(is_GHOST == false)
			switch (elementalKind)
			{
				case ElementalKind.Iron:
					
					ballBigShadow.active = true;
					break;
					
				case ElementalKind.Fire:
					
					ballFireShadow.active = true;
					break;
					

				case ElementalKind.Bubble:
					
					
					ballBigShadow.active = true;
					break;
				case ElementalKind.Bounce:
					
					ballBigShadow.active = true;
					break;
					

				case ElementalKind.Tennis:
					
					ballMiniShadow.active = true;
					break;
					
				
				default:
					
					
					break;
			}
	}

	/// <summary>
	/// Assigns the material for the current element from the ghost or normal set according to
	/// is_GHOST. RocketBoost has no case, so its material is left as it is.
	/// </summary>
	void ReconfigMaterial()
	{
		ballFireShadow.active = false;
		ballMiniShadow.active = false;
		ballFireShadow.active = false;
		
		if(is_GHOST == true)
			switch (elementalKind)
		{
			case ElementalKind.Iron:
			myRenderer.sharedMaterial = iron_GHOST_Material;
				break;
			
			case ElementalKind.Fire:
			myRenderer.sharedMaterial = fire_GHOST_Material;
				break;
			

			case ElementalKind.Bubble:
			myRenderer.sharedMaterial = bubble_GHOST_Material;
				break;

			case ElementalKind.Bounce:
			myRenderer.sharedMaterial = bounce_GHOST_Material;
	
				break;
			

			case ElementalKind.Tennis:
			myRenderer.sharedMaterial = tennis_GHOST_Material;
				break;
			
			
			default:
				
				
				break;
		}
			else
			switch (elementalKind)
		{
			case ElementalKind.Iron:
				myRenderer.sharedMaterial = ironMaterial;
				break;
				
			case ElementalKind.Fire:
				myRenderer.sharedMaterial = fireMaterial;
				break;
				
				
			case ElementalKind.Bubble:
				myRenderer.sharedMaterial = bubbleMaterial;
				break;
				
			case ElementalKind.Bounce:
				myRenderer.sharedMaterial = bounceMaterial;
				
				break;
				
				
			case ElementalKind.Tennis:
				myRenderer.sharedMaterial = tennisMaterial;
				break;
				
				
			default:
				
				
				break;
		}
	}

	/// <summary>
	/// Leaves every element except the rocket, clears the flash, and swaps the ball mesh for the
	/// robot. The FallingDown case in Update then integrates the robot's fall.
	/// </summary>
	public void AnimateFallDown()
	{
		LeftIron();
		LeftFire();
		LeftBubble();
		LeftBounce();
		LeftTennis();

		changeElementalMaterial.color = new Color (changeElementalMaterial.color.r, changeElementalMaterial.color.g, changeElementalMaterial.color.b, 0.0f);
		
		
		
		myRenderer.enabled = false;
		robotRenderer.enabled = true;
		
		theSphereState =  SphereState.FallingDown;
		robotTransform.GetComponent <Animation> ().Play("Default Take");

		theSOUNDMANAGER.Play_Fall_AudioSource ();
	}

	/// <summary>
	/// Same teardown as the fall, but the robot plays its death clip with a camera shake. Crunching
	/// has no Update case, so the robot is not moved by code.
	/// </summary>
	public void AnimateCrunch()
	{
		
		LeftIron();
		LeftFire();
		LeftBubble();
		LeftBounce();
		LeftTennis();

		changeElementalMaterial.color = new Color (changeElementalMaterial.color.r, changeElementalMaterial.color.g, changeElementalMaterial.color.b, 0.0f);
		
		
		myRenderer.enabled = false;
		robotRenderer.enabled = true;
		
		theSphereState =  SphereState.Crunching;
		robotTransform.GetComponent <Animation> ().Play("death");

		theCameraController.Shake();
		theSOUNDMANAGER.Play_Crunch_AudioSource ();
	}

	/// <summary>
	/// Same teardown, with the ground-fall clip and a camera shake. Only the animation moves the
	/// robot in this state.
	/// </summary>
	public void AnimateFallToTheGround()
	{
		LeftIron();
		LeftFire();
		LeftBubble();
		LeftBounce();
		LeftTennis();
		
		changeElementalMaterial.color = new Color (changeElementalMaterial.color.r, changeElementalMaterial.color.g, changeElementalMaterial.color.b, 0.0f);
		
		
		myRenderer.enabled = false;
		robotRenderer.enabled = true;

		theSphereState =  SphereState.FallingToTheGround;
		robotTransform.GetComponent <Animation> ().Play("Default Take2");

		theCameraController.Shake();
		theSOUNDMANAGER.Play_Fall_totheGround_AudioSource ();

	}


	/// <summary>
	/// Buffers at most one jump. A press is accepted while not jumping, or during a jump only once
	/// it is descending (jumpingSpeed below 0), so a press on the way down chains the next jump as
	/// soon as the ball lands.
	/// </summary>
	public void Jump()
	{
        if(theSphereState != SphereState.Jumping && jumpQueue == 0)
        {

			jumpQueue ++;

        } 
		else if (theSphereState == SphereState.Jumping && jumpQueue == 0 && jumpingSpeed<0)
		{
			jumpQueue ++;
		}
	}

	/// <summary>
	/// Turning the magnet on sets its duration to maxMagnettime times the multiplier. Example: max
	/// 10 s at upgrade level 2 gives a multiplier of 3 and 30 s. Turning it off puts the timer at
	/// -1, below the zero threshold Update tests.
	/// </summary>
	public void ActivateMagnet(bool _action)
	{
		if(_action)
		{
			is_Magnet = true;

			if(magnetMultiplayer==1)
			{
				magnetTimer = maxMagnettime;
			}
			else if(magnetMultiplayer==2)
			{
				magnetTimer = maxMagnettime * 2;
			}
			else if(magnetMultiplayer==3)
			{
				magnetTimer = maxMagnettime * 3;
			}
			else if(magnetMultiplayer==4)
			{
				magnetTimer = maxMagnettime * 4;
			}
			else if(magnetMultiplayer==5)
			{
				magnetTimer = maxMagnettime * 5;
			}

			theMagnetParticleEffectTransform.gameObject.SetActive(true);

			theSOUNDMANAGER.Play_MagnetOn_AudioSource ();
		}
		else
		{
			is_Magnet = false;
			magnetTimer = -1.0f;
			theMagnetParticleEffectTransform.gameObject.SetActive(false);

			theSOUNDMANAGER.Stop_MagnetOn_AudioSource ();
			theGuiController.ActivatePOWERUPButtons();
		}

	}

	/// <summary>
	/// Only delegates: the element change and game-side boost start happen in the ball controller
	/// and game manager.
	/// </summary>
	public void ActivateBoostRocket()
	{
		theBallController.ChangeToBoostRocket();
		theGameManagerController.StartBoostRocket();


		
	}

	/// <summary>
	/// Duration uses the same multiplier scaling as the magnet. Both on and off refresh the
	/// material and shadows so the ghost look follows is_GHOST at once.
	/// </summary>
	public void ActivateGHOSTPower(bool _action)
	{
		if(_action)
		{
			is_GHOST = true;

			if(GHOSTMultiplayer==1)
			{
				GHOSTTimer = maxGHOSTTime;
			}
			else if(GHOSTMultiplayer==2)
			{
				GHOSTTimer = maxGHOSTTime * 2;
			}
			else if(GHOSTMultiplayer==3)
			{
				GHOSTTimer = maxGHOSTTime * 3;
			}
			else if(GHOSTMultiplayer==4)
			{
				GHOSTTimer = maxGHOSTTime * 4;
			}
			else if(GHOSTMultiplayer==5)
			{
				GHOSTTimer = maxGHOSTTime * 5;
			}

			theGHOST_effects.SetActive(true);

			theSOUNDMANAGER.Play_GhostStart_AudioSource ();
		}
		else
		{
			is_GHOST = false;
			GHOSTTimer = -1.0f;
			theGHOST_effects.SetActive(false);
		}

		ReconfigMaterial();
		ReconfigShadows();

	}

	/// <summary>
	/// The duration is maxDoubleCrystalTime times the multiplier. The GUI crystal multiplier is
	/// shown for exactly as long as is_DoubleCrystal is set.
	/// </summary>
	public void ActivateDoubleCrystal(bool _action)
	{
		if(_action)
		{
			is_DoubleCrystal = true;	
			
			if(doubleCrystalMultiplier==1)
			{
				doubleCrystalTimer = maxDoubleCrystalTime;
			}
			else if(doubleCrystalMultiplier==2)
			{
				doubleCrystalTimer = maxDoubleCrystalTime * 2;
			}
			else if(doubleCrystalMultiplier==3)
			{
				doubleCrystalTimer = maxDoubleCrystalTime * 3;
			}
			else if(doubleCrystalMultiplier==4)
			{
				doubleCrystalTimer = maxDoubleCrystalTime * 4;
			}
			else if(doubleCrystalMultiplier==5)
			{
				doubleCrystalTimer = maxDoubleCrystalTime * 5;
			}

			theDoubleCrystalParticlesTransform.gameObject.SetActive(true);

			theGuiController.EnableCrystalMultiplier();

			theSOUNDMANAGER.Play_DoubleCrystalStart_AudioSource ();
		}
		else
		{
			is_DoubleCrystal = false;
			doubleCrystalTimer = -1.0f;
			theDoubleCrystalParticlesTransform.gameObject.SetActive(false);

			theGuiController.DisableCrystalMultiplier();
			theGuiController.ActivatePOWERUPButtons();
		}
	}

	/// <summary>
	/// Restores the start of a run. Upgrade levels are read first so later activations use current
	/// multipliers. Magnet and ghost are cleared directly, but double crystal goes through its off
	/// path, which also updates the GUI.
	/// </summary>
	public void ResetSphere()
	{
		RefreshUpgradeState();

		is_Magnet = false;	
		magnetTimer = maxMagnettime;
		theMagnetParticleEffect.gameObject.SetActive(false);
		
		is_GHOST = false;
		GHOSTTimer = maxGHOSTTime;
		theGHOST_effects.SetActive(false);
		
		ActivateDoubleCrystal(false);

		LeftIron();
		LeftFire();
		LeftBubble();
		LeftBounce();
		LeftTennis();
		// Every Left method runs so no shadow, flame, bubble bar or rocket survives from the
		// previous run.
		LeftBoostRocket();

		myTransform.rotation = myStartingRotation;
		// The intro restarts from WaitingCamera with the robot visible and the ball hidden.
		// Update's state machine reveals the ball after the three-second and one-second
		// countdowns.
		theSphereState = SphereState.WaitingCamera;
		myRenderer.enabled = false;
		robotRenderer.enabled = true;
		
		
		
		robotTransform.position = robotStartPosition;

		theMeshSphereTRIGGERController.hasHit = false;
		theMeshSphereTRIGGERController.goHit = null;

		// Tennis is passed as the old element, so ChangeElemental's own teardown runs LeftTennis.
		// The ghost flag is already cleared, so the ball returns to the normal iron material with
		// its big shadow.
		ChangeElemental(ElementalKind.Iron, ElementalKind.Tennis);
		
		robot_fallingSpeed = start_robot_fallingSpeed;
		robot_gravity = start_robot_gravity;

		waitingTimer = 3.0f;
		startingTimer = 1.0f; 
		
		robotTransform.GetComponent <Animation> ().Play("Default Take1");

		jumpQueue = 0;
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so an unsaved upgrade gives a multiplier of
	/// 1.
	/// </summary>
	public void RefreshUpgradeState ()
    {
		doubleCrystalMultiplier = 1 + PlayerPrefs.GetInt("Player_CRYSTAL_Multiplier_Level"); 
		boostRocketMultiplayer = 1 + PlayerPrefs.GetInt("Player_ROCKETBOOST_Level"); 
		GHOSTMultiplayer = 1 + PlayerPrefs.GetInt("Player_GHOST_Level"); 
		magnetMultiplayer = 1 + PlayerPrefs.GetInt("Player_MAGNET_Level"); 
	}

	/// <summary>
	/// The Left methods undo only the visuals that their element turned on; position and scale are
	/// set by the next ChangeElemental.
	/// </summary>
	public void LeftIron()
	{
		
		ballBigShadow.SetActive(false);
	}
	
	public void LeftFire()
	{
		theFlameParticles.Stop();
		ballFireShadow.SetActive(false);
	}

	public void LeftBubble()
	{
		
		ballBigShadow.SetActive(false);
		theGUIBUBBLEEnergyController.Activate(false);
	}	
	
	public void LeftBounce()
	{
		ballBigShadow.active = false;
	}	
	
	public void LeftTennis()
	{
		ballMiniShadow.active = false;
	}

	public void LeftBoostRocket()
	{
		theBoostRocket.SetActive(false);
	}

	public void LeftInvisible()
	{
		ballBigShadow.active = false;
	}


	/// <summary>
	/// The timer resets to the full duration whether invulnerability is switched on or off.
	/// Switching off also makes sure a flicker phase does not leave the ball hidden.
	/// </summary>
	public void ActiveateTemporaryInvulnerable(bool _action)
	{
		temporaryInvulnerableTimer = maxTemporaryInvulnerableTime;
		is_TemporaryInvulnerable = _action;

		if(!_action)
			myRenderer.enabled = true;
	}

	/// <summary>
	/// Puts a bubble into its floating oscillation and restores the default squash limits.
	/// </summary>
	public void ActivateBUBBLEFloating()
	{
		theSphereState = SphereState.Floating;
		actualMaxBubbleElasting = defaultMaxBubbleElasting;
		actualtMinBubbleElasting = defaultMinBubbleElasting; 
	}
}
