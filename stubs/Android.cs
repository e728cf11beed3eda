// Stand-in for the phone's Java side, which Unity reaches through AndroidJavaClass and
// AndroidJavaObject: the Unity activity with the Umeng and SSW SDK methods, and UMGameAgent.
// There is no Java VM here: each call prints the receiver, the method and every argument, and
// returns nothing.
using System;
using System.Linq;

namespace UnityEngine {

	public class AndroidJavaObject : IDisposable {
		string name;

		internal AndroidJavaObject (string name) {
			this.name = name;
		}

		public void Call (string methodName, params object[] args) {
			Console.WriteLine ("[android] " + name + "." + methodName + "(" + string.Join (", ", args.Select (Show)) + ")");
		}

		public void CallStatic (string methodName, params object[] args) {
			Call (methodName, args);
		}

		/// <summary>
		/// The static field as a Java object, such as UnityPlayer's currentActivity.
		/// </summary>
		public T GetStatic<T> (string fieldName) {
			return (T)(object)new AndroidJavaObject (name + "." + fieldName);
		}

		public void Dispose () {
		}

		static string Show (object arg) {
			if (arg is string) return "\"" + arg + "\"";
			if (arg is bool) return (bool)arg ? "true" : "false";
			AndroidJavaObject java = arg as AndroidJavaObject;
			return java != null ? java.name : Convert.ToString (arg);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) {
		}
	}
}

// Three scripts import this namespace and use nothing of it.
namespace UnityEngine.UI {
	class Unused {
	}
}
