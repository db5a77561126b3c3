// Stand-in for Unity's AndroidJavaClass: the Android side (the game's Java plug-ins) is not here.
// Each call is logged with its class, method and arguments; CallStatic<string> answers from the device
// state that the host sets, keyed "method" or "method arg ...", and "" for what it did not set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaClass : IDisposable
	{
		public static readonly Dictionary<string, string> DeviceState = new Dictionary<string, string>();
		readonly string _className;

		public AndroidJavaClass(string className) { _className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("Android " + _className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			CallStatic(methodName, args);
			string key = args.Length == 0 ? methodName : methodName + " " + string.Join(" ", args);
			return (T)(object)(DeviceState.TryGetValue(key, out string answer) ? answer : "");
		}

		public void Dispose() { }
	}
}
