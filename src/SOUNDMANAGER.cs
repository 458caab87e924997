/*
 * Keeps one AudioSource per game sound and gates playback with two persisted switches, one for
 * effects and one for music. Awake reads both switches from PlayerPrefs, where 0 or a missing key
 * means enabled and any other value disabled, and keeps the object alive across scene loads. The
 * enable and disable methods write the switch, save at once and update the field. Play methods
 * check the matching switch before calling Play, while the music Stop and Pause methods always
 * run. The gameplay and end-match music share one pitch, raised in small steps and reset together.
 */
using UnityEngine;

public class SOUNDMANAGER : MonoBehaviour 
{
	public AudioSource MainMenu_AudioSource;
	public AudioSource GUI_BUTTON_AudioSource;
	public AudioSource GUI_Back_BUTTON_AudioSource;
	public AudioSource GUI_UPGRADE_BUTTON_AudioSource;
	public AudioSource GUI_BUYING_BUTTON_AudioSource;
	public AudioSource GUI_ENABLE_AudioSource;
	public AudioSource GUI_DISABLE_AudioSource;
	public AudioSource ENDING_MAINMENU_AudioSource;
	public AudioSource GamePlay_AudioSource;
	public AudioSource Crystal_Catching_AudioSource;
	public AudioSource Crystal_MEGA_Catching_AudioSource;
	public AudioSource EndMatch_AudioSource;
	public AudioSource Crunch_AudioSource;
	public AudioSource BUBBLECrunch_AudioSource;
	public AudioSource Fall_AudioSource;
	public AudioSource Fall_to_the_Ground_AudioSource;
	public AudioSource Jump_AudioSource;
	public AudioSource ChangeElement_AudioSource;
	public AudioSource MagnetStart_AudioSource;
	public AudioSource MagnetOn_AudioSource;
	public AudioSource RocketStart_AudioSource;
	public AudioSource GhostStart_AudioSource;
	public AudioSource DoubleCrystalStartStart_AudioSource;
	public AudioSource BrickWall_Crunch_AudioSource;
	public AudioSource ICEWall_Crunch_AudioSource;
	public AudioSource Lateral_Move_AudioSource;
	/// <summary>
	/// b_soundEnable gates effect and GUI sounds; b_musicEnable gates main-menu, gameplay,
	/// end-match and ending music.
	/// </summary>
	public bool b_soundEnable;
	public bool b_musicEnable;
	public bool b_musicFadingOut;
	
	void Awake () 
	{

		// The object and its sources survive scene changes, so scripts that find it in later
		// scenes see the same switches and sources.
		DontDestroyOnLoad(gameObject);
		
		//DEFINING IF SOUND ENABLE [-1 disable][0 enable]
		if(PlayerPrefs.GetInt("b_soundEnable")==0)
		{
			b_soundEnable = true;
		}
		else
		{
			b_soundEnable = false;
		}
		
		//DEFINING IF MUSIC IS ENABLE [-1 disable] [0 enable]
		if(PlayerPrefs.GetInt("b_musicEnable")==0)
		{
			b_musicEnable = true;
		}
		else
		{
			b_musicEnable = false;
		}
	}

//**************************************************SOUND AND MUSIC ENABLE DISABLE***************************
	//NAO STOP O MAINMENU POIS A MUSICA JA ESTA PARADA E PODE SER CHAMADA O RESUME
	public void DisableSound()
	{
		// Stored as -1 so that Awake's test for 0 reads it as disabled; Save writes to disk now
		// instead of waiting for quit.
		PlayerPrefs.SetInt("b_soundEnable",-1);
		PlayerPrefs.Save();
		// Sources already playing keep playing; only later Play calls are blocked.
		b_soundEnable = false;

		
	}
	public void EnableSound()
	{
		PlayerPrefs.SetInt("b_soundEnable",0);
		PlayerPrefs.Save();
		b_soundEnable = true;
	}
	public void DisableMusic()
	{
		PlayerPrefs.SetInt("b_musicEnable",-1);
		PlayerPrefs.Save();
		b_musicEnable = false;
		// Only the main-menu music is paused here; the gameplay and end-match sources are left as
		// they are.
		MainMenu_AudioSource.Pause();
	}
	public void EnableMusic()
	{
		PlayerPrefs.SetInt("b_musicEnable",0);
		PlayerPrefs.Save();
		b_musicEnable = true;
		// Goes through the switch-checked play path, which now passes because the flag was set on
		// the line above.
		PlayMainMenu_Sound();
	}


//*********************************************MAIN MENU******************************
	public void PlayMainMenu_Sound()
	{
		if(b_musicEnable==true)
		{
		MainMenu_AudioSource.Play();	
		}
	}

	public void PauseMainMenu_Sound()
	{
		MainMenu_AudioSource.Pause();	
	}

	public void StopMainMenu_Sound()
	{
		MainMenu_AudioSource.Stop();	
	}

//********************************************GAMPLAY******************************

	public void PlayGamePlay_Sound()
	{
		if(b_musicEnable==true)
		GamePlay_AudioSource.Play();
	}	
	
	public void StopGamePlay_Sound()
	{
		GamePlay_AudioSource.Stop();
	}	

	public void PauseGamePlay_Sound()
	{
		GamePlay_AudioSource.Pause();
	}
	public void AddSpeedToGamePlay_Sound()
	{
		// Each call adds 0.02 to both pitches, so ten calls take both from 1.0 to 1.2;
		// ResetSpeedToGamePlay_Sound sets both back to 1.0.
		GamePlay_AudioSource.pitch+= 0.02f;
		EndMatch_AudioSource.pitch+= 0.02f;
	}		

	public void ResetSpeedToGamePlay_Sound()
	{
		GamePlay_AudioSource.pitch = 1.0f;
		EndMatch_AudioSource.pitch = 1.0f;
	}	

//***********************************ENDMATCH

	public void Play_EndMatch_AudioSource()
	{
		if(b_musicEnable==true)
		EndMatch_AudioSource.Play();
	}

//***********************************GAME EFFECTS
	
	public void Play_CRYSTAL_CATCH_with_PIT_AudioSource()
	{
		// Only Play is guarded; the pitch rises by the frame's deltaTime on every call even with
		// sound off, so ten catches at 0.016 s frames take it from 1.0 to about 1.16.
		if(b_soundEnable==true)
		Crystal_Catching_AudioSource.Play();
	
		Crystal_Catching_AudioSource.pitch += Time.deltaTime;
		
	}	

	public void Play_CRYSTAL_CATCH_AudioSource()
	{
		if(b_soundEnable==true)
		{
			// The reset sits inside the guard, so with sound off a pitch raised by the "with_PIT"
			// variant is kept.
			Crystal_Catching_AudioSource.pitch = 1.0f;
			Crystal_Catching_AudioSource.Play();
		}
	}

	public void Play_Crystal_MEGA_Catch_AusioSource()
	{
		if(b_soundEnable==true)
			Crystal_MEGA_Catching_AudioSource.Play();
	}

	public void Play_Crunch_AudioSource()
	{
		if(b_soundEnable==true)
			Crunch_AudioSource.Play();
	}

	public void Play_BUBBLECrunch_AudioSource()
	{
		if(b_soundEnable==true)
			BUBBLECrunch_AudioSource.Play();
	}

	public void Play_Fall_AudioSource()
	{
		if(b_soundEnable==true)
			Fall_AudioSource.Play();
	}

	public void Play_Fall_totheGround_AudioSource()
	{
		if(b_soundEnable==true)
			Fall_to_the_Ground_AudioSource.Play();
	}

	public void Play_Jump_AudioSource()
	{
		if(b_soundEnable==true)
			Jump_AudioSource.Play();
	}

	public void Play_ChangeElement_AudioSource()
	{
		// Logs a warning on every call, whether or not sound is enabled.
		Debug.LogWarning("Play_ChangeElement_AudioSource");

		if(b_soundEnable==true)
			ChangeElement_AudioSource.Play();
		
	}


	public void Play_MagnetStart_AudioSource()
	{
		if(b_soundEnable==true)
			MagnetStart_AudioSource.Play();
	}

	public void Play_MagnetOn_AudioSource()
	{
		if(b_soundEnable==true)
			MagnetOn_AudioSource.Play();
	}

	public void Stop_MagnetOn_AudioSource()
	{
		// Stop is also gated by the sound switch, so with sound off this call leaves a playing
		// source untouched.
		if(b_soundEnable==true)
			MagnetOn_AudioSource.Stop();
	}

	public void Play_RocketStart_AudioSource()
	{
		if(b_soundEnable==true)
			RocketStart_AudioSource.Play();
	}

	public void Play_GhostStart_AudioSource()
	{
		if(b_soundEnable==true)
			GhostStart_AudioSource.Play();
	}

	public void Play_DoubleCrystalStart_AudioSource()
	{
		if(b_soundEnable==true)
			DoubleCrystalStartStart_AudioSource.Play();
	}

	public void Play_BrickWall_Crunch_AudioSource()
	{
		if(b_soundEnable==true)
			BrickWall_Crunch_AudioSource.Play();
	}

	public void Play_ICEWall_Crunch_AudioSource()
	{
		if(b_soundEnable==true)
			ICEWall_Crunch_AudioSource.Play();
	}

	public void Play_Lateral_Move_AudioSource()
	{
		if(b_soundEnable==true)
			Lateral_Move_AudioSource.Play();
	}

//***********************************EDING MAIN MENU

	public void Play_ENDING_MAINMENU_AudioSource()
	{
		// Gated by the music switch, not the sound switch, like the other music sources.
		if(b_musicEnable==true)
		{
			ENDING_MAINMENU_AudioSource.Play();
		}
	}


//********************************************GUI*************************************
	
	public void PlayGUI_BUTTON_AudioSource()
	{
		if(b_soundEnable==true)
			GUI_BUTTON_AudioSource.Play();
	}	
	
	public void StopGUI_BUTTON_AudioSource()
	{
		// GUI stops follow the same rule: with sound off they do nothing.
		if(b_soundEnable==true)
			GUI_BUTTON_AudioSource.Stop();
	}	

	public void PlayGUI_Back_BUTTON_AudioSource()
	{
		if(b_soundEnable==true)
			GUI_Back_BUTTON_AudioSource.Play();
	}	
	
	public void StopGUI_Back_BUTTON_AudioSource()
	{
		if(b_soundEnable==true)
			GUI_Back_BUTTON_AudioSource.Stop();
	}

	public void PlayGUI_UPGRADE_BUTTON_AudioSource()
	{
		if(b_soundEnable==true)
			GUI_UPGRADE_BUTTON_AudioSource.Play();
	}	
	
	public void StopGUI_UPGRADE_BUTTON_AudioSource()
	{
		if(b_soundEnable==true)
			GUI_UPGRADE_BUTTON_AudioSource.Stop();
	}

	
	public void PlayGUI_BYING_BUTTON_AudioSource()
	{
		if(b_soundEnable==true)
			GUI_BUYING_BUTTON_AudioSource.Play();
	}

	public void PlayGUI_ENABLE_BUTTON_AudioSource()
	{
		if(b_soundEnable==true)
			GUI_ENABLE_AudioSource.Play();
	}

	public void PlayGUI_DISABLE_BUTTON_AudioSource()
	{
		if(b_soundEnable==true)
			GUI_DISABLE_AudioSource.Play();
	}



}
