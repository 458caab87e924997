using UnityEngine;

public class AtomSignalRotation : MonoBehaviour {

	public float speedRotation = 4;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns speedRotation degrees about Y every frame, so speed follows frame rate: 4 at 60
		// fps is 240 degrees a second.
		transform.Rotate (0, speedRotation, 0);
	}
}
