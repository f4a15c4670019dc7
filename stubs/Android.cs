// Stand-in for the game's Android side (the Java classes behind AndroidJavaClass and the analytics,
// share, feedback, billing, ads and ranking services behind them), not a working bridge: each call
// prints one line with the class or activity, the method and its arguments. Billing answers unpaid.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string javaName;

		public AndroidJavaObject(string javaName) { this.javaName = javaName; }

		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(fieldName); }

		public void Call(string methodName, params object[] args)
		{
			CallStatic(methodName, args);
			if (methodName == "purchases")
				GameObject.Find("EasySDK")?.SendMessage("PayFailed", "unpaid");
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Console.WriteLine("Android: " + javaName + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public void Dispose() { }
		public override string ToString() { return javaName; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
