/*
 * On ball entry, has the wall explode, plays a sound and deactivates this trigger.
 */
using UnityEngine;

public class WallBreakTrigger : MonoBehaviour {

	public GameObject wallObj;

	void OnTriggerEnter(Collider other) {
		if(other.tag == "BallObj") {
			wallObj.GetComponent<WallExplosionController>().ExplodeWall();
			SoundController.soundController.PlaySound("BreakWallSound");
			gameObject.SetActive(false);
		}
	}
}
