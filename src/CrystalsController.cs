using UnityEngine;

/// <summary>
/// A crystal container: each of its child transforms is a slot that gets a pooled little crystal.
/// </summary>
public class CrystalsController : MonoBehaviour
{
	private Crystal_rotator[] crystals;
	private ResourceManager theResourceManager;

	public void Configure(ResourceManager resourceManager)
	{
		theResourceManager = resourceManager;
		crystals = new Crystal_rotator[transform.childCount];
		for(int i = 0; i < crystals.Length; i++)
		{
			crystals[i] = theResourceManager.GetLittleCrystal();
			crystals[i].transform.parent = transform.GetChild(i);
			crystals[i].transform.localPosition = Vector3.zero;
			crystals[i].Cached = false;
			crystals[i].gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// A crystal still on its slot was not caught: it goes back to the pool and breaks the
	/// all-crystals streak.
	/// </summary>
	public void CleanUp()
	{
		if(crystals == null)
		{
			return;
		}
		for(int i = 0; i < crystals.Length; i++)
		{
			if(crystals[i].transform.parent == transform.GetChild(i))
			{
				theResourceManager.ReturnLittleCrystalToCache(crystals[i]);
				GameObject.Find("CHALLENGEMANAGER").GetComponent<ChallengeController>().CrystallDead();
			}
		}
		crystals = null;
	}
}
