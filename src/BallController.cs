/*
 * Runs under a parent that holds the rigidbody, which it reads and pushes. It nudges a stalled
 * ball and turns the player rig to each floor's angle. Entering a floor tagged ActiveLevelFloor
 * retags it InactiveLevelFloor until the ball exits, so that floor can't fire again in the
 * meantime. If the floor's z angle differs from the rig's, SmoothDampAngleTo eases the rig there
 * with player control off.
 */
using UnityEngine;
using System.Collections;

public class BallController : MonoBehaviour {

	private PlayerController playerController {
		get {
			return PlayerController.playerController;
		}
	}

	[HideInInspector]
	public Vector3 worldUpVec;
	private float dampRotateVelocity;
	private float dampRotateSmoothTime = 0.3f;
	private Vector3 preBallPosition;
	private float stayTimer;
	// Use this for initialization
	void Start () {
		preBallPosition = Vector3.zero;
		worldUpVec = PlayerController.playerController.worldUpVec;
	}
	
	// Update is called once per frame
	void Update () {
		// About every 3 seconds the parent's position is compared with the one stored on the
		// previous frame, not 3 seconds earlier, and an unmoved parent gets a push of 20 along x.
		if(stayTimer <= 3f) {
			stayTimer += Time.deltaTime;
		} else {
			stayTimer = 0f;
			if(preBallPosition == transform.parent.position) {
				transform.parent.gameObject.rigidbody.AddForce(20f, 0f, 0f);
			}

		}
		preBallPosition = transform.parent.position;
	}

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "ActiveLevelFloor") {
			other.gameObject.tag = "InactiveLevelFloor";
			if(playerController.transform.eulerAngles.z != other.transform.eulerAngles.z) {
				// A turn still under way gives way to the new floor's.
				StopAllCoroutines();
				StartCoroutine(SmoothDampAngleTo(other.transform.eulerAngles));
			}
		}
	}

	void OnTriggerExit(Collider other) {
		if(other.gameObject.tag == "InactiveLevelFloor") {
			other.gameObject.tag = "ActiveLevelFloor";
		}
	}

	private IEnumerator SmoothDampAngleTo(Vector3 toEulerAngle) {
		playerController.enablePlayerControl = false;
		float timeCounter = 0f;
		while(timeCounter < dampRotateSmoothTime) {
			timeCounter += Time.deltaTime;
			float newMainCameraRotationZ = Mathf.SmoothDampAngle(playerController.transform.eulerAngles.z, toEulerAngle.z, ref dampRotateVelocity, dampRotateSmoothTime);
            playerController.transform.eulerAngles = new Vector3(playerController.transform.eulerAngles.x, playerController.transform.eulerAngles.y, newMainCameraRotationZ);
			yield return null;
		}
		// One smooth time leaves the ease short of the floor's angle, so the rig is set onto it.
		playerController.transform.eulerAngles = new Vector3(playerController.transform.eulerAngles.x, playerController.transform.eulerAngles.y, toEulerAngle.z);
		// Cleared so the next turn starts from rest.
		dampRotateVelocity = 0f;
		playerController.enablePlayerControl = true;
		// Holds the floor's Euler angles.
		worldUpVec = toEulerAngle;
		yield return null;
	}
}
