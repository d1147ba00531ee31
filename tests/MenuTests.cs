/*
 * Drives the menu and dialog scripts through the Scene helpers, then checks the scene requests,
 * time scale, pause flag and saved preferences they leave behind. Each test builds a fresh level.
 * Play runs one frame and presses OK on the objective dialog, and most tests need it before time
 * moves. Scene loads and opened URLs are read back from Application.sceneAsked and
 * Application.urlOpened, and Android calls from AndroidJavaObject.calls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void SplashAsksForMainMenuAfterThreeAndAHalfSecondsOfGameTime ()
	{
		// The objective dialog holds time still, and the splash waits on game time.
		Frames (300);
		Assert.Null (Application.sceneAsked);
		Play ();
		Frames (170);
		Assert.Null (Application.sceneAsked);
		// OK came after Play's first frame, so the 3.5 seconds run out between the 170th and 180th
		// frame after OK. The 300 frames before it count for nothing.
		Frames (10);
		Assert.Equal ("MainMenu", Application.sceneAsked);
	}

	[Fact]
	public void ObjectiveDialogHoldsTimeUntilOk ()
	{
		Frames (1);
		// With time scale 0, 50 frames of held stick leave the soldier at its start, x -410.
		Stick (0, 1, 50);
		Assert.Equal (0, Time.timeScale);
		Assert.False (GamePlayScript.isGameStarted);
		Assert.Equal (-410, body.position.x, 3);

		Level.Named ("ObjectiveDialog").GetComponent<ObjectiveDialogScript> ().OkButtonClicked ();
		Assert.True (GamePlayScript.isGameStarted);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Level.Named ("ObjectiveDialog").activeSelf);
		Assert.True (Level.Named ("GameButtons").activeSelf);
	}

	[Fact]
	public void PauseFreezesResumesRestartsAndGoesHome ()
	{
		Play ();
		PauseMenuScript pause = Level.Named ("PauseDialog").GetComponent<PauseMenuScript> ();
		pause.PauseButtonClicked ();
		Assert.True (PauseMenuScript.isGamePaused);
		Assert.Equal (0, Time.timeScale);
		Assert.True (pause.gameObject.activeSelf);

		pause.ResumeButtonClicked ();
		Assert.False (PauseMenuScript.isGamePaused);
		Assert.Equal (1, Time.timeScale);
		Assert.False (pause.gameObject.activeSelf);

		pause.PauseButtonClicked ();
		// Restart is pressed while paused, so it must clear the pause flag and time scale itself,
		// besides asking for scene "2".
		pause.RestartButtonClicked ();
		Assert.Equal ("2", Application.sceneAsked);
		Assert.False (PauseMenuScript.isGamePaused);
		Assert.Equal (1, Time.timeScale);

		pause.PauseButtonClicked ();
		pause.HomeButtonClicked ();
		Assert.Equal ("MainMenu", Application.sceneAsked);
		Assert.False (PauseMenuScript.isGamePaused);
	}

	[Fact]
	public void StickIsNotHandedOnWhilePaused ()
	{
		Play ();
		// The flag is set directly rather than through the button, so only the stick handling is
		// under test.
		PauseMenuScript.isGamePaused = true;
		Stick (0, 1);
		// While paused, the vertical axis is not copied into the VerticalValue preference, which
		// stays 0. One unpaused frame copies the 1.
		Assert.Equal (0, PlayerPrefs.GetFloat ("VerticalValue"));
		PauseMenuScript.isGamePaused = false;
		Stick (0, 1);
		Assert.Equal (1, PlayerPrefs.GetFloat ("VerticalValue"));
	}

	[Fact]
	public void EachControlsOptionIsSavedAndShowsOnlyItsWidgets ()
	{
		Play ();
		PauseMenuScript pause = Level.Named ("PauseDialog").GetComponent<PauseMenuScript> ();
		pause.PauseButtonClicked ();
		string [] widgets = { "buttonCheck", "Left", "Right", "steerCheck", "STEER", "joyStickCheck", "Custom D-Pad-like Joystick" };

		pause.ButtonsOptionClicked ();
		// Buttons, steering and joystick save 1, 2 and 3 under Controls.
		Assert.Equal (1, PlayerPrefs.GetInt ("Controls"));
		// Where keeps the order of widgets, so each expected array lists its names in that order,
		// and every widget left out must be inactive.
		Assert.Equal (new [] { "buttonCheck", "Left", "Right" }, widgets.Where (w => Level.Named (w).activeSelf));
		pause.SteeringOptionClicked ();
		Assert.Equal (2, PlayerPrefs.GetInt ("Controls"));
		Assert.Equal (new [] { "steerCheck", "STEER" }, widgets.Where (w => Level.Named (w).activeSelf));
		pause.joystickOptionClicked ();
		Assert.Equal (3, PlayerPrefs.GetInt ("Controls"));
		Assert.Equal (new [] { "joyStickCheck", "Custom D-Pad-like Joystick" }, widgets.Where (w => Level.Named (w).activeSelf));
	}

	[Fact]
	public void ShareStartsTheChooserAndRateOpensTheMarket ()
	{
		Play ();
		ShareAndRate share = Level.Named ("Share").GetComponent<ShareAndRate> ();
		share.OnAndroidTextSharingClick ();
		// The click itself makes no Android call. The intent is built and the chooser started on
		// the following frame.
		Assert.Empty (AndroidJavaObject.calls);
		Frames (1);
		string calls = string.Join ("\n", AndroidJavaObject.calls);
		Assert.Contains ("setAction (android.content.Intent.ACTION_SEND)", calls);
		Assert.Contains ("setType (text/plain)", calls);
		Assert.Contains ("putExtra (android.content.Intent.EXTRA_SUBJECT, ", calls);
		Assert.Contains ("putExtra (android.content.Intent.EXTRA_TEXT, https://play.google.com/store/apps/details?id=", calls);
		// EndsWith requires starting the chooser to be the last call, after the action, type and
		// both extras.
		Assert.EndsWith ("currentActivity.startActivity (android.content.Intent.createChooser (android.content.Intent, Share Via))", calls);

		share.RateUs ();
		Assert.Equal ("market://details?id=YOUR_ID", Application.urlOpened);
	}
}
