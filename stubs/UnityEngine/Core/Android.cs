// Stand-in for the Unity engine (core: AndroidJavaObject, AndroidJavaClass, AndroidJavaRunnable): written from
// the program's callers. There is no Java VM here: calls do nothing and return default values.
using System;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public partial class AndroidJavaObject : IDisposable
	{
		public void Call(string methodName, params object[] args) { }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
		public FieldType GetStatic<FieldType>(string fieldName) { return default(FieldType); }
		public void Dispose() { }
	}

	public partial class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
