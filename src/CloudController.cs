/*
 * Each frame, turns this object to face the assigned camera transform, if one is set.
 */
using UnityEngine;

public class CloudController : MonoBehaviour {
	
	public Transform theCameraTransform;
	
	public Transform myTransform;
	
	public CloudController ()
	{

	}
	
	void Awake ()
	{
		// Cached once here so that Update can reuse it each frame.
		myTransform = transform;
	}
	
	
	void Update ()
	{
		if (theCameraTransform) {
			myTransform.LookAt (theCameraTransform.position);
		}
	}
}
