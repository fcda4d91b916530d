// Stand-in for UnityEngine.Events (UnityEngine.CoreModule): UnityAction delegates and UnityEvent
// listener lists of 0 to 3 arguments. Listeners added at run time really run on Invoke.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

	[Serializable]
	public abstract class UnityEventBase
	{
		private readonly List<Delegate> m_Listeners = new List<Delegate>();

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
			foreach (var d in GetDelegates())
				((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2);
		}
	}
}
