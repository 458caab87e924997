using UnityEngine;

public class RotateFan : MonoBehaviour 
{
	/// <summary>
	/// Degrees per frame, so spin speed depends on frame rate.
	/// </summary>
	private float speedRotation = 2.0f;
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate(0, speedRotation, 0);
	}
}
