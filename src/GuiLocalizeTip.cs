/*
 * Holds a tip's Text and lets a caller set text that is already translated, storing the tip index
 * as a string in Draft. It finds the LanguageManager on enable but never translates anything
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiLocalizeTip : MonoBehaviour{
	
	private LanguageManager Language;
	private Text textTarget;

	public string Draft;

	void Start(){
		if (string.IsNullOrEmpty(Draft)) {
			Debug.LogError("Draft IsNullOrEmpty", this);
			return;
		}
		textTarget = GetComponent<Text>();
	}
	
	void OnEnable() {
		Language = GameObject.Find("Language").GetComponent<LanguageManager>();
	}
	
	void OnDisable() {
	}
	
	public void SetTextLocalized(string localizedText,int currentTipIndex){
		if(textTarget == null) {
			textTarget = GetComponent<Text>();
		}
		// Overwrites Draft, so after this call Draft holds the tip index rather than a language
		// key.
		Draft = currentTipIndex.ToString();
		textTarget.text = localizedText;
	}
	
}
