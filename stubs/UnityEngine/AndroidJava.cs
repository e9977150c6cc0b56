// Stand-in for Unity's Android bridge: no Android here; each call is written to the console and kept in AndroidJavaObject.Calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		/// <summary>Host/test hook: every call so far (method "new" for a constructor), in order.</summary>
		public static List<(string className, string method, object[] args)> Calls = new List<(string, string, object[])>();

		readonly string mClassName;

		public AndroidJavaObject(string className, params object[] args)
		{
			mClassName = className;
			record("new", args);
		}

		/// <summary>Not recorded: an object handed back by a call, or a class.</summary>
		internal AndroidJavaObject(string className, bool quiet) { mClassName = className; }

		void record(string method, object[] args)
		{
			Calls.Add((mClassName, method, args));
			Debug.Log("AndroidJava: " + mClassName + "." + method + "(" + string.Join(", ", args) + ")");
		}

		/// <summary>runOnUiThread runs its runnable at once.</summary>
		public void Call(string methodName, params object[] args)
		{
			record(methodName, args);
			if (methodName == "runOnUiThread")
				((AndroidJavaRunnable)args[0])();
		}

		public T Call<T>(string methodName, params object[] args)
		{
			record(methodName, args);
			return answer<T>(methodName, false);
		}

		public void CallStatic(string methodName, params object[] args) { record(methodName, args); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			record(methodName, args);
			return answer<T>(methodName, false);
		}

		public T GetStatic<T>(string fieldName)
		{
			record(fieldName, new object[0]);
			return answer<T>(fieldName, true);
		}

		/// <summary>An AndroidJavaObject gets a new one, a string static field its name, anything else default.</summary>
		static T answer<T>(string name, bool field)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name, true);
			if (typeof(T) == typeof(string) && field) return (T)(object)name;
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, true) { }
	}
}
