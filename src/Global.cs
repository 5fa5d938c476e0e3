/*
 * Static game status and UI-camera switch shared across the scripts.
 */
using UnityEngine;

public class Global {

	public enum GameStatus{
		InGame = 0,
		Paused = 1,
		Ending = 2
	}

	public static GameStatus gameStatus;
	public static bool isRenderUICamera = true;
}
