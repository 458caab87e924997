using UnityEngine;

public class MagnetFieldRotator : MonoBehaviour {

	public float speedRotation = 4;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		// Scaling by deltaTime makes the spin speed degrees per second, independent of frame rate:
		// 4 gives one full turn every 90 seconds.
		transform.Rotate( Time.deltaTime * speedRotation, 0f, 0f);
	}
}
