/*
 * Runs the player ball during play. Each frame it checks the obstacle reported by the trigger
 * sphere against the current element and decides whether the hit ends the run, breaks the obstacle
 * or is ignored. It then advances any queued one-lane sideways slide. Other code sends lane input
 * through ChangeLateralDeslocation, asks for a ground check through VerifyGround, and switches the
 * element through the ChangeTo methods, which keep the mesh sphere's look in step with
 * elementalKind. Every fatal path reports to the game manager and hands the visuals to the mesh
 * sphere, particle systems and sound manager. ResetBall restores the start position, the Iron
 * element and a cleared movement state.
 */
using System;
using UnityEngine;

/// <summary>
/// The game manager, mesh sphere, trigger sphere and particle references are expected to be
/// assigned in the inspector. Start looks up only the sound manager itself, by the object name
/// SOUNDMANAGER.
/// </summary>
public class BallController : MonoBehaviour {
  public GameManagerController theGameManagerController;
  /// <summary>
  /// Selects which obstacle rules Update applies and which ground rules VerifyGround applies. In
  /// this class it changes only in ResetBall and the ChangeTo methods, though the field is public.
  /// </summary>
  public ElementalKind elementalKind;
  public SOUNDMANAGER theSOUNDMANAGER;
  /// <summary>
  /// Cached in Start. Update and VerifyGround read it without a null check, so neither may run
  /// before Start.
  /// </summary>
  Transform myTransform;
  public ParticleSystem theSMOKEICEParticleSystem;
  public ParticleSystem theSMOKEParticleSystem;
  public ParticleSystem theSMOKELITTLEParticleSystem;
  public ParticleSystem theCrunchParticleSystem;
  public ParticleSystem theBUBBLECrunchParticleSystem;
  public ParticleSystem theSTARParticleSystem;

  /// <summary>
  /// Captured from the scene placement in Start. ResetBall moves the ball back here, which also
  /// returns it to its starting lane.
  /// </summary>
  public Vector3 startPosition;

  /// <summary>
  /// Distance per second along x. Update multiplies it by Time.deltaTime. At zero a started slide
  /// never reaches its target, and isDeslocating stays true.
  /// </summary>
  public float lateralDeslocationSpeed;

  /// <summary>
  /// Pending one-lane request: -1 for left, 1 for right, 0 for none. Update acts only on -1 and 1,
  /// so any other value is neither used nor cleared.
  /// </summary>
  public int deslocationQueue;

  /// <summary>
  /// True from the frame a queued request is accepted until the slide snaps onto newPosition. While
  /// true, new requests are refused.
  /// </summary>
  public bool isDeslocating;
  /// <summary>
  /// Direction of the slide in progress, copied from the queue. It is 0 when idle.
  /// </summary>
  public int deslocation;
  /// <summary>
  /// Target x of the current slide: the x at the moment of acceptance plus one lane.
  /// </summary>
  public float newPosition;

  Touch jumpTouch;
  float timeJumpTouch;
  float distancyJumpTouch;

  RaycastHit obstacleHit;
  RaycastHit groundHit;
  Ray groundRay;
  Ray obstacleRay;

  // Reference to the Sphere Controller Class
  public MeshSphereController theMeshSphereController;
  /// <summary>
  /// Supplies hasHit and goHit, the obstacle Update examines. goHit is read only after hasHit is
  /// true.
  /// </summary>
  public MeshSphereTRIGGERController theMeshSphereTRIGGERController;

  // Use this for initialization
  void Start() {
    // Caching the transform must come first, because everything below, and ResetBall, reads
    // position through it.
    myTransform = transform;
    startPosition = myTransform.position;
    // Only a starting value. VerifyGround builds a new ray from the current position on every
    // call.
    groundRay = new Ray(myTransform.position, Vector3.down);
    deslocationQueue = 0;
    // If no active object has exactly this name, Find returns null and this line throws before
    // ResetBall runs.
    theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();

    // Runs after startPosition is captured, so the reset puts the ball where the scene placed it
    // and starts in the Iron element.
    ResetBall();
  }
  void Update() {
    // Both the obstacle checks and the lateral slide run only while Playing. A slide in progress
    // when the state changes freezes mid-way until ResetBall clears it.
    if (theGameManagerController.TheGameState == GameState.Playing)
    {
      // While the sphere is temporarily invulnerable or in ghost mode, no obstacle is examined,
      // but the lateral movement below still runs.
      if (!theMeshSphereController.is_TemporaryInvulnerable && !theMeshSphereController.is_GHOST)
      {
        // Iron, Fire, Bounce, Bubble and Tennis have cases. In any other element, including
        // RocketBoost, no obstacle ends the run here.
        switch (elementalKind)
        {
          case (ElementalKind.Iron):

            // Most names below are tested with Contains, so scene copies such as "Anvil (1)" still
            // match. The first matching test wins, and a name that matches none is ignored.
            if (theMeshSphereTRIGGERController.hasHit)
            {
              // Iron breaks brick walls. The hit object must carry a WallBarrierController, or
              // GetComponent returns null and the call throws. The run continues.
              if (theMeshSphereTRIGGERController.goHit.name.Contains("Wall_brick"))
              {
                theMeshSphereTRIGGERController.goHit.gameObject.GetComponent<WallBarrierController>().Activate();

                theSMOKEParticleSystem.Play();
                theSMOKELITTLEParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Wall_ICE") || theMeshSphereTRIGGERController.goHit.name.Contains("Wall_ICEBERG"))
              {
                // Iron cannot pass ice. The wall is cracked and the run ends. A name containing
                // Wall_ICEBERG also contains Wall_ICE, so iceberg walls land in this branch too.
                theMeshSphereTRIGGERController.goHit.gameObject.transform.GetComponent<WallICEController>().crackIce();
                // Further frames repeat this branch only while TheGameState is still Playing and
                // hasHit stays set.
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Equals("Wall_BOXE"))
              {
                // Box walls are matched with Equals, so only the exact name counts. A copy named
                // "Wall_BOXE (1)" matches none of these tests and is ignored.
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();
                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Anvil"))
              {
                // From here down, each listed obstacle ends the Iron run with the same crunch. A
                // new obstacle type needs its own branch in every element case, or it will be
                // passed through.
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();
                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Hydrant"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();
                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Horseshoe"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();
                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Iron_DOOR"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();
                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("GOAT"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();
                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Pipe"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();
                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("IRON_MASK"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();
                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }
              else if (theMeshSphereTRIGGERController.goHit.name.Contains("ROCK_HEAD"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();
                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();

              }
              else if (theMeshSphereTRIGGERController.goHit.name.Contains("SAMURAY_MASK"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();
                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();

              }
              else if (theMeshSphereTRIGGERController.goHit.name.Contains("SKULL_CAVE"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();
                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();

              }

            }

            // Ends the Iron case without reaching the lateral movement code, which lies outside
            // the switch and runs for every element.
            break;

          case (ElementalKind.Fire):
            if (theMeshSphereTRIGGERController.hasHit)
            {
              // For Fire the roles of brick and ice swap compared with Iron: brick is fatal and
              // ice is melted.
              if (theMeshSphereTRIGGERController.goHit.name.Contains("Wall_brick"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Wall_ICE") || theMeshSphereTRIGGERController.goHit.name.Contains("Wall_ICEBERG"))
              {
                // The ice wall's Activate is called and only the ice smoke plays. The run
                // continues, and the object must carry a WallICEController or this throws.
                theMeshSphereTRIGGERController.goHit.gameObject.transform.GetComponent<WallICEController>().Activate();

                theSMOKEICEParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Equals("Wall_BOXE"))
              {
                // All the remaining obstacles end a Fire run with the same crunch as Iron.
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Anvil"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Hydrant"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Horseshoe"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Iron_DOOR"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("GOAT"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Pipe"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("IRON_MASK"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }
              else if (theMeshSphereTRIGGERController.goHit.name.Contains("ROCK_HEAD"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }
              else if (theMeshSphereTRIGGERController.goHit.name.Contains("SAMURAY_MASK"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }
              else if (theMeshSphereTRIGGERController.goHit.name.Contains("SKULL_CAVE"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

            }
            break;

          case (ElementalKind.Bounce):
            // Bounce survives none of the listed obstacles, brick and ice included. Its advantage
            // lies in VerifyGround, where a gap is fatal only when the sphere is low.
            if (theMeshSphereTRIGGERController.hasHit)
            {
              if (theMeshSphereTRIGGERController.goHit.name.Contains("Wall_brick"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Wall_ICE") || theMeshSphereTRIGGERController.goHit.name.Contains("Wall_ICEBERG"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Equals("Wall_BOXE"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Anvil"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Hydrant"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Horseshoe"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Iron_DOOR"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("GOAT"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Pipe"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("IRON_MASK"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }
              else if (theMeshSphereTRIGGERController.goHit.name.Contains("ROCK_HEAD"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }
              else if (theMeshSphereTRIGGERController.goHit.name.Contains("SAMURAY_MASK"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }
              else if (theMeshSphereTRIGGERController.goHit.name.Contains("SKULL_CAVE"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }
            }
            break;

          case (ElementalKind.Bubble):
            // Reads the mesh sphere's height, not this object's. A bubble sunk below 0.01 ends the
            // run every Playing frame, whether or not anything was hit.
            if (theMeshSphereController.myTransform.position.y < 0.01f)
            {
              // This block and the hit block below are not chained with else, so both can run in
              // the same frame and call SetGameOver and both animations.
              theGameManagerController.SetGameOver();
              theMeshSphereController.AnimateFallToTheGround();
            }

            if (theMeshSphereTRIGGERController.hasHit)
            {
              if (theMeshSphereTRIGGERController.goHit.name.Contains("Wall_brick"))
              {
                // Any hit bursts the bubble. On top of the crunch, every Bubble branch plays the
                // bubble particles and sound.
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
                // Plays in addition to the crunch and star effects, so three particle systems
                // start together.
                theBUBBLECrunchParticleSystem.Play();
                theSOUNDMANAGER.Play_BUBBLECrunch_AudioSource();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Wall_ICE") || theMeshSphereTRIGGERController.goHit.name.Contains("Wall_ICEBERG"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
                theBUBBLECrunchParticleSystem.Play();
                theSOUNDMANAGER.Play_BUBBLECrunch_AudioSource();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Equals("Wall_BOXE"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
                theBUBBLECrunchParticleSystem.Play();
                theSOUNDMANAGER.Play_BUBBLECrunch_AudioSource();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Anvil"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
                theBUBBLECrunchParticleSystem.Play();
                theSOUNDMANAGER.Play_BUBBLECrunch_AudioSource();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Hydrant"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
                theBUBBLECrunchParticleSystem.Play();
                theSOUNDMANAGER.Play_BUBBLECrunch_AudioSource();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Horseshoe"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
                theBUBBLECrunchParticleSystem.Play();
                theSOUNDMANAGER.Play_BUBBLECrunch_AudioSource();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Iron_DOOR"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
                theBUBBLECrunchParticleSystem.Play();
                theSOUNDMANAGER.Play_BUBBLECrunch_AudioSource();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("GOAT"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
                theBUBBLECrunchParticleSystem.Play();
                theSOUNDMANAGER.Play_BUBBLECrunch_AudioSource();

              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Pipe"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
                theBUBBLECrunchParticleSystem.Play();
                theSOUNDMANAGER.Play_BUBBLECrunch_AudioSource();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("IRON_MASK"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
                theBUBBLECrunchParticleSystem.Play();
                theSOUNDMANAGER.Play_BUBBLECrunch_AudioSource();
              }
              else if (theMeshSphereTRIGGERController.goHit.name.Contains("ROCK_HEAD"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
                theBUBBLECrunchParticleSystem.Play();
                theSOUNDMANAGER.Play_BUBBLECrunch_AudioSource();
              }
              else if (theMeshSphereTRIGGERController.goHit.name.Contains("SAMURAY_MASK"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
                theBUBBLECrunchParticleSystem.Play();
                theSOUNDMANAGER.Play_BUBBLECrunch_AudioSource();
              }
              else if (theMeshSphereTRIGGERController.goHit.name.Contains("SKULL_CAVE"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
                theBUBBLECrunchParticleSystem.Play();
                theSOUNDMANAGER.Play_BUBBLECrunch_AudioSource();
              }

            }

            break;

          case (ElementalKind.Tennis):
            // Tennis has no Wall_BOXE test, so for Tennis a box wall matches nothing here and the
            // run goes on.
            if (theMeshSphereTRIGGERController.hasHit)
            {
              if (theMeshSphereTRIGGERController.goHit.name.Contains("Wall_brick"))
              {
                // Every other listed obstacle ends a Tennis run with the ordinary crunch.
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Wall_ICE") || theMeshSphereTRIGGERController.goHit.name.Contains("Wall_ICEBERG"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Anvil"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Hydrant"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theCrunchParticleSystem.Play();
                theSTARParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Horseshoe"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Iron_DOOR"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("GOAT"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();

              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("Pipe"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }

              else if (theMeshSphereTRIGGERController.goHit.name.Contains("IRON_MASK"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }
              else if (theMeshSphereTRIGGERController.goHit.name.Contains("ROCK_HEAD"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }
              else if (theMeshSphereTRIGGERController.goHit.name.Contains("SAMURAY_MASK"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }
              else if (theMeshSphereTRIGGERController.goHit.name.Contains("SKULL_CAVE"))
              {
                theGameManagerController.SetGameOver();
                theMeshSphereController.AnimateCrunch();

                theSTARParticleSystem.Play();
                theCrunchParticleSystem.Play();
              }
            }
            break;
        }
      }



      // A queued request is taken up only between slides. Lanes sit at x = -1, 0 and 1, and one
      // request moves exactly one lane.
      if (!isDeslocating)
      {
        if (deslocationQueue == 1)
        {
          // Exact float comparison works because each slide ends by snapping x to newPosition. It
          // holds only if startPosition.x is a whole number. From x = 0.5 this test never matches
          // and slides continue past 1.5.
          if (myTransform.position.x == 1)
          {
            deslocationQueue = 0;
          }
          else
          {
            // The direction is copied before the queue is cleared, because the slide code below
            // reads deslocation and not the queue.
            deslocation = deslocationQueue;
            newPosition = myTransform.position.x + deslocation;
            deslocationQueue = 0;
            isDeslocating = true;
            // The sound plays once, when the slide is accepted, not on every frame of the slide.
            theSOUNDMANAGER.Play_Lateral_Move_AudioSource();
          }
        }
        // The first branch has already set the queue to 0, so at most one request is accepted per
        // frame.
        if (deslocationQueue == -1)
        {
          if (myTransform.position.x == -1)
          {
            deslocationQueue = 0;
          }
          else
          {
            deslocation = deslocationQueue;
            newPosition = myTransform.position.x + deslocation;
            deslocationQueue = 0;
            isDeslocating = true;
            theSOUNDMANAGER.Play_Lateral_Move_AudioSource();
          }
        }
      }

      // Each frame moves x by speed times deltaTime. When the next step would reach or pass the
      // target, x snaps exactly to it. Example: speed 10 at deltaTime 0.02 gives 0.2 per frame, so
      // going from 0 to -1 takes about five frames.
      if (isDeslocating && deslocation == -1)
      {
        if (myTransform.position.x - lateralDeslocationSpeed * Time.deltaTime > newPosition)
        {
          myTransform.position = new Vector3(myTransform.position.x - lateralDeslocationSpeed * Time.deltaTime, myTransform.position.y, myTransform.position.z);
        }
        else
        {
          // Snapping instead of stepping keeps x exactly on a lane value, which the edge tests
          // above rely on.
          myTransform.position = new Vector3(newPosition, myTransform.position.y, myTransform.position.z);
          isDeslocating = false;
          deslocation = 0;
        }
      }
      else if (isDeslocating && deslocation == 1)
      {
        // Mirror of the leftward case: a step that would not stay below the target snaps to it and
        // ends the slide.
        if (myTransform.position.x + lateralDeslocationSpeed * Time.deltaTime < newPosition)
        {
          myTransform.position = new Vector3(myTransform.position.x + lateralDeslocationSpeed * Time.deltaTime, myTransform.position.y, myTransform.position.z);
        }
        else
        {
          myTransform.position = new Vector3(newPosition, myTransform.position.y, myTransform.position.z);
          isDeslocating = false;
          deslocation = 0;
        }
      }
    }
  }

  /// <summary>
  /// Accepts -1 or 1 from input. Requests made during a slide are dropped, not buffered. Two calls
  /// before the next Update keep only the last: -1 then 1 leaves 1. A request made while not
  /// Playing waits in the queue until play resumes.
  /// </summary>
  public void ChangeLateralDeslocation(int _arg) {
    if (isDeslocating) {
      return;
    }
    deslocationQueue = _arg;
  }

  /// <summary>
  /// Casts a ray up to 3 units down and ends the run when it finds LIMBO or fan_base, with the
  /// rules differing by element. The timing comes entirely from the caller. RocketBoost has no
  /// case, so nothing happens for it.
  /// </summary>
  public void VerifyGround() {
    switch (elementalKind) {
      case (ElementalKind.Iron):
        groundRay = new Ray(myTransform.position, Vector3.down);
        // A miss within 3 units does nothing for Iron. Only a detected LIMBO or fan_base collider
        // is fatal.
        if (Physics.Raycast(groundRay, out groundHit, 3.0f)) {
          if (groundHit.collider.name.Equals("LIMBO") || groundHit.collider.name.Equals("fan_base")) {
            theGameManagerController.SetGameOver();
            theMeshSphereController.AnimateFallDown();
          }
        }
        break;

      case (ElementalKind.Fire):
        groundRay = new Ray(myTransform.position, Vector3.down);
        // Fire uses exactly the same ground rule as Iron.
        if (Physics.Raycast(groundRay, out groundHit, 3.0f)) {
          if (groundHit.collider.name.Equals("LIMBO") || groundHit.collider.name.Equals("fan_base")) {
            theGameManagerController.SetGameOver();
            theMeshSphereController.AnimateFallDown();
          }
        }
        break;

      case (ElementalKind.Bounce):
        groundRay = new Ray(myTransform.position, Vector3.down);
        if (Physics.Raycast(groundRay, out groundHit, 3.0f)) {
          if (groundHit.collider.name.Equals("fan_base") || groundHit.collider.name.Equals("LIMBO")) {
            // Over a gap, Bounce falls only once the mesh sphere is below 0.15. A ball in the air
            // above LIMBO or fan_base survives the check.
            if (theMeshSphereController.myTransform.position.y < 0.15f) {
              theGameManagerController.SetGameOver();
              theMeshSphereController.AnimateFallDown();
            }
          }
        }
        break;

      case (ElementalKind.Bubble):
        groundRay = new Ray(myTransform.position, Vector3.down);
        if (Physics.Raycast(groundRay, out groundHit, 3.0f)) {
          // A fan below makes the bubble float. Any other surface hit puts the sphere back in its
          // default state. A miss leaves the state as it was.
          if (groundHit.collider.name.Equals("fan_base")) {
            theMeshSphereController.ActivateBUBBLEFloating();
          }
          else {
            theMeshSphereController.theSphereState = SphereState.Default;
          }
        }

        // This height test runs even when the ray above missed. A missed cast leaves groundHit with
        // no collider, which is read as nothing below, like LIMBO.
        if (theMeshSphereController.myTransform.position.y < 0.01f)
        {
          // Sinking over LIMBO or nothing plays the fall-off animation, while sinking anywhere else
          // plays the fall-to-ground animation. Both end the run with the bubble burst.
          if (groundHit.collider == null || groundHit.collider.name.Equals("LIMBO"))
          {

            // Both the burst particles and the sound play before game over, in either branch.
            theBUBBLECrunchParticleSystem.Play();
            theSOUNDMANAGER.Play_BUBBLECrunch_AudioSource();

            theGameManagerController.SetGameOver();
            theMeshSphereController.AnimateFallDown();
          }
          else
          {
            theBUBBLECrunchParticleSystem.Play();
            theSOUNDMANAGER.Play_BUBBLECrunch_AudioSource();

            theGameManagerController.SetGameOver();
            theMeshSphereController.AnimateFallToTheGround();
          }

        }
        break;

      case (ElementalKind.Tennis):
        // The cast starts 0.25 below the ball's centre, the same offset the gizmo draws.
        groundRay = new Ray(myTransform.position - new Vector3(0.0f, 0.25f, 0.0f), Vector3.down);
        if (Physics.Raycast(groundRay, out groundHit, 3.0f)) {
          if (groundHit.collider.name.Equals("LIMBO") || groundHit.collider.name.Equals("fan_base")) {
            // Logs every call that finds a fatal surface, including repeated calls while it stays
            // there.
            Debug.Log("BALL CONTROLLER - FALLING DOWN " + groundHit.collider.name);
            theGameManagerController.SetGameOver();
            theMeshSphereController.AnimateFallDown();
          }
        }
        break;
    }
  }
  #region 
  // Reset
  public void ResetBall() {
    transform.position = new Vector3(0.0f, transform.position.y, transform.position.z);
    // Overwrites the line above, so the final position is exactly the captured start.
    transform.position = startPosition;

    // Sets Iron directly, without ChangeElemental and without the change sound. The mesh sphere is
    // restored through ResetSphere instead.
    elementalKind = ElementalKind.Iron;

    theMeshSphereController.ResetSphere();

    // Clears any pending or half-finished slide, so a move interrupted by game over does not carry
    // on after the reset.
    deslocationQueue = 0;
    isDeslocating = false;
    deslocation = 0;
  }

  // Change to Iron or Default
  public void ChangeToIron( bool silently) {
    // No visual change and no sound when already Iron.
    if ( elementalKind == ElementalKind.Iron ) {
      return;
    }
    // Receives the new and the previous kind, so it must run before elementalKind is overwritten.
    theMeshSphereController.ChangeElemental(ElementalKind.Iron, elementalKind);

    elementalKind = ElementalKind.Iron;

    // silently only suppresses the sound. The visual change and the element switch still happen.
    if ( !silently ) {
      theSOUNDMANAGER.Play_ChangeElement_AudioSource();
    }
  }

  // Set Fire Element to this object
  public void ChangeToFire() {
    // Same order as ChangeToIron: exit if already Fire, update the sphere with the old kind, then
    // store the new kind. The sound always plays.
    if ( elementalKind == ElementalKind.Fire ) {
      return;
    }
    theMeshSphereController.ChangeElemental(ElementalKind.Fire, elementalKind);

    elementalKind = ElementalKind.Fire;
    theSOUNDMANAGER.Play_ChangeElement_AudioSource();
  }

  // Set Bubble Element to this Object
  public void ChangeToBubble() {
    // Switching to Bubble makes the height and fan rules in Update and VerifyGround apply from the
    // next call.
    if ( elementalKind == ElementalKind.Bubble) {
      return;
    }
    theMeshSphereController.ChangeElemental( ElementalKind.Bubble, elementalKind);

    elementalKind = ElementalKind.Bubble;
    theSOUNDMANAGER.Play_ChangeElement_AudioSource();
  }

  // Set Bounce Element to this object
  public void ChangeToBounce() {
    // Same pattern. Repeated calls while already Bounce do nothing.
    if ( elementalKind == ElementalKind.Bounce ) {
      return;
    }
    theMeshSphereController.ChangeElemental( ElementalKind.Bounce, elementalKind );

    elementalKind = ElementalKind.Bounce;
    theSOUNDMANAGER.Play_ChangeElement_AudioSource();
  }

  // Set Tennis Element to this object
  public void ChangeToTennis() {
    // Same pattern. Switching to Tennis also moves VerifyGround's ray start 0.25 lower.
    if ( elementalKind == ElementalKind.Tennis ) {
      return;
    }
    theMeshSphereController.ChangeElemental ( ElementalKind.Tennis, elementalKind );

    elementalKind = ElementalKind.Tennis;
    theSOUNDMANAGER.Play_ChangeElement_AudioSource();
  }

  public void ChangeToBoostRocket() {
    // Has no early return. Calling it while already boosting passes RocketBoost as both the new
    // and the old kind and replays the rocket sound.
    theMeshSphereController.ChangeElemental ( ElementalKind.RocketBoost, elementalKind );
    elementalKind = ElementalKind.RocketBoost;
    theSOUNDMANAGER.Play_RocketStart_AudioSource();
  }
  #endregion

  // GIZMOS
  void OnDrawGizmos() {
    // Editor-only drawing of the Tennis ground ray: same start offset and the same 3-unit length
    // as the cast.
    Gizmos.color = Color.red;
    Gizmos.DrawRay ( transform.position - new Vector3 ( 0.0f, 0.25f, 0.0f ), Vector3.down * 3 );
  }
}
