/*
 * Wraps Unity Ads. Start initializes the SDK and loads the ad-free flag. Rewarded ads report their
 * result to GiftManager as 1, -1 or 0. Interstitials show only after a minimum wait. The static
 * AdFree field holds the flag read from PlayerPrefs by SetupAds, and ReconfigureAdGui sets it to 1
 * once a purchase completes.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;


public class AdsManager : MonoBehaviour
{
	public delegate void AdFreeChangeEventHandler (object sender, System.EventArgs e);

	const int maxTimeWhaiting = 2;

	public GiftManager TheGiftManager;
	public static int AdFree;
	float timeWhaiting = 0;
	bool waitingDone = false;

	public event AdFreeChangeEventHandler AdFreeChanged;

	void Start ()
	{
		// Keeps this component and its running coroutines alive across scene loads.
		DontDestroyOnLoad (this);
		// A GameObject named "giftManager" with a GiftManager must exist when Start runs, or
		// GetComponent is called on null and throws.
		TheGiftManager = GameObject.Find ("giftManager").GetComponent<GiftManager> ();

		if (Advertisement.isSupported) {
			Advertisement.allowPrecache = true;
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", testMode: true);
		} else {
			Debug.Log ("Platform not supported");
		}

		SetupAds ();
	}

	// Link UnityAds

	public void Show ()
	{
		StartCoroutine (ShowAdWhenReady ());
	}

	IEnumerator ShowAdWhenReady ()
	{
		// Polls once per frame with no timeout, so the coroutine waits as long as no ad becomes
		// ready.
		while (!Advertisement.isReady ())
			yield return null;

		var options = new ShowOptions { pause = true, resultCallback = AdsFinish };

		Advertisement.Show (options: options);
	}


	/// <summary>
	/// Result callback for rewarded ads: Finished passes 1, Skipped passes -1 and Failed passes 0
	/// to GiveFreeCrystalToPlayer.
	/// </summary>
	public void AdsFinish (ShowResult result)
	{

		Debug.Log ("AdsFinish - " + result);
		switch (result) {

		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			TheGiftManager.GiveFreeCrystalToPlayer (1);
			break; 
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			TheGiftManager.GiveFreeCrystalToPlayer (-1);  
			break; 
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			TheGiftManager.GiveFreeCrystalToPlayer (0);  
			break; 
		}
	}

	public void ShowInterstitial ()
	{
		// These fields are shared, so overlapping calls share one timer and one done flag.
		timeWhaiting = 0;
		waitingDone = false;
		StartCoroutine (ShowInterstitialAdWhenReady ());
	}

	IEnumerator ShowInterstitialAdWhenReady ()
	{
		while (!waitingDone) {
			timeWhaiting += Time.deltaTime;
			// Both conditions must hold: an ad is ready and at least maxTimeWhaiting seconds have
			// passed. At 60 fps that is about 120 frames, even if an ad is ready at once.
			if (!Advertisement.isReady () || timeWhaiting < maxTimeWhaiting) {
				yield return null;
			} else {
				waitingDone = true;
			}
		}
		var options = new ShowOptions { pause = true };

		Advertisement.Show (options: options);
	}



	// Manager Ads Function

	void SetupAds ()
	{

		// The "notFirstexecution" key marks that defaults were written; on the first run "adfree"
		// is stored as 0.
		if (PlayerPrefs.HasKey ("notFirstexecution")) {
			AdFree = PlayerPrefs.GetInt ("adfree");
			Debug.Log ("not the first execution");
		} else {
			AdFree = 0;
			PlayerPrefs.SetInt ("adfree", 0);
			PlayerPrefs.SetInt ("notFirstexecution", 1);
			PlayerPrefs.Save ();
			Debug.Log ("first execution");
		}
	}

	//Tu implementas esta funcion cuando inicia la compra del producto AdFree.
	public void RemoveAds ()
	{
		Debug.Log ("RemoveAds()");
		Soomla.Store.StoreInventory.BuyItem ("adfree", "adfree");
	}

	//Tu implementas esta funcion cuando termina la compra del producto AdFree.
	public void ReconfigureAdGui ()
	{
		// The flag is saved before SetupAds re-reads it, so AdFree becomes 1.
		PlayerPrefs.SetInt ("adfree", 1);
		PlayerPrefs.Save ();
		SetupAds ();

		// Requires a "GUI_MAINMENU_CONTROLLER" object in the current scene.
		GuiMainMenuController theGui = GameObject.Find ("GUI_MAINMENU_CONTROLLER").GetComponent<GuiMainMenuController> ();
		theGui.RemoveAdFreeButton ();
	}



	protected virtual void OnAdFreeChanged (System.EventArgs e)
	{
		if (AdFreeChanged != null) {
			AdFreeChanged (this, e);
		}
	}

}
