/*
 * Orbits this object around fatherTransform's position on the world Y axis every frame, then turns
 * it to face the fixed point (0, 1, -10).
 */
using UnityEngine;

public class MagnetLittleController : MonoBehaviour
{
    public Transform myTransform;
    public Transform fatherTransform;
    public float speedRotation = 4f;    // wolny lub szybki obrot

	void Start ()
    {
        // Replaces any inspector value, so the object always moves itself.
        myTransform = GetComponent<Transform>();
	}
	
	void Update ()
    { 
             // The angle is in degrees, so 4 gives four degrees per second.
             myTransform.RotateAround(fatherTransform.position, new Vector3(0, 10, 0), Time.deltaTime * speedRotation);
                                       myTransform.LookAt(new Vector3(0, 1, -10));
	}
}
