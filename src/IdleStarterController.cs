using UnityEngine;

public class IdleStarterController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Space loads the opening scene whatever the game status.
		if(Input.GetKeyDown(KeyCode.Space)) {
			Application.LoadLevel("OpeningScene");
		}
	}
}
