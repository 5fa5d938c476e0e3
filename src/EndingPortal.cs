/*
 * When the ball enters, runs the ending: it disables the pause button and UI camera, sets
 * Global.gameStatus to Ending, unfreezes the ball, records the ball's and rig's start positions
 * and starts StartAnimation. That coroutine hides the timeGUIArr texts, calls FadeSound on BGM,
 * and starts ResetCameraAngle, MoveToEarth and ShowBlackBar side by side. After 5 seconds it
 * starts StartSunShaft, which ends with the credits, a fade to black and a load of OpeningScene.
 * The coroutines share ballObj, the stored positions and the camera's SunShafts intensity.
 */
using UnityEngine;
using System.Collections;

public class EndingPortal : MonoBehaviour {

	public GameObject aimObj;
	public float travelTime;
	public GameObject mainCamera;
	public GameObject endPosition;

	public GameObject blueEarth;
	public GameObject whiteEarth;
	public GameObject[] blackBar;
	public GameObject[] timeGUIArr;
	public GameObject[] endTextGUIArr;
	public GameObject drawMeshObj;
	public GameObject creditObj;
	public GUITexture blackScreen;
    
	private Vector3 originBallPos;
	private Vector3 originPlayerControllerPos;
	private Vector3 aimPlayerControllerPos;
	private GameObject ballObj;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		if(other.tag == "BallObj") {
			PlayerProperty.playerProperty.SetPauseButtonEnable(false);
			Global.isRenderUICamera = false;
			Global.gameStatus = Global.GameStatus.Ending;
			ballObj = other.gameObject;
			// Cleared for the scripted flight; MoveToEarth freezes z position and x and y rotation
			// again afterwards.
			ballObj.rigidbody.constraints = RigidbodyConstraints.None;
			originBallPos = ballObj.transform.position;
			originPlayerControllerPos = PlayerController.playerController.transform.position;
			// The rig's target is 30 units back along z from aimObj.
			aimPlayerControllerPos = new Vector3(aimObj.transform.position.x, aimObj.transform.position.y, aimObj.transform.position.z - 30);
			SoundController.soundController.PlaySound("PortalSound");
			StartCoroutine(StartAnimation());
		}
	}

	private IEnumerator StartAnimation() {
		foreach(GameObject obj in timeGUIArr) {
			obj.guiText.enabled = false;
		}
		SoundController.soundController.FadeSound("BGM");
		SoundController.soundController.PlaySound("EndingSound");
		drawMeshObj.SetActiveRecursively(false);
		StartCoroutine(ResetCameraAngle());
		StartCoroutine(MoveToEarth());
		StartCoroutine(ShowBlackBar());
		// StartSunShaft begins 5 seconds in, whatever travelTime is.
		yield return new WaitForSeconds(5f);
		StartCoroutine(StartSunShaft());
		yield return null;
	}

	private IEnumerator ResetCameraAngle() {
		Vector3 startVec = PlayerController.playerController.transform.rotation.eulerAngles;
		Vector3 endVec = Vector3.zero;
		float timeCounter = 0f;
		while(timeCounter <= 2f) {
			timeCounter += Time.deltaTime;
			// Each angle turns the short way; timeCounter / 2 passes 1 on the last frame and
			// Mathf.LerpAngle clamps, so the rotation ends at zero.
			PlayerController.playerController.transform.rotation = Quaternion.Euler(new Vector3(Mathf.LerpAngle(startVec.x, endVec.x, timeCounter / 2f), Mathf.LerpAngle(startVec.y, endVec.y, timeCounter / 2f), Mathf.LerpAngle(startVec.z, endVec.z, timeCounter / 2f)));
			yield return null;
		}
		yield return null;
	}

	private IEnumerator ShowBlackBar() {
		blackBar[0].guiTexture.enabled = true;
		blackBar[1].guiTexture.enabled = true;
		Color color0 = Color.clear;
		Color color1 = Color.black;
		float timeCounter = 0f;
		while(timeCounter <= 2f) {
			timeCounter += Time.deltaTime;
			// Lerp clamps, so both bars end fully black.
			blackBar[0].guiTexture.color = Color.Lerp(color0, color1, timeCounter / 2f);
			blackBar[1].guiTexture.color = Color.Lerp(color0, color1, timeCounter / 2f);
			yield return null;
		}
		yield return null;
	}
	private IEnumerator MoveToEarth() {
		PlayerController.playerController.enablePlayerControl = false;
		float timeCounter = 0f;
		while(timeCounter <= travelTime) {
			timeCounter  += Time.deltaTime;
			// Positions are set directly each frame and land on their targets once the ratio
			// passes 1.
			ballObj.transform.position = Vector3.Lerp(originBallPos, aimObj.transform.position, timeCounter / travelTime);
			PlayerController.playerController.transform.position = Vector3.Lerp(originPlayerControllerPos, aimPlayerControllerPos, timeCounter / travelTime);
			yield return null;
		}
		
		ballObj.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		yield return new WaitForSeconds(5f);
		whiteEarth.SetActiveRecursively(false);
		blueEarth.SetActiveRecursively(true);
        
		timeCounter = 0f;
		Vector3 startPos = PlayerController.playerController.transform.position;
		Vector3 endPos = endPosition.transform.position;
		while(timeCounter <= 10f) {
			timeCounter += Time.deltaTime;
			// t / 4 clamps after 4 seconds, holding intensity at 1.2 while the rig keeps moving to
			// endPosition until 10 seconds; StartSunShaft also writes this value.
			mainCamera.GetComponent<SunShafts>().sunShaftIntensity= Mathf.Lerp(40f, 1.2f, timeCounter / 4f);
			PlayerController.playerController.transform.position = Vector3.Lerp(startPos, endPos, timeCounter / 10f);
			yield return null;
		}
		yield return null;
	}

	private IEnumerator StartSunShaft() {
		float timeCounter = 0f;
		yield return new WaitForSeconds(2.9f);
		whiteEarth.SetActiveRecursively(false);
		// This happens 7.9 seconds after StartAnimation began.
		ballObj.SetActiveRecursively(false);
		while(timeCounter <= 1f) {
			timeCounter  += Time.deltaTime;
			// Ramps intensity from 0.98 to 100 over one second; Lerp clamps past that.
			mainCamera.GetComponent<SunShafts>().sunShaftIntensity = Mathf.Lerp(0.98f, 100f, timeCounter);
			yield return null;
		}
		// These waits add up to 17.5 seconds before the credits appear.
		yield return new WaitForSeconds(2f);
		yield return new WaitForSeconds(2f);
		yield return new WaitForSeconds(3f);
		yield return new WaitForSeconds(9f);
		yield return new WaitForSeconds(1.5f);
		
		creditObj.SetActiveRecursively(true);
		Vector3 creditEndPosition = new Vector3(545, 695, 2678);
		Vector3 creditStartPosition = creditObj.transform.position;
		timeCounter = 0f;
		while(timeCounter < 20f) {
			timeCounter += Time.deltaTime;
			// The loop ends at 20 seconds but the lerp divides by 60, so the credits cover a third
			// of the way to creditEndPosition.
			creditObj.transform.position = Vector3.Lerp(creditStartPosition, creditEndPosition, timeCounter / 60f);
			yield return null;
		}
		blackScreen.enabled = true;
		float counter = 0f;
		Color startColor = Color.clear;
		Color endColor = Color.black;
		// Fades the screen to black over 2 seconds before OpeningScene loads.
		while(counter < 2f) {
			counter += Time.deltaTime;
			blackScreen.color = Color.Lerp(startColor, endColor, counter / 2f);
			yield return null;
		}
		
		Application.LoadLevel("OpeningScene");
		yield return null;
	}
}
