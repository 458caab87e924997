using UnityEngine;

/// <summary>
/// Keeps the player's language across scenes: 0 English, 1 Portuguese, saved under one
/// PlayerPrefs key.
/// </summary>
public class LanguageManager : MonoBehaviour
{
	const string LANGUAGE_KEY = "Language";

	void Awake ()
	{
		DontDestroyOnLoad(gameObject);
	}

	public bool HasPreSavedLanguage()
	{
		return PlayerPrefs.HasKey(LANGUAGE_KEY);
	}

	/// <summary>
	/// Saved at once, so the choice survives a crash before quit.
	/// </summary>
	public void SaveLanguage(int _language)
	{
		PlayerPrefs.SetInt(LANGUAGE_KEY, _language);
		PlayerPrefs.Save();
	}

	public int GetSavedLanguage()
	{
		return PlayerPrefs.GetInt(LANGUAGE_KEY);
	}

	public string Get(string draft)
	{
		return LanguageDraftManager.Get(draft, GetSavedLanguage());
	}

	/// <summary>
	/// A random tip in the saved language; the int Range excludes GetTipCount, so every tip can come.
	/// </summary>
	public string GetTip()
	{
		return LanguageDraftManager.GetTip(GetSavedLanguage(), Random.Range(0, LanguageDraftManager.GetTipCount()));
	}
}
