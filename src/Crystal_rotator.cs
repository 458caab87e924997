using UnityEngine;

/// <summary>
/// A little crystal: it turns in place, and while the magnet is on a crystal within reach ahead of
/// the ball moves toward it, so the trigger catches it. Cached is true while it waits in the pool.
/// </summary>
public class Crystal_rotator : MonoBehaviour
{
	public bool Cached;
	public float speedRotation = 4.0f;
	public float magnetReach = 8.0f;
	public float magnetSpeed = 20.0f;
	private MeshSphereController theMeshSphereController;
	private Transform myTransform;

	void Start ()
	{
		myTransform = transform;
		theMeshSphereController = GameObject.Find("Sphere").GetComponent<MeshSphereController>();
	}

	void Update ()
	{
		myTransform.Rotate(0, speedRotation, 0);

		if(Cached || !theMeshSphereController.is_Magnet)
		{
			return;
		}
		Vector3 ball = theMeshSphereController.myTransform.position;
		if(myTransform.position.z >= ball.z && Vector3.Distance(myTransform.position, ball) < magnetReach)
		{
			myTransform.position = Vector3.MoveTowards(myTransform.position, ball, magnetSpeed * Time.deltaTime);
		}
	}
}
