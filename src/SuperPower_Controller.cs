/*
 * Finds the game manager at start and clears its b_hasSuperPowerInTheGame flag when this object is
 * destroyed.
 */
using UnityEngine;

public class SuperPower_Controller : MonoBehaviour 
{

	public GameManagerController theGameController;
	public GameObject steam;
	public GameObject effect;
	
	void Start () 
	{
			theGameController = GameObject.Find("GAMEMANAGER").GetComponent<GameManagerController>();
	}
	void OnDestroy()
	{
			theGameController.b_hasSuperPowerInTheGame = false;
	}
	
}
