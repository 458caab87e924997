/*
 * Declares an empty MonoBehaviour with no fields or behaviour.
 */
using Soomla;
using Soomla.Store;
using UnityEngine;

public class StoreKitGUIManager : MonoBehaviour {
	
}
