/*
 * Moves a numbered marker down the z axis at the game manager's speed, but only while the game
 * state is Playing, and destroys it when z reaches zero. SetNumber writes an integer into its text
 * mesh.
 */
using UnityEngine;

public class SpaceShipMiniController : MonoBehaviour 
{
	public GameManagerController theGamemanagerController;
	public TextMesh number;
	public TextMesh text;
	public Transform mytransform;
	void Start () 
	{
		theGamemanagerController = GameObject.Find("GAMEMANAGER").GetComponent<GameManagerController>();
		
		mytransform = transform;
		mytransform.Rotate(new Vector3(0,-43.8f,0));
	}

	public void SetNumber(int _arg)
	{
		number.text = _arg.ToString();
	}
	void Update () 
	{
		if(theGamemanagerController.TheGameState == GameState.Playing)
		mytransform.position = new Vector3(mytransform.position.x,0,mytransform.position.z-theGamemanagerController.gameDeltaTime*(theGamemanagerController.speed));
		
		// Checked even when not Playing, so a marker that starts at z 0 or below is destroyed on
		// its first frame.
		if(mytransform.position.z <= 0.0f)
			Destroy(this.gameObject);
		
	}
}
