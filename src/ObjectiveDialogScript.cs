/*
 * Shows the objective panel with time frozen. On OK it marks the game as started, sets time back
 * to normal speed, and asks GamePlayScript to show its gameplay buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveDialogScript : MonoBehaviour {

	AudioSource sound;

	// Use this for initialization
	void Start () {
		// Play stays frozen until OkButtonClicked sets timeScale back to 1.
		Time.timeScale = 0;

	}

	public void ShowObjectiveDialog(){
		gameObject.SetActive (true);
	}
	public void HideObjectiveDialog(){
		gameObject.SetActive (false);
	}
	public void OkButtonClicked(){

		GamePlayScript.isGameStarted = true;
		Time.timeScale = 1;
		HideObjectiveDialog ();
		FindObjectOfType<GamePlayScript> ().ShowGameButtons ();
	}


}
