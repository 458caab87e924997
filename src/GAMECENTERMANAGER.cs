/*
 * Start asks the social platform to sign the player in once and only logs the result. The six
 * public Submit methods differ only in the fixed leaderboard ID they pass to the private Submit,
 * which widens the int to the long that Social.ReportScore takes. The Show methods open the
 * platform's own leaderboard and achievement screens.
 */
using UnityEngine;

/// <summary>
/// Signs the player in to the social platform and reports each score to its own leaderboard while
/// signed in.
/// </summary>
public class GAMECENTERMANAGER : MonoBehaviour
{
	void Awake ()
	{
		// The one instance made in the splash scene is kept across scene loads.
		DontDestroyOnLoad(gameObject);
	}

	void Start ()
	{
		Social.localUser.Authenticate((bool _success)=>{
			Debug.Log("GAMECENTERMANAGER - Authenticate " + _success);
		});
	}

	public void SubmitScore(int _score)
	{
		Submit("LEADERBOARD_ID_SCORE", _score);
	}

	public void SubmitDistance(int _distance)
	{
		Submit("LEADERBOARD_ID_DISTANCE", _distance);
	}

	public void SubmitCrystals(int _crystals)
	{
		Submit("LEADERBOARD_ID_CRYSTALS", _crystals);
	}

	public void SubmitTotalPoints(int _points)
	{
		Submit("LEADERBOARD_ID_TOTAL_SCORE", _points);
	}

	public void SubmitTotalDistance(int _distance)
	{
		Submit("LEADERBOARD_ID_TOTAL_DISTANCE", _distance);
	}

	public void SubmitTotalCrystals(int _crystals)
	{
		Submit("LEADERBOARD_ID_TOTAL_CRYSTALS", _crystals);
	}

	void Submit(string _leaderboard, long _value)
	{
		// A score sent before sign-in finishes, or after it fails, is dropped rather than queued.
		if(Social.localUser.authenticated)
		{
			Social.ReportScore(_value, _leaderboard, (bool _success)=>{
				Debug.Log("GAMECENTERMANAGER - " + _leaderboard + " " + _value + " " + _success);
			});
		}
	}

	public void ShowLeaderBoard()
	{
		Social.ShowLeaderboardUI();
	}

	public void ShowAchievements()
	{
		Social.ShowAchievementsUI();
	}
}
