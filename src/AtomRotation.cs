using UnityEngine;

public class AtomRotation : MonoBehaviour {

	public float speedRotation = 4;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns speedRotation degrees about Z every frame, so speed follows frame rate: 4 at 60
		// fps is 240 degrees a second.
		transform.Rotate (0, 0, speedRotation);
	}
}
