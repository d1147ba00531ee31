// Stand-in for Unity's built-in components and UI (Animator, Rigidbody, the colliders, Camera,
// AudioSource, UnityEngine.UI's Image and Text) and the ad package's namespace. They hold the
// values the scripts set; nothing plays, simulates, renders or shows an ad.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool> ();
		public bool applyRootMotion;
		public RuntimeAnimatorController runtimeAnimatorController;

		public void SetBool (string name, bool value) { parameters [name] = value; }

		public bool GetBool (string name)
		{
			bool value;
			parameters.TryGetValue (name, out value);
			return value;
		}
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class CapsuleCollider : Collider
	{
		public float radius, height;
		public Vector3 center;
	}

	public class Camera : Behaviour
	{
		// The enabled Camera on the active object tagged "MainCamera".
		public static Camera main {
			get { return Host.objects.Where (go => go.tag == "MainCamera" && go.activeInHierarchy).Select (go => go.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled); }
		}
	}

	public class AudioSource : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { }

	public class Text : Behaviour { }
}

namespace UnityEngine.Advertisements
{
	public class Advertisement { }
}
