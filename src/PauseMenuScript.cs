/*
 * Pauses and resumes play by changing Time.timeScale along with the dialog's visibility, and lets
 * the player pick a control scheme. The static isGamePaused flag can be read without a reference
 * to this object. Each control option stores 1, 2 or 3 under the "Controls" PlayerPrefs key and
 * shows only the matching check mark and input widgets.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuScript : MonoBehaviour {

	public static bool isGamePaused = false;
	GameObject buttonschecked, steeringchecked , joyStickchecked;
	GameObject Steering , LeftButton , RightButton, joyStick;
	int busNo;
	// Use this for initialization
	void Awake () {
		// GameObject.Find returns only active objects, so every check mark and control widget must
		// be active when Awake runs. An inactive one comes back null, and the later SetActive call
		// on it throws.
		steeringchecked = GameObject.Find ("steerCheck");
		buttonschecked = GameObject.Find ("buttonCheck");

		joyStickchecked = GameObject.Find ("joyStickCheck");
		Steering = GameObject.Find ("STEER");
		LeftButton = GameObject.Find ("Left");
		RightButton = GameObject.Find ("Right");
		joyStick = GameObject.Find ("Custom D-Pad-like Joystick");
	}

	void Start () {
		
		// The scene starts frozen; something else has to set timeScale back to 1, as
		// ObjectiveDialogScript's OK button does.
		Time.timeScale = 0;
		// Falls back to 1 when no bus has been saved.
		busNo = PlayerPrefs.GetInt ("SelectedBus", 1);
		isGamePaused = false;
	}

	public void ShowPauseDailog(){
		gameObject.SetActive (true);
		Time.timeScale = 0;
	}
	public void HidePauseDialog(){
		gameObject.SetActive (false);
		Time.timeScale = 1;
	}
	public void PauseButtonClicked(){
		isGamePaused = true;
		ShowPauseDailog ();
		Time.timeScale = 0;
		print (Time.timeScale);
	}
	public void ResumeButtonClicked(){
		Time.timeScale = 1f;
		isGamePaused = false;
		HidePauseDialog ();
	}
	/// <summary>
	/// timeScale is global and survives scene loads, so it is reset to 1 before loading; otherwise
	/// the reloaded or menu scene would start frozen.
	/// </summary>
	public void RestartButtonClicked(){
		isGamePaused = false;
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
	public void HomeButtonClicked(){
		isGamePaused = false;
		Time.timeScale = 1f;
		Application.LoadLevel ("MainMenu");
	}
	public void ButtonsOptionClicked(){
		PlayerPrefs.SetInt ("Controls", 1);
		buttonschecked.SetActive (true);
		steeringchecked.SetActive (false);
		joyStickchecked.SetActive (false);
			LeftButton.SetActive (true);
		RightButton.SetActive (true);
		joyStick.SetActive (false);
		Steering.SetActive (false);

	}
	public void SteeringOptionClicked(){
		
		PlayerPrefs.SetInt ("Controls", 2);
		buttonschecked.SetActive (false);
		steeringchecked.SetActive (true);
		joyStickchecked.SetActive (false);
		LeftButton.SetActive (false);
		RightButton.SetActive (false);
		joyStick.SetActive (false);
		Steering.SetActive (true);
	}
	public void joystickOptionClicked(){
		PlayerPrefs.SetInt ("Controls", 3);
		buttonschecked.SetActive (false);
		steeringchecked.SetActive (false);
		joyStickchecked.SetActive (true);
		Steering.SetActive (false);
		LeftButton.SetActive (false);
		RightButton.SetActive (false);
		joyStick.SetActive (true);
	}

}
