/*
 * Fills the Text on the same object with the LanguageManager string for the key in Draft. OnEnable
 * finds the manager by the object name "Language", and Start then translates once.
 * ConfigureLanguage repeats both lookups when they are missing, so it also works before Start.
 * SetTextLocalized writes the text as given, with no translation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GuiLocalize : MonoBehaviour{

	private LanguageManager Language;
	private Text textTarget;

	public string Draft;

	void Start(){
		// With an empty key, Start logs an error and leaves the text untranslated.
		if (string.IsNullOrEmpty(Draft)) {
			Debug.LogError("Draft IsNullOrEmpty", this);
			return;
		}
		textTarget = GetComponent<Text>();
		ConfigureLanguage();
	}

	void OnEnable() {
		Language = GameObject.Find("Language").GetComponent<LanguageManager>();
	}

	void OnDisable() {
	}

	void OnConfigureLanguage(object sender, EventArgs eventArgs){
		Debug.Log("LanguageManager - OnConfigureLanguage", this);
		ConfigureLanguage();
	}

	public void ConfigureLanguage(){
		Debug.Log("LanguageManager - ConfigureLanguage", this);
		if (Language == null) {
			Language = GameObject.Find("Language").GetComponent<LanguageManager>();
		}
		if(textTarget == null) {
			textTarget = GetComponent<Text>();
		}
		textTarget.text = Language.Get(Draft);
	}

	public void SetTextLocalized(string localizedText){
		if(textTarget == null) {
			textTarget = GetComponent<Text>();
		}
		textTarget.text = localizedText;
	}

}
