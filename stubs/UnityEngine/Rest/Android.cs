// Stand-in for UnityEngine's AndroidJavaClass / AndroidJavaObject, the bridge to the device's Java
// code. There is no Java here: each call is logged with Debug.Log and returns default(T), except
// that a call returning an AndroidJavaObject gives a new stand-in object (so the usual
// "CallStatic<AndroidJavaObject>("instance").Call(...)" chain runs and is logged).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string javaName;

		internal AndroidJavaObject(string className)
		{
			javaName = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("AndroidJava " + javaName + "." + methodName + "(" + Join(args) + ")");
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Debug.Log("AndroidJava static " + javaName + "." + methodName + "(" + Join(args) + ")");
			return Result<T>(methodName);
		}

		public void Dispose()
		{
		}

		T Result<T>(string methodName)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(javaName + "." + methodName + "()");
			return default(T);
		}

		static string Join(object[] args)
		{
			return args == null ? "" : string.Join(", ", Array.ConvertAll(args, a => a == null ? "null" : a.ToString()));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
			Debug.Log("AndroidJavaClass " + className);
		}
	}
}
