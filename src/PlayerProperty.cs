/*
 * Holds the player's shared state behind a static instance set in Awake: ball health, respawn
 * point, play clock and progress bar. Start must run after the ball and bar are placed, since it
 * records the ball's position as the first respawn point and the bar's x as the origin that
 * MoveProgressBar adds progressCounter times progressStep to. Update advances the clock only while
 * InGame.
 */
using UnityEngine;

public class PlayerProperty : MonoBehaviour {

	public static PlayerProperty playerProperty;
	public float totalBallHealth = 3f;
	public float curBallHealth = 3f;
	public Vector3 respawnPosition;
	public float gameTime;
	public GUIText timeText;
	public GameObject progressBar;
	public float progressStep;
	public GamePauseController pauseController;

	private GameObject ballObj;
	private float progressBarStartX;

	void Awake () {
		playerProperty = this;
	}

	// Use this for initialization
	void Start () {
		ballObj = GameObject.FindWithTag("BallObj");
		respawnPosition = ballObj.transform.position;
		progressBarStartX = progressBar.transform.position.x;
	}

	// Update is called once per frame
	void Update () {
		// The clock stops while paused and in the ending.
		if(Global.gameStatus == Global.GameStatus.InGame) {
			gameTime += Time.deltaTime;
		}
		// For 125.7 s, (int) gives 125, then 125 / 60 is 2 and 125 % 60 is 5, shown as 02:05.
		timeText.text = string.Format("{0:00}:{1:00}", (int)gameTime / 60, (int)gameTime % 60);
	}

	public void addTime(int seconds) {
		gameTime += seconds;
	}

	public void RespawnBall() {
		ballObj.transform.position = respawnPosition;
		ballObj.rigidbody.velocity = Vector3.zero;
	}

	public void MoveProgressBar(int progressCounter) {
		Vector3 barPosition = progressBar.transform.position;
		barPosition.x = progressBarStartX + progressCounter * progressStep;
		progressBar.transform.position = barPosition;
	}

	public void SetPauseButtonEnable(bool isEnabled) {
		pauseController.enabled = isEnabled;
	}
}
