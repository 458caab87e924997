/*
 * Counts frame time past five seconds. After that it loads the main menu if a language was saved
 * before; otherwise it hides the splash art and shows language flags. The flag buttons save
 * language 0 or 1 and then load the main menu.
 */
using UnityEngine;

public class SplashScreen_controller : MonoBehaviour 
{
	LanguageManager Language;
	float counter=0.0f;
	public GameObject crazy;
	public GameObject flags;
	bool hasPreSavedLanguage;
		
    void Awake ()
	{
		QualitySettings.SetQualityLevel(5);
	}
	
	void Start ()
	{
	
		Language = GameObject.Find("Language").GetComponent<LanguageManager>();
		hasPreSavedLanguage = Language.HasPreSavedLanguage();
		
		
	}
	
	void Update () 
	{
	
		// The counter stops once it passes 5, so this branch runs again on every later frame.
		if(counter>5)
		{
			if(!hasPreSavedLanguage)
			{
				flags.SetActive(true);
				crazy.SetActive(false);
			}
			else
			{
				Application.LoadLevel("main_menu");	
			}
		}
		else{
		 counter += Time.deltaTime;
		}
		
		
	}
	
	
	public void ChoooseEnglishLanguage()
	{

		Language.SaveLanguage(0);
		Application.LoadLevel("main_menu");	
	}
	
	public void ChoosePortugueseLanguage()
	{
		Language.SaveLanguage(1);
		Application.LoadLevel("main_menu");	
	}
	
	
}
