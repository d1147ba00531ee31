// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). Unity cannot run here: this plain stand-in keeps the scene as a list
// of objects and calls the scripts' message methods by name. Host is the host's part: it runs a
// frame, sends a message and clears the scene. No physics, animation playback or rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Copies the name, tag, transform values and components; not the children.
		public static GameObject Instantiate (GameObject original)
		{
			GameObject copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			copy.SetActive (false);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Skip (1))
				copy.components.Add (c.CloneFor (copy));
			copy.SetActive (original.activeSelf);
			return copy;
		}

		public static void Destroy (Object obj)
		{
			Component component = obj as Component;
			if (component != null) {
				component.gameObject.components.Remove (component);
				return;
			}
			GameObject go = (GameObject)obj;
			foreach (Transform child in go.transform.children.ToList ())
				Destroy (child.gameObject);
			go.transform.parent = null;
			go.destroyed = true;
			Host.objects.Remove (go);
		}

		public static T FindObjectOfType<T> () where T : Component
		{
			return Host.objects.Where (go => go.activeInHierarchy).Select (go => go.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool destroyed;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			components.Add (new Transform { gameObject = this });
			Host.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Wake ();
		}

		// Awake once, then OnEnable, for each script here and on the active children.
		void Wake ()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				b.Wake ();
			foreach (Transform child in transform.children.ToList ())
				if (child.gameObject.activeSelf)
					child.gameObject.Wake ();
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && activeInHierarchy)
				b.Wake ();
			return c;
		}

		// Reaches disabled scripts too, never an inactive object.
		public void SendMessage (string methodName, object value = null)
		{
			if (activeInHierarchy)
				Host.Send (this, methodName, value);
		}

		public static GameObject Find (string name)
		{
			return Host.objects.FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component CloneFor (GameObject owner)
		{
			Component c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				bool was = isEnabled;
				isEnabled = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (value && !was && b != null && gameObject.activeInHierarchy)
					b.Wake ();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Wake ()
		{
			if (!awoken) {
				awoken = true;
				Host.Call (this, "Awake");
			}
			if (enabled)
				Host.Call (this, "OnEnable");
		}

		internal override Component CloneFor (GameObject owner)
		{
			MonoBehaviour b = (MonoBehaviour)base.CloneFor (owner);
			b.awoken = b.started = false;
			return b;
		}

		public static void print (object message)
		{
			Console.WriteLine (message);
		}

		// Fires after the given scaled time, on a disabled script too.
		public void Invoke (string methodName, float time)
		{
			Host.pending.Add (new Host.Pending { owner = this, method = methodName, due = Host.time + time });
		}

		// Runs to the first yield now; the rest waits on scaled time while the object is active.
		public void StartCoroutine (IEnumerator routine)
		{
			Host.Step (new Host.Pending { owner = this, routine = routine });
		}
	}

	// Positions: a parent carries its children along; each rotation is the object's own.
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition, localEulerAngles, localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation {
			get { return Quaternion.Euler (localEulerAngles.x, localEulerAngles.y, localEulerAngles.z); }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Moves along the object's own axes.
		public void Translate (Vector3 translation)
		{
			localPosition = localPosition + rotation * translation;
		}
	}

	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Pending> pending = new List<Pending> ();
		internal static float time;

		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due;
		}

		// One frame: Start where due, Update, then the Invokes and coroutines whose time has come.
		public static void Frame (float seconds = 0.02f)
		{
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			List<MonoBehaviour> live = objects.Where (go => go.activeInHierarchy).SelectMany (go => go.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
			foreach (MonoBehaviour b in live.Where (b => !b.started).ToList ()) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (MonoBehaviour b in live)
				if (b.enabled && b.gameObject.activeInHierarchy)
					Call (b, "Update");
			foreach (Pending p in pending.ToList ()) {
				if (p.owner.gameObject.destroyed)
					pending.Remove (p);
				else if (time >= p.due && (p.routine == null || p.owner.gameObject.activeInHierarchy)) {
					pending.Remove (p);
					if (p.routine == null)
						Call (p.owner, p.method);
					else
						Step (p);
				}
			}
			Input.pressed.Clear ();
		}

		internal static void Step (Pending p)
		{
			if (!p.routine.MoveNext ())
				return;
			WaitForSeconds wait = p.routine.Current as WaitForSeconds;
			p.due = time + (wait == null ? 0 : wait.seconds);
			pending.Add (p);
		}

		// Sends a message to every script on the object, active or not; false when none has it.
		public static bool Send (GameObject go, string method, object arg = null)
		{
			bool received = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToList ())
				received |= Call (b, method, arg);
			return received;
		}

		// An exception in a script is printed and the rest goes on, as Unity logs it.
		internal static bool Call (MonoBehaviour target, string method, object arg = null)
		{
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			try {
				m.Invoke (target, m.GetParameters ().Length == 0 ? null : new [] { arg });
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException.GetType ().Name + " in " + target.GetType ().Name + "." + method + ": " + e.InnerException.Message);
			}
			return true;
		}

		public static void Clear ()
		{
			objects.Clear ();
			pending.Clear ();
			time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.held.Clear ();
			Input.pressed.Clear ();
			Input.axes.Clear ();
			PlayerPrefs.values.Clear ();
			Application.sceneAsked = Application.urlOpened = null;
			AndroidJavaObject.calls.Clear ();
		}
	}
}
