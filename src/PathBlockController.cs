/*
 * Runs one pooled path block. Initialize is called once to cache the transform and attach two
 * clouds, Spawn takes the block out of the cache, and UnSpawn puts it back inactive. Between those
 * calls, the Reset coroutine rolls dice to fill the block with a little-crystal container and at
 * most one power-up, while CleanUp destroys whatever containers the block holds. The shared flag
 * b_hasSuperPowerInTheGame on the game manager, or any power active on the sphere, stops further
 * power-ups from being rolled. Spawn needs Initialize first because it uses myTransform.
 */
using UnityEngine;
using System.Collections;

public class PathBlockController : MonoBehaviour 
{
	public GameManagerController theGameManagerController;
	public MeshSphereController theMeshSphereController;
	public Object theCloudPrefab;
	private Transform myTransform;
	/// <summary>
	/// Follows the active state: set true by Spawn and false by UnSpawn.
	/// </summary>
	public bool Alive;
	
	public Transform endPoint;
	
	// container
	private GameObject Little_CRYSTAL_Container;
	private GameObject Mega_CRYSTAL_Container;
	private GameObject Magnet_Container;
	private GameObject BoostRocket_Container;
	private GameObject GHOST_Container;
	private GameObject StarSignal_Container;
	
	/// <summary>
	/// Only UnSpawn changes this here, and only inside the editor, where it resets it to false.
	/// </summary>
	public bool imTheNext;
	
	public void Initialize(GameManagerController gameManagerController)
	{
		myTransform = transform;
		
		theGameManagerController = gameManagerController;
		theCloudPrefab = Resources.Load("Cloud_01");
		
		// Both clouds are parented to the block at local x -6 and +6, the second also 15 units
		// further along z, so they move and pool with it; each gets the main camera transform.
		GameObject goCloud = (GameObject)Instantiate(theCloudPrefab, Vector3.zero, Quaternion.identity);
		goCloud.transform.parent = myTransform;
		goCloud.transform.localPosition = new Vector3(-6.0f, 0.0f, 0.0f);
		goCloud.GetComponent<CloudController>().theCameraTransform = theGameManagerController.MainCamera.transform;
		
		GameObject goCloud2 = (GameObject)Instantiate(theCloudPrefab, Vector3.zero, Quaternion.identity);
		goCloud2.transform.parent = myTransform;
		goCloud2.transform.localPosition = new Vector3(6.0f, 0.0f, 15.0f);
		goCloud2.GetComponent<CloudController>().theCameraTransform = theGameManagerController.MainCamera.transform;
	}
	
	public void Spawn(Vector3 pos, Transform transf, 
		GameManagerController gameManagerController, MeshSphereController meshSphereController)
	{
		// The object is activated first because Unity cannot start a coroutine on an inactive
		// GameObject, which the StartCoroutine call below needs.
		this.gameObject.SetActive(true);
		Alive = true;
		
		myTransform.parent = transf;
		myTransform.position = pos;
		theGameManagerController = gameManagerController;
		theMeshSphereController = meshSphereController;
		
		// The starting block keeps what it already holds; every other block rebuilds its crystals
		// and power-up.
		if(!this.gameObject.name.Equals("path_start(Clone)"))
		{
			StartCoroutine(Reset());
		}
	}
	
	public void UnSpawn()
	{
		// Removes the crystal and power-up containers before the block goes back to the cache, so a
		// reused block starts empty.
		CleanUp();
		
		// The block is parked under the cache transform at z -100, away from the playing area.
		myTransform.parent = theGameManagerController.resourceManager.pathblock_cacheTransform;
		myTransform.position = new Vector3(0.0f, 0.0f, -100.0f);
		
		this.gameObject.SetActive(false);
		Alive = false;
		
		// for brokenpanel
		WallBarrierController[] theWallBarrierControllerArray = this.gameObject.GetComponentsInChildren<WallBarrierController>(true);
		foreach(WallBarrierController theWallBarrierController in theWallBarrierControllerArray)
		{
			theWallBarrierController.Reset();
		}
		
		// for ice
		WallICEController[] theWallICEControllerArray = this.gameObject.GetComponentsInChildren<WallICEController>(true);
		foreach(WallICEController theWallICEController in theWallICEControllerArray)
		{
			theWallICEController.Reset();
		}
		
		if(Application.isEditor)
		{
			imTheNext = false;
		}
	}
	
	IEnumerator Reset()
	{
		CleanUp();
		int createLittleCrystal = -1;
		int createSuperpower = -1;
		bool b_createMegaCrystal = false;
		bool b_createMagnet = false;
		bool b_createBoostRocket = false;
		bool b_createGHOSTPower = false;
		bool b_createStarSignal = false;
		// No power-up is rolled while one is already placed in the game or while the sphere has a
		// magnet, rocket boost, ghost or double crystal active; createSuperpower then stays -1 and
		// every flag stays false.
		if(theGameManagerController.b_hasSuperPowerInTheGame || theMeshSphereController.is_Magnet 
			|| theMeshSphereController.elementalKind == ElementalKind.RocketBoost
			|| theMeshSphereController.is_GHOST
			|| theMeshSphereController.is_DoubleCrystal)
		{
			createSuperpower = -1;
		}
		else
		{
			// With ints, Random.Range returns 0 to 99. A roll of 99 gives a mega crystal, 97-98 a
			// magnet, 95-96 a rocket, 93-94 a ghost, 91-92 a star signal, and 0 to 90 nothing. For
			// example, 95 fails the checks for >98 and >96 and lands on the rocket.
			createSuperpower = Random.Range(0, 100);
			if(createSuperpower > 98)
			{
				b_createMegaCrystal = true;
			}
			else if(createSuperpower > 96)
			{
				b_createMagnet = true;
			}
			else if(createSuperpower > 94)
			{
				b_createBoostRocket = true;
			}
			else if(createSuperpower > 92)
			{
				b_createGHOSTPower = true;
			}
			else if(createSuperpower > 90)
			{
				b_createStarSignal = true;
			}
		}
		// This second roll picks the crystal layout and also decides whether the power-up roll is
		// used at all.
		createLittleCrystal = UnityEngine.Random.Range(0, 100);
		
		// for CRYSTALS
		if(createLittleCrystal > 50)
		{
			Little_CRYSTAL_Container = (GameObject)Instantiate(theGameManagerController.resourceManager.theCrystalPrefabContainer_UP, Vector3.zero, Quaternion.identity);
			
			b_createMegaCrystal = false;
			b_createMagnet = false;
		}
		else 
		{
			Little_CRYSTAL_Container = (GameObject)Instantiate(theGameManagerController.resourceManager.theCrystalPrefabContainer, Vector3.zero, Quaternion.identity);
		}
		
		// The container waits 0.1 s at world origin, unparented, before it is attached to the
		// block below.
		yield return new WaitForSeconds(0.1f);
		// Below 30 the crystals sit at local x -1 and the rolled power-up is placed. The editor
		// force flags can also lead into this branch and pick a specific power-up without any
		// roll. Rolls below 30 never take the UP container, so mega crystal and magnet stay
		// possible here.
		if(createLittleCrystal < 30 || theGameManagerController.GetforcePowerUPfromEditor())
		{
			Little_CRYSTAL_Container.transform.parent = myTransform;
			Little_CRYSTAL_Container.transform.localPosition = new Vector3(-1.0f, 0.0f, 0.0f);
			
			// only one powerup in the game
			if(b_createMegaCrystal || theGameManagerController.GetforceCreateMegaCrystalPowerUPfromEditor())
			{
				Mega_CRYSTAL_Container = (GameObject)Instantiate(theGameManagerController.resourceManager.theMegaCrystalPrefabContainer_UP, Vector3.zero, Quaternion.identity);
				
				Mega_CRYSTAL_Container.transform.parent = myTransform;
				// Every power-up goes at local (0, 3, 14) on the block and sets
				// b_hasSuperPowerInTheGame, which blocks rolls in later Reset calls.
				Mega_CRYSTAL_Container.transform.localPosition = new Vector3(0.0f, 3.0f, 14.0f);
				theGameManagerController.b_hasSuperPowerInTheGame = true;
			}
			else if(b_createMagnet || theGameManagerController.GetforceCreateMagetPowerUPfromEditor()) 
			{
				Magnet_Container = (GameObject)Instantiate(theGameManagerController.resourceManager.theMagnetPrefabContainer_UP, Vector3.zero, Quaternion.identity);
				Magnet_Container.transform.parent = myTransform;
				Magnet_Container.transform.localPosition = new Vector3(0.0f, 3.0f, 14.0f);
				theGameManagerController.b_hasSuperPowerInTheGame = true;
			}
			else if(b_createBoostRocket || theGameManagerController.GetforceCreateRocketPowerUPfromEditor())
			{
				BoostRocket_Container = (GameObject)Instantiate(theGameManagerController.resourceManager.theBoostRocketPrefabContainer_UP, Vector3.zero, Quaternion.identity);
				BoostRocket_Container.transform.parent = myTransform;
				BoostRocket_Container.transform.localPosition = new Vector3(0.0f, 3.0f, 14.0f);
				theGameManagerController.b_hasSuperPowerInTheGame = true;
			}
			else if(b_createGHOSTPower || theGameManagerController.GetforceCreateGhostPowerUPfromEditor())
			{
				GHOST_Container = (GameObject)Instantiate(theGameManagerController.resourceManager.theGHOSTPrefabContainer_UP, Vector3.zero, Quaternion.identity);
				GHOST_Container.transform.parent = myTransform;
				GHOST_Container.transform.localPosition = new Vector3(0.0f, 3.0f, 14.0f);
				theGameManagerController.b_hasSuperPowerInTheGame = true;
			}
			else if(b_createStarSignal || theGameManagerController.GetforceCreateDoubleCrystalPowerUPfromEditor())
			{
				StarSignal_Container = (GameObject)Instantiate(theGameManagerController.resourceManager.theStarSignalPrefabContainer_UP, Vector3.zero, Quaternion.identity);
				StarSignal_Container.transform.parent = myTransform;
				StarSignal_Container.transform.localPosition = new Vector3(0.0f, 3.0f, 14.0f);
				theGameManagerController.b_hasSuperPowerInTheGame = true;
			}
		}
		else if(createLittleCrystal > 70) 
		{
			// Rolls of 71 to 99 put the crystals at local x +1. Mega crystal and magnet were
			// already cleared above 50, so only a rocket, ghost or star signal can appear, and the
			// editor forces are not checked. For example, a crystal roll of 80 with a power roll
			// of 97 places nothing.
			Little_CRYSTAL_Container.transform.parent = myTransform;
			Little_CRYSTAL_Container.transform.localPosition = new Vector3(1.0f, 0.0f, 0.0f);

			if(b_createMegaCrystal)
			{
				Mega_CRYSTAL_Container = (GameObject)Instantiate(theGameManagerController.resourceManager.theMegaCrystalPrefabContainer_UP, Vector3.zero, Quaternion.identity);
				
				Mega_CRYSTAL_Container.transform.parent = myTransform;
				Mega_CRYSTAL_Container.transform.localPosition = new Vector3(0.0f, 3.0f, 14.0f);
				theGameManagerController.b_hasSuperPowerInTheGame = true;
			}
			else if(b_createMagnet) 
			{
				Magnet_Container = (GameObject)Instantiate(theGameManagerController.resourceManager.theMagnetPrefabContainer_UP, Vector3.zero, Quaternion.identity);
				Magnet_Container.transform.parent = myTransform;
				Magnet_Container.transform.localPosition = new Vector3(0.0f, 3.0f, 14.0f);
				theGameManagerController.b_hasSuperPowerInTheGame = true;
			}
			else if(b_createBoostRocket)
			{
				BoostRocket_Container = (GameObject)Instantiate(theGameManagerController.resourceManager.theBoostRocketPrefabContainer_UP, Vector3.zero, Quaternion.identity);
				BoostRocket_Container.transform.parent = myTransform;
				BoostRocket_Container.transform.localPosition = new Vector3(0.0f, 3.0f, 14.0f);
				theGameManagerController.b_hasSuperPowerInTheGame = true;
			}
			else if(b_createGHOSTPower)
			{
				GHOST_Container = (GameObject)Instantiate(theGameManagerController.resourceManager.theGHOSTPrefabContainer_UP, Vector3.zero, Quaternion.identity);
				GHOST_Container.transform.parent = myTransform;
				GHOST_Container.transform.localPosition = new Vector3(0.0f, 3.0f, 14.0f);
				theGameManagerController.b_hasSuperPowerInTheGame = true;
			}
			else if(b_createStarSignal)
			{
				StarSignal_Container = (GameObject)Instantiate(theGameManagerController.resourceManager.theStarSignalPrefabContainer_UP, Vector3.zero, Quaternion.identity);
				StarSignal_Container.transform.parent = myTransform;
				StarSignal_Container.transform.localPosition = new Vector3(0.0f, 3.0f, 14.0f);
				theGameManagerController.b_hasSuperPowerInTheGame = true;
			}
		}
		else 
		{
			// Rolls of 30 to 70 centre the crystals and never place a power-up, even when one was
			// rolled.
			Little_CRYSTAL_Container.transform.parent = myTransform;
			Little_CRYSTAL_Container.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		}
		
		// Configure runs in every branch, after the container has been parented to the block.
		Little_CRYSTAL_Container.GetComponent<CrystalsController>().Configure(theGameManagerController.resourceManager);
	}
	
	void CleanUp()
	{
		if(Little_CRYSTAL_Container)
		{
			// The crystal container gets its own CleanUp call before it is destroyed, while the
			// power-up containers are simply destroyed.
			Little_CRYSTAL_Container.GetComponent<CrystalsController>().CleanUp();
			Destroy(Little_CRYSTAL_Container);
		}
		// A power-up the ball missed goes too; its destruction clears b_hasSuperPowerInTheGame.
		foreach(GameObject powerUp_Container in new GameObject[] {Mega_CRYSTAL_Container, Magnet_Container, BoostRocket_Container, GHOST_Container, StarSignal_Container})
		{
			// Unity's implicit bool test skips fields that were never set and objects already
			// destroyed.
			if(powerUp_Container)
			{
				Destroy(powerUp_Container);
			}
		}
	}
}
