/*
 * Steps a player through tutorial pages, then removes itself. Start finds the camera, GUI, game
 * manager, resource and sound objects by name, shows page 0 and resets its RectTransform. Next
 * advances the page. Escape and Play both write -1 to TUTORIAL_ENABLED, set the game state to
 * Playing, restore the in-game buttons and destroy this object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;

public class TutorialController : MonoBehaviour {
	
	
//CONTROLLERS
	public GameManagerController theGameManagerController;
	public GuiController theGuiController;
	public Camera theMainCamera;
	public GUILayer theMainCameraGUILayer;
	
	public ResourceManager theResourceManager;
	
//SOUND
	public SOUNDMANAGER theSOUNDMANAGER;
	
	public GameObject escapeButton;
	public GameObject nextButton;
	public GameObject playButton; 
	
	public Image Background;
	
	public GameObject[] Pages;
	
	public int step;
	
	
	void Start () {
		
		theMainCamera 			= GameObject.Find ("Main Camera").GetComponent<Camera> ();
		theMainCameraGUILayer 	= theMainCamera.GetComponent<GUILayer> ();
		
		theGuiController 		= GameObject.Find ("GUI_BALLS").GetComponent<GuiController> ();
		theGameManagerController = GameObject.Find ("GAMEMANAGER").GetComponent<GameManagerController> ();
		
		theResourceManager = GameObject.Find ("Resource").GetComponent<ResourceManager>();
		
		theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
		
		gameObject.BroadcastMessage("ConfigureLanguage", SendMessageOptions.DontRequireReceiver);
		
		step = 0;
		
		GoToStep(step);
		
		
		// Zero offsets at unit scale make the rect span exactly its anchors.
		RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
			rectTransform.offsetMax = Vector2.zero;
			rectTransform.offsetMin = Vector2.zero;
		rectTransform.localScale = Vector3.one;
	}
	
	
	
	
	/// <summary>
	/// The page and buttons are chosen from the step field, which Start and Next set before
	/// calling. Only the page at index step stays active, so a step past the last page hides them
	/// all. Buttons change only at step 0 (escape and next) and step 10 (play only); other steps
	/// keep the previous buttons.
	/// </summary>
	public void GoToStep(int newstep){
		for(int i =0; i < Pages.Count(); i++){
			Pages[i].SetActive(i == step);
		}
		
		switch(step)
		{
			case 0:
				escapeButton.SetActive(true);
				nextButton.SetActive(true);
				playButton.SetActive(false);
				break;
			
			case 10:
				escapeButton.SetActive(false);
				nextButton.SetActive(false);
				playButton.SetActive(true);
				break;
		}
	}
	
	
	/// <summary>
	/// Escape and Play differ only in the sound they play.
	/// </summary>
	public void Escape(){
		PlayerPrefs.SetInt("TUTORIAL_ENABLED",-1);
		PlayerPrefs.Save();
		
		theSOUNDMANAGER.PlayGUI_Back_BUTTON_AudioSource();
		theGameManagerController.TheGameState = GameState.Playing;
		
		RenableGui();
		
		Destroy(this.gameObject);
	}
	
	
	public void Next(){
		step++;
		GoToStep(step);
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		
	}
	
	
	public void Play(){
		PlayerPrefs.SetInt("TUTORIAL_ENABLED",-1);
		PlayerPrefs.Save();
		
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		
		theGameManagerController.TheGameState = GameState.Playing;
		
		RenableGui();
	
		Destroy(this.gameObject);
	}
	
	
	/// <summary>
	/// Rebuilds the ball, power-up and score multiplier GUI and shows the pause button again.
	/// </summary>
	private void RenableGui(){
		theGuiController.ConfigureBallButtons();
		theGuiController.ResetPOWERUPButtons();
		theGuiController.ConfigureScoreMultiplier();
		
		theGuiController.theGuiPauseController.ShowPauseButton(true);
	}
	
	
}
