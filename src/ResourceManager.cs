using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the match's prefabs and pools: path blocks wait under pathblock_cacheTransform while
/// unspawned, and little crystals wait there inactive until a container takes them.
/// </summary>
public class ResourceManager : MonoBehaviour
{
	public BallController theBallController;

	/// <summary>
	/// Each path block may come from the LEVEL at the same index of thePathBlockFirstLevels on.
	/// </summary>
	public GameObject[] thePathBlockPrefabs;
	public int[] thePathBlockFirstLevels;

	public GameObject theCrystalPrefabContainer;
	public GameObject theCrystalPrefabContainer_UP;
	public GameObject theMegaCrystalPrefabContainer_UP;
	public GameObject theMagnetPrefabContainer_UP;
	public GameObject theBoostRocketPrefabContainer_UP;
	public GameObject theGHOSTPrefabContainer_UP;
	public GameObject theStarSignalPrefabContainer_UP;
	public GameObject sky_path_gameobject;
	public GameObject theTutorialPrefab;
	public GameObject theLittleCrystalPrefab;

	public Transform pathblock_cacheTransform;

	private GameManagerController theGameManagerController;
	private List<PathBlockController> pathBlocks;
	private List<int> pathBlockKinds;
	private List<Crystal_rotator> littleCrystalCache;

	public void Initialize(Transform parent)
	{
		theGameManagerController = parent.GetComponent<GameManagerController>();
		pathblock_cacheTransform = new GameObject("pathblock_cache").transform;
		pathblock_cacheTransform.parent = parent;

		pathBlocks = new List<PathBlockController>();
		pathBlockKinds = new List<int>();
		littleCrystalCache = new List<Crystal_rotator>();
	}

	/// <summary>
	/// Picks a kind at random among those allowed at this level, then a block of that kind that is
	/// not live, making a new one when all of that kind are in the game.
	/// </summary>
	public PathBlockController GetRandomPathBlock(int level)
	{
		List<int> allowedKinds = new List<int>();
		for(int i = 0; i < thePathBlockPrefabs.Length; i++)
		{
			if(thePathBlockFirstLevels[i] <= level)
			{
				allowedKinds.Add(i);
			}
		}
		int kind = allowedKinds[Random.Range(0, allowedKinds.Count)];

		for(int i = 0; i < pathBlocks.Count; i++)
		{
			if(pathBlockKinds[i] == kind && !pathBlocks[i].Alive)
			{
				return pathBlocks[i];
			}
		}

		GameObject goPathBlock = (GameObject)Instantiate(thePathBlockPrefabs[kind], new Vector3(0.0f, 0.0f, -100.0f), Quaternion.identity);
		goPathBlock.transform.parent = pathblock_cacheTransform;
		PathBlockController pathBlock = goPathBlock.GetComponent<PathBlockController>();
		pathBlock.Initialize(theGameManagerController);
		pathBlocks.Add(pathBlock);
		pathBlockKinds.Add(kind);
		return pathBlock;
	}

	public Crystal_rotator GetLittleCrystal()
	{
		if(littleCrystalCache.Count > 0)
		{
			Crystal_rotator crystal = littleCrystalCache[littleCrystalCache.Count - 1];
			littleCrystalCache.RemoveAt(littleCrystalCache.Count - 1);
			return crystal;
		}
		return ((GameObject)Instantiate(theLittleCrystalPrefab, Vector3.zero, Quaternion.identity)).GetComponent<Crystal_rotator>();
	}

	public void ReturnLittleCrystalToCache(Crystal_rotator crystal)
	{
		crystal.Cached = true;
		crystal.transform.parent = pathblock_cacheTransform;
		crystal.gameObject.SetActive(false);
		littleCrystalCache.Add(crystal);
	}

	public Object InstantiateTutorialController()
	{
		return Instantiate(theTutorialPrefab);
	}

	public void CleanUp()
	{
		System.GC.Collect();
	}
}
