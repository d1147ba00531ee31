// Stand-in for Unity's value types and static services (Vector3, Quaternion, Time, Input,
// PlayerPrefs, Application, SceneManager, the coroutine waits). Input takes its keys and axes from
// the host (SetKey, SetAxis); PlayerPrefs lives in memory; Application and SceneManager only record
// the scene or address asked for, and open nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString ()
		{
			return FormattableString.Invariant ($"({x:F2}, {y:F2}, {z:F2})");
		}
	}

	// Holds its Euler angles; turning a vector applies z, then x, then y degrees, in Unity's
	// left-handed axes (a positive x pitches forward down, a positive y turns forward to the right).
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			double a = q.eulerAngles.z * Math.PI / 180, c = Math.Cos (a), s = Math.Sin (a);
			v = new Vector3 ((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
			a = q.eulerAngles.x * Math.PI / 180; c = Math.Cos (a); s = Math.Sin (a);
			v = new Vector3 (v.x, (float)(v.y * c - v.z * s), (float)(v.y * s + v.z * c));
			a = q.eulerAngles.y * Math.PI / 180; c = Math.Cos (a); s = Math.Sin (a);
			return new Vector3 ((float)(v.x * c + v.z * s), v.y, (float)(v.z * c - v.x * s));
		}
	}

	public static class Time
	{
		// The frame's time times timeScale.
		public static float deltaTime, timeScale = 1;
	}

	public enum KeyCode { Space }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> (), pressed = new HashSet<KeyCode> ();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static bool GetKey (KeyCode key) { return held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return pressed.Contains (key); }

		public static float GetAxis (string axisName)
		{
			float value;
			axes.TryGetValue (axisName, out value);
			return value;
		}

		// The host's part: a key goes down (GetKeyDown for the next frame only) or up; a stick moves.
		public static void SetKey (KeyCode key, bool down)
		{
			if (down && held.Add (key))
				pressed.Add (key);
			if (!down)
				held.Remove (key);
		}

		public static void SetAxis (string axisName, float value)
		{
			axes [axisName] = value;
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static float GetFloat (string key, float defaultValue = 0)
		{
			object value;
			return values.TryGetValue (key, out value) && value is float ? (float)value : defaultValue;
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetFloat (string key, float value) { values [key] = value; }
		public static void SetInt (string key, int value) { values [key] = value; }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string sceneAsked, urlOpened;

		public static void LoadLevel (int index) { sceneAsked = index.ToString (); }
		public static void LoadLevel (string name) { sceneAsked = name; }
		public static void OpenURL (string url) { urlOpened = url; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadSceneAsync (string sceneName)
		{
			Application.sceneAsked = sceneName;
		}
	}
}
