/*
 * A pickup: the first time the object tagged BallObj enters its trigger, it moves the progress bar
 * by thisProgressCounter, changes a GUI material, plays a sound, may store its position as the
 * respawn point, adds health up to the cap and passes timeMinus to addTime, then marks itself
 * collected. From then on LateUpdate eases it toward the ball in x and y and destroys it once
 * their x gap is 0.2 or less. It spins by rotationSpeed degrees per second every frame, collected
 * or not.
 */
using UnityEngine;

public class AimObjController : MonoBehaviour {
	public enum ElementType {
		Methane = 0,
		Ammonia = 1,
		Water = 2,
		Hydrogen = 3
	}

	public ElementType currElementType;
	private GameObject ballObj;
	public bool isCheckPoint = true;
	public Vector3 rotationSpeed;
	public float healthNumber = 1f;
	public int timeMinus = -1;
	public Color[] lerpColor;
	public bool isCollected;
	private float dampVelocityX;
	private float dampVelocityY;
	public float dampSmoothTime = 0.2f;
	public int thisProgressCounter;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void LateUpdate () {
		if(isCollected) {
			// The ball is looked up by tag on each frame of the follow.
			ballObj = GameObject.FindWithTag("BallObj");
			float yCoord = Mathf.SmoothDamp(gameObject.transform.position.y, ballObj.transform.position.y, ref dampVelocityY, dampSmoothTime);
			float xCoord = Mathf.SmoothDamp(gameObject.transform.position.x, ballObj.transform.position.x, ref dampVelocityX, dampSmoothTime);
			gameObject.transform.position = new Vector3(xCoord, yCoord, gameObject.transform.position.z);
			float xDistance = gameObject.transform.position.x - ballObj.transform.position.x;
			if(Mathf.Abs(xDistance) <= 0.2f) {
				Destroy(gameObject);
			}
		}
        transform.Rotate(rotationSpeed.x * Time.deltaTime, rotationSpeed.y * Time.deltaTime, rotationSpeed.z * Time.deltaTime);
	}

	void ColorLerp() {
		float effectValue = Mathf.PingPong(Time.time, 1);
		gameObject.transform.FindChild("MainSphere").renderer.material.color = Color.Lerp(lerpColor[0], lerpColor[1], effectValue);
	}

	void OnTriggerEnter(Collider other) {
		if(other.tag == "BallObj" && !isCollected) {
			PlayerProperty.playerProperty.MoveProgressBar(thisProgressCounter);
            GUIElementsController.guiElementController.changeMaterial();
			SoundController.soundController.PlaySound("PowerUpSound");
			if(isCheckPoint) {
				PlayerProperty.playerProperty.respawnPosition = transform.position;
			}
            
			// For example, cur 2.5, healthNumber 1 and total 3 give 3.5, which is not below 3, so
			// health is set to 3.
			if(PlayerProperty.playerProperty.curBallHealth + healthNumber < PlayerProperty.playerProperty.totalBallHealth) {
				PlayerProperty.playerProperty.curBallHealth += healthNumber;
			} else {
				PlayerProperty.playerProperty.curBallHealth = PlayerProperty.playerProperty.totalBallHealth;
			}
             
			isCollected = true;
			PlayerProperty.playerProperty.addTime(timeMinus);
		}
	}
}
