/*
 * Keeps the toggles on the options screen in step with the sound manager, the graphics manager,
 * the tutorial preference and the saved language, and applies toggle changes back to them. Each
 * Show rebuilds the toggles from the current state. When the rebuild flips a toggle, the matching
 * _silently flag is raised. If the change then reaches a BUTTON_ method, the handler skips the
 * enable or disable click and clears the flag. Language choices go through LanguageManager and
 * trigger a ConfigureLanguage broadcast.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiMainMenuOPTIONS_Controller : MonoBehaviour {
	
	public GameObject MenuOptionsPanel;
	
	public LanguageManager Language;
	public GuiMainMenuController theGuiMainMenuController;
	public SOUNDMANAGER theSOUNDMANAGER;
	public GraphicsManager TheGraphicsManager;
	
	public Toggle SOUND_BUTTON_TOGGLE;
	public Toggle MUSIC_BUTTON_TOGGLE;
	public Toggle TUTORIAL_BUTTON_TOGGLE;
	public Toggle GRAPHICS_BUTTON_TOGGLE;
	
	public bool SOUND_BUTTON_silently;
	public bool MUSIC_BUTTON_silently;
	public bool TUTORIAL_BUTTON_silently;
	public bool GRAPHICS_BUTTON_silently;
	
	public Toggle english_TOGGLE;
	public Toggle portuguese_TOGGLE;

	
	void Awake(){
		this.theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
		this.TheGraphicsManager = GameObject.Find("GRAPHICSMANAGER").GetComponent<GraphicsManager>();
		this.Language = GameObject.Find("Language").GetComponent<LanguageManager>();
	}
	
	void Start () {
	
		this.ConfigMenuOPTIONS();
	}
	
	public void ConfigMenuOPTIONS(){
		
			// The flag is set only when the assignment below will actually change isOn. For
			// example, if the toggle is off and sound is enabled, the flag is set, isOn becomes
			// true, and the next EnableSound(true) uses up the flag without a click.
			if(this.SOUND_BUTTON_TOGGLE.isOn!=this.theSOUNDMANAGER.b_soundEnable){
				this.SOUND_BUTTON_silently=true;
			}
			this.SOUND_BUTTON_TOGGLE.isOn = this.theSOUNDMANAGER.b_soundEnable;

			if(this.MUSIC_BUTTON_TOGGLE.isOn!=this.theSOUNDMANAGER.b_musicEnable){
				this.MUSIC_BUTTON_silently=true;
			}
			this.MUSIC_BUTTON_TOGGLE.isOn = this.theSOUNDMANAGER.b_musicEnable;
			
			if(this.GRAPHICS_BUTTON_TOGGLE.isOn!=this.TheGraphicsManager.BHighGraphicsEnable){
				this.GRAPHICS_BUTTON_silently=true;
			}
			
			this.GRAPHICS_BUTTON_TOGGLE.isOn = this.TheGraphicsManager.BHighGraphicsEnable;
		
	
		// The preference is inverted: 0, which is also the default when unset, means the tutorial
		// is on, and EnableTutorial stores -1 for off. Any non-zero value turns the toggle off.
		if(PlayerPrefs.GetInt("TUTORIAL_ENABLED")==0){
			if(!this.TUTORIAL_BUTTON_TOGGLE.isOn){
				this.TUTORIAL_BUTTON_silently=true;
			}
			this.TUTORIAL_BUTTON_TOGGLE.isOn = true;
		} else {
			if(this.TUTORIAL_BUTTON_TOGGLE.isOn){
				this.TUTORIAL_BUTTON_silently=true;
			}
			this.TUTORIAL_BUTTON_TOGGLE.isOn = false;
		}
	

		// Only one language toggle is set on here, and the other is left as it is. Any saved value
		// other than 0 selects Portuguese.
		if(this.Language.GetSavedLanguage()==0){
			this.english_TOGGLE.isOn = true;
		} else {
			this.portuguese_TOGGLE.isOn = true;
		}
		
		gameObject.BroadcastMessage ("ConfigureLanguage", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// On the enable path, a set flag skips both the manager's EnableSound call and the click. On
	/// the disable path, DisableSound always runs and only the click is skipped.
	/// </summary>
	private void EnableSound(bool value){

		if(!value){
			this.theSOUNDMANAGER.DisableSound();
			if(this.SOUND_BUTTON_silently){
				this.SOUND_BUTTON_silently = false;
			} else {
				this.theSOUNDMANAGER.PlayGUI_DISABLE_BUTTON_AudioSource();
			}
		} else {
			if(this.SOUND_BUTTON_silently){
				this.SOUND_BUTTON_silently=false;
			} else {
				this.theSOUNDMANAGER.EnableSound();
				this.theSOUNDMANAGER.PlayGUI_ENABLE_BUTTON_AudioSource();
			}
		}
	}
	
	/// <summary>
	/// Unlike EnableSound, this switches the manager in both directions whether or not the flag is
	/// set. The flag only suppresses the click.
	/// </summary>
	private void EnableMusic(bool value){
		if(!value){
			this.theSOUNDMANAGER.DisableMusic();
			if(this.MUSIC_BUTTON_silently){
				this.MUSIC_BUTTON_silently = false;
			} else {
				this.theSOUNDMANAGER.PlayGUI_DISABLE_BUTTON_AudioSource();
			}
		} else {
			this.theSOUNDMANAGER.EnableMusic();
			if(this.MUSIC_BUTTON_silently){
				this.MUSIC_BUTTON_silently = false;
			} else {
				this.theSOUNDMANAGER.PlayGUI_ENABLE_BUTTON_AudioSource();
			}
		}
	}
	
	/// <summary>
	/// Writes the inverted preference (-1 for off, 0 for on) and saves it at once, so the setting
	/// lasts even if the app quits before the next save.
	/// </summary>
	private void EnableTutorial(bool value){
		if(!value){
			PlayerPrefs.SetInt("TUTORIAL_ENABLED",-1);
			PlayerPrefs.Save();
			if(this.TUTORIAL_BUTTON_silently){
				this.TUTORIAL_BUTTON_silently = false;
			} else {
				this.theSOUNDMANAGER.PlayGUI_DISABLE_BUTTON_AudioSource();
			}
		} else {
			PlayerPrefs.SetInt("TUTORIAL_ENABLED",0);
			PlayerPrefs.Save();
			if(this.TUTORIAL_BUTTON_silently){
				this.TUTORIAL_BUTTON_silently = false;
			} else {
				this.theSOUNDMANAGER.PlayGUI_ENABLE_BUTTON_AudioSource();
			}
		}
	}
	
	/// <summary>
	/// Follows the same pattern as EnableMusic: the graphics manager is always switched, and the
	/// flag only suppresses the click.
	/// </summary>
	private void EnableHighGraphics(bool value){
		if(!value){
			this.TheGraphicsManager.DisableHighGraphics();
			if(this.GRAPHICS_BUTTON_silently){
				this.GRAPHICS_BUTTON_silently = false;
			} else {
				this.theSOUNDMANAGER.PlayGUI_DISABLE_BUTTON_AudioSource();
			}
		} else {
			this.TheGraphicsManager.EnableHighGraphics();
			if(this.GRAPHICS_BUTTON_silently){
				this.GRAPHICS_BUTTON_silently = false;
			} else {
				this.theSOUNDMANAGER.PlayGUI_ENABLE_BUTTON_AudioSource();
			}
		}
	}
	
	public void Show() {
		this.ConfigMenuOPTIONS();
		this.MenuOptionsPanel.SetActive(true);
	}
	
	public void Hide() {
		this.theSOUNDMANAGER.PlayGUI_Back_BUTTON_AudioSource();
		this.MenuOptionsPanel.SetActive(false);
		this.theGuiMainMenuController.Return();
	}
	
	
	
	public void BUTTON_sound_enable(){
		this.EnableSound(this.SOUND_BUTTON_TOGGLE.isOn);
	}
	
	public void BUTTON_music_enable(){
		this.EnableMusic(this.MUSIC_BUTTON_TOGGLE.isOn);
	}
	
	public void BUTTON_tutorial_enable(){
		this.EnableTutorial(this.TUTORIAL_BUTTON_TOGGLE.isOn);
	}
	
	public void BUTTON_highgraphics_enable(){
		this.EnableHighGraphics(this.GRAPHICS_BUTTON_TOGGLE.isOn);
	}
	
	
	/// <summary>
	/// An index other than 0 or 1 saves nothing but still plays the click and broadcasts. The
	/// broadcast requires a receiver, so Unity logs an error if no child handles ConfigureLanguage.
	/// </summary>
	public void LanguageChanged(int index){
		
		Debug.Log("LanguageChanged - "+index);
		
		switch(index) {
		case 0:
			// english
			this.Language.SaveLanguage(0);
			break;
		case 1:
			// portuguese
			this.Language.SaveLanguage(1);
			break;
		}
		
		this.theSOUNDMANAGER.PlayGUI_ENABLE_BUTTON_AudioSource();
		gameObject.BroadcastMessage ("ConfigureLanguage");
	}
	
	public void Back_button(){
		this.theSOUNDMANAGER.PlayGUI_Back_BUTTON_AudioSource();
		this.Hide();
	}
	
	
	
}
