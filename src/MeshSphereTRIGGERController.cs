/*
 * Sorts what the sphere's trigger touches by the other object's name. Obstacles mark a current hit
 * that other code reads through hasHit and goHit. Crystals play particles and add to the count
 * kept by theGameManagerController. Power-up pickups switch powers on theMeshSphereController and
 * turn off GUI buttons. Awake must run before any trigger so that theCrystalParticles points at
 * the particle system sized for the screen, and OnTriggerExit undoes the hit only for the object
 * stored in goHit.
 */
using UnityEngine;

public class MeshSphereTRIGGERController : MonoBehaviour 
{	
	public GameManagerController theGameManagerController;
	public MeshSphereController theMeshSphereController;
	public ParticleSystem theCrystalParticles;
	public ParticleSystem theCrystalParticles_IPAD;
	public ParticleSystem theCrystalParticles_LIGHT;
	public ParticleSystem theMegaCrystalParticles;
	public GuiController theGuiController;
	/// <summary>
	/// True while the sphere overlaps an obstacle listed in OnTriggerEnter; goHit holds that
	/// obstacle, and OnTriggerExit clears both fields together.
	/// </summary>
	public bool hasHit;
	public GameObject goHit;

	public Transform myTransform;

	void Awake()
	{
		myTransform = transform;

		// Screens narrower than 768 pixels get the LIGHT system and all others the IPAD one,
		// replacing whatever was assigned to theCrystalParticles in the inspector.
		if(Screen.width < 768)
		{
			theCrystalParticles = theCrystalParticles_LIGHT;
		}
		else
		{
			theCrystalParticles = theCrystalParticles_IPAD;
		}
	}
	
	void Update()
	{
		// Rotate takes degrees around the local forward axis, so this turns the object by about 1
		// degree per second.
		myTransform.Rotate(Vector3.forward * Time.deltaTime);
	}
	
	void OnTriggerEnter(Collider other)
	{
		// This check is a separate if, so a name containing Wall_brick still runs through the
		// chain below, and each obstacle entered later overwrites goHit.
		if(other.gameObject.name.Contains("Wall_brick"))
		{
			hasHit = true;
			goHit = other.gameObject;
		}
		
		if(other.gameObject.name.Contains("Wall_ICE"))
		{
			hasHit = true;
			goHit = other.gameObject;
		}
		else if(other.gameObject.name == "Wall_BOXE")
		{
			hasHit = true;
			goHit = other.gameObject;
		}
		else if(other.gameObject.name.Contains("Anvil"))
		{
			hasHit = true;
			goHit = other.gameObject;
		}
		else if(other.gameObject.name.Contains("Hydrant"))
		{
			hasHit = true;
			goHit = other.gameObject;
		}
		else if(other.gameObject.name.Contains("Horseshoe"))
		{
			hasHit = true;
			goHit = other.gameObject;
		}
		else if(other.gameObject.name.Contains("Iron_DOOR"))
		{
			hasHit = true;
			goHit = other.gameObject;
		}
		else if(other.gameObject.name.Contains("GOAT"))
		{
			hasHit = true;
			goHit = other.gameObject;
		}
		else if(other.gameObject.name.Contains("Pipe"))
		{
			hasHit = true;
			goHit = other.gameObject;
		}
		else if(other.gameObject.name.Equals("IRON_MASK"))
		{
			hasHit = true;
			goHit = other.gameObject;
		}
		else if(other.gameObject.name.Equals("ROCK_HEAD"))
		{
			hasHit = true;
			goHit = other.gameObject;
		}
		else if(other.gameObject.name.Equals("SAMURAY_MASK"))
		{
			hasHit = true;
			goHit = other.gameObject;
		}
		else if(other.gameObject.name.Equals("SKULL_CAVE"))
		{
			hasHit = true;
			goHit = other.gameObject;
		}
		else if(other.gameObject.name.Contains("Little_CRYSTAL"))
		{
			// The one shared particle system is moved 0.5 units above the caught crystal and
			// replayed, so a second catch before it finishes restarts it at the new spot.
			theCrystalParticles.gameObject.transform.position = other.gameObject.transform.position + (Vector3.up * 0.5f);
			theCrystalParticles.Play();
			
			Crystal_rotator theCaughtCrystal = other.gameObject.GetComponent<Crystal_rotator>();
			// Only crystals not already marked Cached are handed back to the resource manager, so
			// the same crystal is not returned twice.
			if(!theCaughtCrystal.Cached)
			{
				theGameManagerController.resourceManager.ReturnLittleCrystalToCache(theCaughtCrystal);
			}
			
			theGameManagerController.addCrystal(1);
		}
		else if(other.gameObject.name.Contains("Mega_CRYSTAL"))
		{
			// Mega crystals spawn their own particle instance and are destroyed outright instead
			// of going back to a cache; they count 10 against 1 for a little crystal.
			Instantiate(theMegaCrystalParticles, other.gameObject.transform.position, Quaternion.identity);
			Destroy(other.gameObject);
			
			theGameManagerController.addCrystal(10);
		}
		else if(other.gameObject.name.Contains("Magnet") && theMeshSphereController.elementalKind != ElementalKind.RocketBoost)
		{
			// Power-up pickups are ignored while the ball is in RocketBoost; each one first
			// switches off the other powers, then turns its own on and disables the GUI power-up
			// buttons.
			Instantiate(theMegaCrystalParticles, other.gameObject.transform.position, Quaternion.identity);
			Destroy(other.gameObject);
			
			theMeshSphereController.ActivateGHOSTPower(false);
			theMeshSphereController.ActivateDoubleCrystal(false);
			theMeshSphereController.ActiveateTemporaryInvulnerable(false);
			
			theMeshSphereController.ActivateMagnet(true);
			theGuiController.DisablePOWERUPButtons();
		}
		else if(other.gameObject.name.Contains("BoostRocket") && theMeshSphereController.elementalKind != ElementalKind.RocketBoost)
		{
			Instantiate(theMegaCrystalParticles, other.gameObject.transform.position, Quaternion.identity);
			Destroy(other.gameObject);
			
			theMeshSphereController.ActivateMagnet(false);
			theMeshSphereController.ActivateGHOSTPower(false);
			theMeshSphereController.ActivateDoubleCrystal(false);
			theMeshSphereController.ActiveateTemporaryInvulnerable(false);
			
			// The rocket also disables the ball buttons, which no other pickup does here.
			theMeshSphereController.ActivateBoostRocket();
			theGuiController.DisablePOWERUPButtons();
			theGuiController.DisableBALLButtons();
		}
		else if(other.gameObject.name.Contains("GHOSTPower") && theMeshSphereController.elementalKind != ElementalKind.RocketBoost)
		{
			Instantiate(theMegaCrystalParticles, other.gameObject.transform.position, Quaternion.identity);
			Destroy(other.gameObject);
			
			theMeshSphereController.ActivateMagnet(false);
			theMeshSphereController.ActivateDoubleCrystal(false);
			theMeshSphereController.ActiveateTemporaryInvulnerable(false);
			
			theMeshSphereController.ActivateGHOSTPower(true);
			theGuiController.DisablePOWERUPButtons();
		}
		else if(other.gameObject.name.Contains("Star_Signal") && theMeshSphereController.elementalKind != ElementalKind.RocketBoost)
		{
			Instantiate(theMegaCrystalParticles, other.gameObject.transform.position, Quaternion.identity);
			Destroy(other.gameObject);
			
			theMeshSphereController.ActivateMagnet(false);
			theMeshSphereController.ActivateGHOSTPower(false);
			// Star_Signal turns on the double crystal power, and only the magnet and ghost powers
			// are switched off before it.
			theMeshSphereController.ActivateDoubleCrystal(true);
			
			theGuiController.DisablePOWERUPButtons();
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(goHit != null)
		{
			// Only leaving the stored obstacle clears the hit; exiting any other collider leaves
			// hasHit and goHit unchanged.
			if(other.gameObject == goHit.gameObject)
			{
				hasHit = false;
				goHit = null;
			}
		}
	}
}
