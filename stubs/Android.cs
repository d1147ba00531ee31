// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject). There is no device or
// Java here: each call is recorded in calls as "object.method (arguments)", and a call that returns
// something returns a handle named after that call, so a run shows the intent that was built and
// the activity that was started.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public static readonly List<string> calls = new List<string> ();
		readonly string name;

		public AndroidJavaObject (string className)
		{
			name = className;
		}

		public void Call (string methodName, params object [] args)
		{
			Record (methodName, args);
		}

		public T Call<T> (string methodName, params object [] args)
		{
			return Handle<T> (Record (methodName, args));
		}

		public T CallStatic<T> (string methodName, params object [] args)
		{
			return Handle<T> (Record (methodName, args));
		}

		public T GetStatic<T> (string fieldName)
		{
			return Handle<T> (name + "." + fieldName);
		}

		string Record (string methodName, object [] args)
		{
			string call = name + "." + methodName + " (" + string.Join (", ", args) + ")";
			calls.Add (call);
			return call;
		}

		static T Handle<T> (string made)
		{
			return (T)(typeof (T) == typeof (string) ? (object)made : new AndroidJavaObject (made));
		}

		public override string ToString ()
		{
			return name;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}
