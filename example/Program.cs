/*
 * Builds the level once, then reads commands from standard input until it ends, each line split on
 * spaces. Run turns a command into simulated input, frames, messages or a state report, and
 * returns false so Main prints "not understood". Every command works on the one shared scene that
 * Host holds.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the level scene and plays the engine's part, one typed command a line, until
/// the input ends. The README lists the commands.
/// </summary>
static class Program
{
	static readonly string [] Shown = { "ObjectiveDialog", "PauseDialog", "GameButtons", "BTN", "Hang", "GameOverDialog", "GameCompleteDialog", "buttonCheck", "steerCheck", "joyStickCheck", "Left", "Right", "STEER", "Custom D-Pad-like Joystick" };

	static void Main ()
	{
		Level level = new Level ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// Blank or all-space lines leave no words and are skipped silently.
			string [] words = line.Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0 && !Run (level, words))
				Console.WriteLine ("not understood: " + line);
		}
	}

	static bool Run (Level level, string [] words)
	{
		float h, v;
		int n;
		switch (words [0]) {
		case "axis":
			// Invariant culture means "0.5" parses the same under any locale. GamePlayScript
			// copies these axes into PlayerPrefs only while the game is started and not paused.
			if (words.Length != 3 || !float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out h) || !float.TryParse (words [2], NumberStyles.Float, CultureInfo.InvariantCulture, out v))
				return false;
			Input.SetAxis ("Horizontal", h);
			Input.SetAxis ("Vertical", v);
			return true;
		case "key":
			if (words.Length != 3 || words [1] != "space" || (words [2] != "down" && words [2] != "up"))
				return false;
			// A press counts for GetKeyDown only until the end of the next frame, because Frame
			// clears the pressed keys.
			Input.SetKey (KeyCode.Space, words [2] == "down");
			return true;
		case "frames":
			// Each frame advances 0.02 seconds times timeScale, so "frames 150" is 3 seconds at
			// timeScale 1. A zero or negative count runs no frame.
			if (words.Length != 2 || !int.TryParse (words [1], out n))
				return false;
			for (int i = 0; i < n; i++)
				Host.Frame ();
			return true;
		case "click":
			// Named also finds inactive objects. Host.Send then reaches them and their disabled
			// scripts, unlike SendMessage.
			if (words.Length < 3 || words.Length > 4 || Level.Named (words [1]) == null)
				return false;
			// A missing method is reported but still counts as understood.
			if (!Host.Send (Level.Named (words [1]), words [2], words.Length == 4 ? words [3] : null))
				Console.WriteLine ("no script on " + words [1] + " has " + words [2]);
			return true;
		case "enter":
		case "stay":
		case "exit":
			if (words.Length != 3 || Level.Named (words [1]) == null || Level.Named (words [2]) == null)
				return false;
			// "enter" becomes "OnTriggerEnter". The first object receives the message, and the
			// second object's collider is the argument.
			Level.Named (words [1]).SendMessage ("OnTrigger" + char.ToUpper (words [0] [0]) + words [0].Substring (1), Level.Named (words [2]).GetComponent<Collider> ());
			return true;
		case "show":
			Show (level);
			return true;
		}
		return false;
	}

	static void Show (Level level)
	{
		Transform t = level.soldier.transform;
		Console.WriteLine ("soldier at " + t.position + " facing " + t.localEulerAngles + ", mode " + string.Join (", ", level.Modes ().Where (m => m.enabled).Select (m => m.GetType ().Name)) + ", gravity " + (level.soldier.GetComponent<Rigidbody> ().useGravity ? "on" : "off"));
		Console.WriteLine ("animator " + level.anim.runtimeAnimatorController.name + ", true: " + string.Join (", ", level.anim.parameters.Where (p => p.Value).Select (p => p.Key)));
		Console.WriteLine ("camera target " + Level.Named ("MainCamera").GetComponent<EVP.VehicleCameraController> ().target.name + ", timeScale " + Time.timeScale + ", paused " + PauseMenuScript.isGamePaused + ", started " + GamePlayScript.isGameStarted);
		// activeSelf is the object's own flag, so a child can count as shown while its parent is
		// hidden.
		Console.WriteLine ("shown: " + string.Join (", ", Shown.Where (name => Level.Named (name).activeSelf)));
		Transform starOn = Level.Named ("StarOn").transform;
		Console.WriteLine ("rings " + RingsControlScript.ringsCount + " of " + RingsControlScript.totalRings + ", stars shown " + Enumerable.Range (0, 3).Count (i => starOn.GetChild (i).GetComponent<Image> ().enabled) + ", Level1Stars saved " + PlayerPrefs.GetInt ("Level1Stars") + ", Controls " + PlayerPrefs.GetInt ("Controls"));
		Console.WriteLine ("scene asked " + (Application.sceneAsked ?? "none") + ", address opened " + (Application.urlOpened ?? "none"));
		// Objects are appended when created, so the last clone is the newest.
		Transform [] spawned = Host.objects.Where (go => go.name == "Ball(Clone)").Select (go => go.transform).ToArray ();
		if (spawned.Length > 0)
			Console.WriteLine ("spawned " + spawned.Length + ", the last at " + spawned [spawned.Length - 1].position + " turned " + spawned [spawned.Length - 1].localEulerAngles + " scaled " + spawned [spawned.Length - 1].localScale);
		// The call log is cleared only with the scene, so each show repeats every earlier call.
		foreach (string call in AndroidJavaObject.calls)
			Console.WriteLine ("android: " + call);
	}
}
