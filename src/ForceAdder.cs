/*
 * An invisible booster: renderers are hidden at start, and the ball entering gets forceScale along
 * this object's local x axis, with player control set to isPlayerControlEnabled.
 */
using UnityEngine;

public class ForceAdder : MonoBehaviour {
	public bool isPlayerControlEnabled;
	public float forceScale = 100f;
	// Use this for initialization
	void Start () {
		renderer.enabled = false;
		gameObject.transform.FindChild("Direction").renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider other) {
		if(other.tag == "BallObj") {
			SoundController.soundController.PlaySound("BoosterSound");
			Vector3 addingForce = transform.right * forceScale;
			other.gameObject.rigidbody.AddForce(addingForce);
			PlayerController.playerController.enablePlayerControl = isPlayerControlEnabled;
		}
	}
}
