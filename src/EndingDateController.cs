using UnityEngine;

public class EndingDateController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshed every frame with local time in the current culture's format.
		gameObject.guiText.text = System.DateTime.Now.ToString();
	}
}
