/*
 * Moves the camera to chase the ball along x at a capped speed, shifts it between two heights with
 * fixed tilts, and adds a decaying side-to-side shake. Update edits originalPosition, the unshaken
 * base, then adds shake offsets on top. GoUp, GoDown and Shake only set state that Update
 * consumes, and Reset restores the pose captured in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraController : MonoBehaviour {
	public GameManagerController theGameManagerController;
	public MeshSphereController theMeshSphereController;
	private Transform myTransform;
	public Transform theBallTransform;
	public bool shaking;
	public float startShakeAmplitude;
	public float shakingAmplitude;
	/// <summary>
	/// Base position without shake offset; every frame the transform is set from it before any
	/// shake is applied.
	/// </summary>
	public Vector3 originalPosition;
	public float followSpeed;
	public Quaternion originalRotation;
	public Vector3 startPosition;
	public Quaternion startRotation;
	public float boostTransitionSpeed;
	public bool cameraGoUP;
	public bool cameraGoDOWN;

	void Awake() {
		myTransform=transform;
		startPosition=myTransform.position;
		startRotation=myTransform.rotation;
		originalPosition=startPosition;
		originalRotation=startRotation;
	}

	public void Reset() {
		shaking=false;
		cameraGoDOWN=false;
		cameraGoUP=false;
		myTransform.position=startPosition;
		myTransform.rotation=startRotation;
		originalPosition=startPosition;
		originalRotation=startRotation;
	}

	// Update is called once per frame
	void Update () {
		// Follow ball.
		if (theBallTransform.position.x!=originalPosition.x) {
			// Steps at most followSpeed*deltaTime per frame and snaps when closer; speed 10 at
			// 0.02 s moves 0.2 toward a ball 1 unit away.
			if (theBallTransform.position.x>originalPosition.x+followSpeed*Time.deltaTime) {
				originalPosition.x+=followSpeed*Time.deltaTime;
			} else if (theBallTransform.position.x<originalPosition.x-followSpeed*Time.deltaTime) {
				originalPosition.x-=followSpeed*Time.deltaTime;
			} else {
				originalPosition=new Vector3(theBallTransform.position.x,originalPosition.y,originalPosition.z);
			}
		}
		if (cameraGoUP) {
			// Uses the game manager's delta time, clamps at height 11 and clears the flag; since
			// this branch is tested first, a GoDown during a climb only starts once the climb
			// ends.
			if (originalPosition.y+theGameManagerController.gameDeltaTime*boostTransitionSpeed>11) {
				originalPosition=new Vector3(originalPosition.x,11,originalPosition.z);
				cameraGoUP=false;
			} else {
				originalPosition=new Vector3(originalPosition.x,
					originalPosition.y+theGameManagerController.gameDeltaTime*boostTransitionSpeed,
					originalPosition.z);
			}
			Quaternion destinyRotation=new Quaternion();
			destinyRotation.eulerAngles=new Vector3(40,0,0);
			myTransform.rotation=destinyRotation;
		} else if (cameraGoDOWN) {
			// Descent clamps at 5.5, and only on arrival is the tilt set to 34 degrees.
			if (originalPosition.y-theGameManagerController.gameDeltaTime*boostTransitionSpeed<5.5f) {
				originalPosition=new Vector3(originalPosition.x,5.5f,originalPosition.z);
				Quaternion destinyRotation=new Quaternion();
				destinyRotation.eulerAngles=new Vector3(34,0,0);
				myTransform.rotation=destinyRotation;
				cameraGoDOWN=false;
			} else {
				originalPosition=new Vector3(originalPosition.x,
					originalPosition.y-theGameManagerController.gameDeltaTime*boostTransitionSpeed,
					originalPosition.z);
			}
		}
		myTransform.position=originalPosition;
		// Shake.
		if (shaking) {
			if (Mathf.Abs(shakingAmplitude)<0.05f) {
				shaking=false;
				myTransform.position=originalPosition;
			} else {
				// Each frame flips the offset's side and shrinks it by deltaTime*0.5; from 0.3 at
				// 0.02 s the offsets run -0.29, +0.28, until below 0.05.
				if (shakingAmplitude>0) {
					shakingAmplitude-=Time.deltaTime*0.5f;
					shakingAmplitude*=-1;
					myTransform.position = new Vector3 (originalPosition.x + shakingAmplitude,
						originalPosition.y, originalPosition.z);
				} else {
					shakingAmplitude*=-1;
					shakingAmplitude-=Time.deltaTime*0.5f;
					myTransform.position = new Vector3 (originalPosition.x + shakingAmplitude,
						originalPosition.y, originalPosition.z);
				}
			}
		}
	}
	public void Shake() {
		shaking=true;
		shakingAmplitude=startShakeAmplitude;
		originalPosition=myTransform.position;
	}
	public void GoUp() {
		cameraGoUP=true;
		cameraGoDOWN=false;
	}
	public void GoDown() {
		cameraGoDOWN=true;
	}
}
