/*
 * Every frame, sizes the two child GUITextures as letterbox bars, each a full screen wide and a
 * tenth of it high, so they follow resolution changes.
 */
using UnityEngine;

public class BlackBarController : MonoBehaviour {

	private GUITexture blackBarUp;
	private GUITexture blackBarDown;
	// Use this for initialization
	void Start () {
		blackBarDown = gameObject.transform.FindChild("BlackBarLower").guiTexture;
		blackBarUp = gameObject.transform.FindChild("BlackBarUpper").guiTexture;
	}
	
	// Update is called once per frame
	void Update () {
		Rect blackBarDownRect = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height / 10);
		blackBarDown.pixelInset = blackBarDownRect;

		// Insets are relative to the centre: at height 1080 this bar spans 432 to 540.
		Rect blackBarUpRect = new Rect(-Screen.width / 2, Screen.height / 2 - Screen.height / 10, Screen.width, Screen.height / 10);
		blackBarUp.pixelInset = blackBarUpRect;
	}
}
