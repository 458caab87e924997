using UnityEngine;

public class RotateRocketSignal : MonoBehaviour 
{
	/// <summary>
	/// Degrees per frame, not per second; faster devices spin faster.
	/// </summary>
	public float speedRotation = 4.0f;
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate(0, speedRotation, 0);	
	}
}
