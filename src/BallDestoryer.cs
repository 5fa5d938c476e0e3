/*
 * A kill zone: when the object tagged BallObj enters, it respawns the ball through PlayerProperty,
 * plays the death sound and passes timeAdd to addTime.
 */
using UnityEngine;

public class BallDestoryer : MonoBehaviour {

	public Transform respawnPosition;
	public int timeAdd = 5;

	private PlayerController playerController {
		get {
			return PlayerController.playerController;
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other) {
		if(other.tag == "BallObj") {
			PlayerProperty.playerProperty.RespawnBall();
			SoundController.soundController.PlaySound("DeathSound");
			PlayerProperty.playerProperty.addTime(timeAdd);
		}
	}
}
