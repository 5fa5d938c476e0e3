/*
 * Moves the child DestoryerTrigger back and forth between its start position and the child
 * AimPoint, each leg taking travelTime seconds. For example, travelTime 2 gives the outward leg
 * over 0 to 2 seconds and the return over 2 to 4 seconds.
 */
using UnityEngine;

public class FloatDestoryerController : MonoBehaviour {

	public float travelTime;

	private GameObject destoryerObj;
	private GameObject aimPositionObj;
	private Vector3 originPositionVec;
	private float timeCounter;
	// Use this for initialization
	void Start () {
		destoryerObj = gameObject.transform.FindChild("DestoryerTrigger").gameObject;
		aimPositionObj = gameObject.transform.FindChild("AimPoint").gameObject;
		originPositionVec = destoryerObj.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		MovementControl();
		
	}

	private void MovementControl() {
		timeCounter += Time.deltaTime;
		if(timeCounter <= travelTime) {
			destoryerObj.transform.position = Vector3.Lerp(originPositionVec, aimPositionObj.transform.position, timeCounter / travelTime);
		} else if(timeCounter > travelTime && timeCounter <= 2 * travelTime) {
			destoryerObj.transform.position = Vector3.Lerp(aimPositionObj.transform.position, originPositionVec, (timeCounter - travelTime) / travelTime);
		} else {
			// Past 2 × travelTime, one frame only resets the counter and leaves the trigger where
			// the last return step put it.
			timeCounter = 0;
		}
	}
}
