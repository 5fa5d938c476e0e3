using UnityEngine;

public class GUICameraController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Polls the shared flag each frame; pausing and the ending switch it off.
		camera.enabled = Global.isRenderUICamera;
	}
}
