/*
 * Keeps the latest instance in a static field from Awake, and each Update turns
 * enablePlayerControl into curControlType: true gives DrawControl, false NoControl.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public enum ControlType {
		DrawControl = 0,
		NoControl = 1
	}

	public static PlayerController playerController;
	public ControlType curControlType;
	public bool enablePlayerControl = true;
	public Vector3 worldUpVec;

	void Awake () {
		playerController = this;
	}

	// Update is called once per frame
	void Update () {
		if(enablePlayerControl) {
			curControlType = ControlType.DrawControl;
		} else {
			curControlType = ControlType.NoControl;
		}
	}
}
