/*
 * Escape toggles between InGame and Paused through Global.gameStatus, and does nothing in any
 * other status such as Ending. Pausing stops time, lowers master volume to 0.1, shows the pause
 * screen and hides the UI camera; Resume reverses each of these.
 */
using UnityEngine;

public class GamePauseController : MonoBehaviour {

	public GameObject pauseScreenGameObject;
	private bool isStatusChanged;

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(Global.gameStatus == Global.GameStatus.InGame) {
				PauseGame();
			} else if (Global.gameStatus == Global.GameStatus.Paused ) {
				Resume();
			} else {
				return;
			}
		}
	}

	public void PauseGame() {
		Global.gameStatus = Global.GameStatus.Paused;
		Time.timeScale = 0f;
		SoundController.soundController.SetMasterVolume(0.1f);
		pauseScreenGameObject.SetActiveRecursively(true);
		Global.isRenderUICamera = false;
	}

	public void Resume() {
		Global.gameStatus = Global.GameStatus.InGame;
		Time.timeScale = 1f;
		SoundController.soundController.SetMasterVolume(1f);
		pauseScreenGameObject.SetActiveRecursively(false);
		Global.isRenderUICamera = true;
	}
}
