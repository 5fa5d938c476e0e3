/*
 * At start, sizes this GUITexture's inset to cover the full screen.
 */
using UnityEngine;

public class FullScreenBlackLayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Rect fullScreenRect = new Rect(-Screen.width/2, -Screen.height / 2, Screen.width, Screen.height);
		guiTexture.pixelInset = fullScreenRect;
	}
}
