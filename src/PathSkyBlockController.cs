/*
 * Drives a sky block that is built entirely in Awake and is not pooled. Awake finds the game
 * manager and the sphere by name, then attaches two clouds and one randomly chosen sky crystal
 * container. Update then scrolls the block toward negative z every frame until it passes z -30,
 * where it cleans up its crystals and destroys itself.
 */
using UnityEngine;

public class PathSkyBlockController : MonoBehaviour 
{
	public GameManagerController theGameManagerController;
	public MeshSphereController theMeshSphereController;
	public Object theSKYCrystalPrefabContainer;
	public CrystalsController theCrystalsController;
	public Object theCloudPrefab;
	private Transform myTransform;
	public Transform endPoint;
	
	void Awake()
	{
		myTransform = transform;

		theGameManagerController = GameObject.Find("GAMEMANAGER").GetComponent<GameManagerController>();
		theMeshSphereController = GameObject.Find("Sphere").GetComponent<MeshSphereController>();
		
		// The int overload excludes the upper bound, so the roll is 1 to 6 and one of six
		// SKY_Crystal_Container resources is loaded.
		int rndNumberSKYCrystalController = Random.Range(1, 7);
		theSKYCrystalPrefabContainer = Resources.Load("SKY_Crystal_Container_" + rndNumberSKYCrystalController);
		theCloudPrefab = Resources.Load("Cloud_01");
		
		GameObject goCloud = (GameObject)Instantiate(theCloudPrefab, Vector3.zero, Quaternion.identity);
		goCloud.transform.parent = myTransform;
		goCloud.transform.localPosition = new Vector3(-6.0f, 0.0f, 0.0f);
		goCloud.GetComponent<CloudController>().theCameraTransform = theGameManagerController.MainCamera.transform;

		GameObject goCloud2 = (GameObject)Instantiate(theCloudPrefab, Vector3.zero, Quaternion.identity);
		goCloud2.transform.parent = myTransform;
		goCloud2.transform.localPosition = new Vector3(6.0f, 0.0f, 15.0f);
		goCloud2.GetComponent<CloudController>().theCameraTransform = theGameManagerController.MainCamera.transform;
		
		GameObject goSKYCrystalContainer = (GameObject)Instantiate(theSKYCrystalPrefabContainer, Vector3.zero, Quaternion.identity);
		goSKYCrystalContainer.transform.parent = myTransform;
		goSKYCrystalContainer.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		
		goSKYCrystalContainer.transform.parent = myTransform;
		goSKYCrystalContainer.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		
		theCrystalsController = goSKYCrystalContainer.GetComponent<CrystalsController>();
		theCrystalsController.Configure(theGameManagerController.resourceManager);
	}
	
	void Update()
	{
		// The block moves by speed times the game manager's gameDeltaTime rather than
		// Time.deltaTime; for example, a speed of 10 with a gameDeltaTime of 0.02 moves it 0.2
		// units back per frame.
		myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, 
			myTransform.position.z - theGameManagerController.speed * theGameManagerController.gameDeltaTime);
		
		if(myTransform.position.z < -30.0f)
		{
			// Crystal cleanup runs before Destroy, in the same order PathBlockController.CleanUp
			// uses for its crystal container.
			theCrystalsController.CleanUp();
			Destroy(this.gameObject);
		}
	}
}
