/*
 * Runs the in-game pause menu. Pause sets the game state to Pause, disables the ball and power-up
 * buttons and shows the panel. Resume hides the panel and starts a countdown, which Update
 * advances each frame while the state is still Pause. When the countdown passes zero, Update hides
 * the counter, restores the Playing state and re-enables the buttons. MainMenu shows an hourglass
 * and loads the main_menu scene.
 */
using UnityEngine;
using UnityEngine.UI;



public class GuiPauseController : MonoBehaviour {
	
	

//CONTROLLERS
	public GuiController theGuiController;
	public GameManagerController theGameManagerController;
	
//SOUND
	public SOUNDMANAGER theSOUNDMANAGER;
	
	
//PAUSE - GUI OBJETS
	public GameObject Panel;
	public GameObject Counter;
	public GameObject Hourglass;
	public Text CounterLabel;
	public GameObject PauseButton;

	
//PAUSE VARS
	public float maxRegressiveCounter;
	/// <summary>
	/// Seconds left in the resume countdown. Hide and HideWithCounter reset it to
	/// maxRegressiveCounter, and Update lowers it only while countingDow is true.
	/// </summary>
	public float regressiveCounter;
	public bool countingDow;
	
	void Start () {
		
		theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
		
	}
	
	
	public void Pause(){
		theGameManagerController.TheGameState = GameState.Pause;
		theGuiController.DisableBALLButtons();
		theGuiController.DisablePOWERUPButtons();
		theGuiController.theGuiPauseController.ShowPauseButton(false);
		Show();
		
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		theSOUNDMANAGER.PauseGamePlay_Sound();
		
	}
	
	/// <summary>
	/// Clears countingDow so an earlier countdown cannot resume play while the menu is open.
	/// </summary>
	public void Show(){
		
		Panel.SetActive(true);
		
		Counter.SetActive(false);
		Hourglass.SetActive(false);
		
		countingDow = false;
		
		PauseButton.SetActive(false);
		
		gameObject.BroadcastMessage("ConfigureLanguage", SendMessageOptions.DontRequireReceiver);
	}
	
	public void ShowPauseButton(bool action){
		
		PauseButton.SetActive(action);
		
	}
		
	/// <summary>
	/// The label first shows maxRegressiveCounter as a number until the first Update replaces it
	/// with "3", "2" or "1".
	/// </summary>
	public void HideWithCounter(){
		countingDow = true;
		
		CounterLabel.text = maxRegressiveCounter.ToString();
		regressiveCounter = maxRegressiveCounter;
		
		Panel.SetActive(false);
		Counter.SetActive(true);
		Hourglass.SetActive(false);
	}
	
	public void Hide(){
		
		CounterLabel.text = maxRegressiveCounter.ToString();
		regressiveCounter = maxRegressiveCounter;
		
		Panel.SetActive(false);
		Counter.SetActive(false);
		Hourglass.SetActive(false);
		
		PauseButton.SetActive(true);
	}
	
	public void HideWithHourglass(){
		
		Panel.SetActive(false);
		Hourglass.SetActive(true);
		Counter.SetActive(false);
		
		
		Application.LoadLevel("main_menu");
	}
	
	
	/// <summary>
	/// Hide restores the pause button and resets the counter before the match restarts; the game
	/// state is not set here.
	/// </summary>
	public void Restart(){
		Hide();
		theGameManagerController.RestartMatch();
		
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
	}
	
	
	public void Resume(){
		HideWithCounter();
		
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		theSOUNDMANAGER.PlayGamePlay_Sound();
	}
	
	
	public void MainMenu(){
		
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		theSOUNDMANAGER.StopGamePlay_Sound();
		
		HideWithHourglass();
	}
	
	
	/// <summary>
	/// Example with maxRegressiveCounter 3: the label reads "3" for the first second, "2" for the
	/// next and "1" for the third, then the else branch resumes play; a larger maximum just shows
	/// "3" longer. Hide leaves countingDow true, so this branch stops running only because the
	/// state leaves Pause.
	/// </summary>
	void Update () {
		if(theGameManagerController.TheGameState == GameState.Pause){
		
			if(countingDow){
				regressiveCounter -= Time.deltaTime;
				if(regressiveCounter > 2.0f){
					CounterLabel.text = "3";
				}else if(regressiveCounter > 1.0f){
					CounterLabel.text = "2";
				}else if(regressiveCounter > 0.0f){
					CounterLabel.text = "1";
				}else{
					Hide();
					theGameManagerController.TheGameState = GameState.Playing;
					theGuiController.EnableBALLButtons();
					theGuiController.EnablePOWERUPButtons();
				}
			}
		}
	}
	
	
	/// <summary>
	/// Greys the given button's GUITexture after DisableALLButtons; a null argument only runs
	/// DisableALLButtons.
	/// </summary>
	public void EnableButton(GUITexture _button){
		DisableALLButtons();
		
		if(_button != null){
			
			_button.GetComponent<GUITexture>().color = Color.grey;
			
		}
	}
	
	
	private void DisableALLButtons(){
		Color theColor= new Color(0.5f,0.5f,0.5f,0.25f);
	}
	
}
