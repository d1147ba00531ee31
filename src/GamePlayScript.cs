using UnityEngine;

/// <summary>
/// Shows the in-game panels, rates the level when it is complete, and hands the stick's axes to the
/// scripts that read them from PlayerPrefs.
/// </summary>
public class GamePlayScript : MonoBehaviour {

	public static bool isGameStarted = false;
	public GameObject gameButtons, gameOverDialog, gameCompleteDialog;

	void Start () {
		isGameStarted = false;
	}

	void Update () {
		// SoliderControllerScript and the mode scripts read the stick under these keys.
		if (isGameStarted && !PauseMenuScript.isGamePaused) {
			PlayerPrefs.SetFloat ("HorizintalValue", Input.GetAxis ("Horizontal"));
			PlayerPrefs.SetFloat ("VerticalValue", Input.GetAxis ("Vertical"));
		}
	}

	public void ShowGameButtons () {
		gameButtons.SetActive (true);
	}

	public void ShowGameOver () {
		gameButtons.SetActive (false);
		gameOverDialog.SetActive (true);
	}

	public void ShowGameComplete () {
		gameButtons.SetActive (false);
		// RingsControlScript counts the last pin just after this call, so the rating waits a moment.
		Invoke ("RateLevel", 0.1f);
	}

	void RateLevel () {
		StarClass.CheckLevelProgress ();
		if (StarClass.isLevelTargetCompleted) {
			// RatingMethod finds "StarOn" inside the dialog, so the dialog is shown first.
			gameCompleteDialog.SetActive (true);
			StarClass.RatingMethod ();
		} else {
			gameOverDialog.SetActive (true);
		}
	}
}
