/*
 * At start, pins two world objects near the top screen corners, using offsets scaled from a
 * 1920×1080 layout, and keeps each object's own z.
 */
using UnityEngine;

public class GameObjGUIController : MonoBehaviour {

	public GameObject leftUpCornerGUIObj;
	public GameObject rightUpCornerGUIObj;

	// Use this for initialization
	void Start () {
		// Depth is the z gap to the camera; on 1280×720 this puts the point 26.7 px from the left
		// and 23.3 px below the top.
		Vector3 pos1 = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 40f / 1920f, Screen.height - (Screen.height * 35f / 1080f), leftUpCornerGUIObj.transform.position.z - Camera.main.transform.position.z));
		pos1.z = leftUpCornerGUIObj.transform.position.z;
		leftUpCornerGUIObj.transform.position = pos1;

		Vector3 pos2 = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width - (Screen.width * 180f / 1920f), Screen.height - (Screen.height * 55f / 1080f), rightUpCornerGUIObj.transform.position.z - Camera.main.transform.position.z));
		pos2.z = rightUpCornerGUIObj.transform.position.z;
		rightUpCornerGUIObj.transform.position = pos2;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
