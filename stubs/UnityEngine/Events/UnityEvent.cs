// Stand-in for UnityEngine.Events (UnityEngine.CoreModule): UnityAction delegates and UnityEvent
// listener lists of 0 to 3 arguments. Listeners added at run time really run on Invoke, after the
// calls set in the inspector (a prefab's "m_PersistentCalls": {"m_Calls": [{"m_Target": {"ref": …},
// "m_MethodName": "OnClick", "m_Mode": 1}]}): each runs its target's public method of that name (on a
// GameObject, that of its component which has one) with the event's arguments (m_Mode 0), none (1),
// or the constant of m_Arguments (3 int, 4 float, 5 string, 6 bool).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

	[Serializable]
	public class ArgumentCache
	{
		public int m_IntArgument;
		public float m_FloatArgument;
		public string m_StringArgument;
		public bool m_BoolArgument;
	}

	[Serializable]
	public class PersistentCall
	{
		public Object m_Target;
		public string m_MethodName;
		public int m_Mode;
		public ArgumentCache m_Arguments = new ArgumentCache();

		internal void Invoke(object[] args)
		{
			if (m_Target == null || string.IsNullOrEmpty(m_MethodName))
				return;
			object[] values = m_Mode == 0 ? args : m_Mode == 1 ? new object[0]
				: new object[] { m_Mode == 3 ? m_Arguments.m_IntArgument : m_Mode == 4 ? m_Arguments.m_FloatArgument : m_Mode == 5 ? (object)m_Arguments.m_StringArgument : m_Arguments.m_BoolArgument };
			GameObject go = m_Target as GameObject;
			foreach (Object target in go != null ? (IEnumerable<Object>)go.GetComponents<Component>() : new[] { m_Target })
				foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
					if (method.Name == m_MethodName && method.GetParameters().Length == values.Length)
					{
						method.Invoke(target, values);
						return;
					}
			Debug.LogError(m_Target.name + " has no public method " + m_MethodName + " of " + values.Length + " arguments");
		}
	}

	[Serializable]
	public class PersistentCallGroup
	{
		public List<PersistentCall> m_Calls = new List<PersistentCall>();
	}

	[Serializable]
	public abstract class UnityEventBase
	{
		private readonly List<Delegate> m_Listeners = new List<Delegate>();
		private PersistentCallGroup m_PersistentCalls = new PersistentCallGroup();

		protected void InvokePersistent(params object[] args)
		{
			foreach (PersistentCall call in m_PersistentCalls.m_Calls.ToArray())
				call.Invoke(args);
		}

		protected void AddDelegate(Delegate call)
		{
			if (call != null)
				m_Listeners.Add(call);
		}

		protected void RemoveDelegate(Delegate call)
		{
			// Removes every registration of the same method on the same target, as Unity does.
			m_Listeners.RemoveAll(d => d.Equals(call));
		}

		// A copy, so that listeners may add or remove listeners while the event runs.
		protected Delegate[] GetDelegates()
		{
			return m_Listeners.ToArray();
		}

		public void RemoveAllListeners()
		{
			m_Listeners.Clear();
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { AddDelegate(call); }
		public void RemoveListener(UnityAction call) { RemoveDelegate(call); }

		public void Invoke()
		{
			InvokePersistent();
			foreach (var d in GetDelegates())
				((UnityAction)d)();
		}
	}

	[Serializable]
	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddDelegate(call); }
		public void RemoveListener(UnityAction<T0> call) { RemoveDelegate(call); }

		public void Invoke(T0 arg0)
		{
			InvokePersistent(arg0);
			foreach (var d in GetDelegates())
				((UnityAction<T0>)d)(arg0);
		}
	}

	[Serializable]
	public abstract class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { AddDelegate(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { RemoveDelegate(call); }

		public void Invoke(T0 arg0, T1 arg1)
		{
			InvokePersistent(arg0, arg1);
			foreach (var d in GetDelegates())
				((UnityAction<T0, T1>)d)(arg0, arg1);
		}
	}

	[Serializable]
	public abstract class UnityEvent<T0, T1, T2> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1, T2> call) { AddDelegate(call); }
		public void RemoveListener(UnityAction<T0, T1, T2> call) { RemoveDelegate(call); }

		public void Invoke(T0 arg0, T1 arg1, T2 arg2)
		{
			InvokePersistent(arg0, arg1, arg2);
			foreach (var d in GetDelegates())
				((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2);
		}
	}
}
