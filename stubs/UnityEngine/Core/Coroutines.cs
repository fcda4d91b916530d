// Stand-in for the Unity engine (core: coroutines and yield instructions): written from the program's callers.
// StartCoroutine runs the routine up to its first yield at once; then it resumes by what it yielded:
// null (next frame), WaitForSeconds (scaled time), WaitForEndOfFrame, a Coroutine (when it ends), an
// AsyncOperation (when done), or a nested IEnumerator, which runs in its place (CustomYieldInstruction,
// WaitUntil and WWW are such enumerators).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class YieldInstruction
	{
	}

	public sealed partial class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed partial class WaitForEndOfFrame : YieldInstruction
	{
	}

	public abstract partial class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current { get { return null; } }

		public bool MoveNext() { return keepWaiting; }

		public virtual void Reset() { }
	}

	public sealed partial class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;

		public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }

		public override bool keepWaiting { get { return !m_Predicate(); } }
	}

	public partial class AsyncOperation : YieldInstruction
	{
		volatile bool m_IsDone;

		public bool isDone { get { return m_IsDone; } }

		// The work is done at once or not at all: no partial progress is known.
		public float progress { get { return m_IsDone ? 1f : 0f; } }

		// Called on the loop's thread when the work is over.
		internal void SetDone()
		{
			m_IsDone = true;
		}
	}

	public sealed partial class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Routine;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal string m_MethodName;
		internal bool m_Done;
		internal Coroutines.Phase m_Phase;
		internal int m_WaitFrame;
		internal double m_WaitUntil;
		internal object m_WaitFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Routine = routine;
			m_Stack.Push(routine);
		}
	}

	internal static class Coroutines
	{
		internal enum Phase { Update, EndOfFrame }

		static readonly List<Coroutine> s_Active = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			s_Active.Add(c);
			Step(c);
			if (c.m_Done) s_Active.Remove(c);
			return c;
		}

		internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			for (int i = s_Active.Count - 1; i >= 0; i--)
			{
				Coroutine c = s_Active[i];
				if (ReferenceEquals(c.m_Owner, owner) && match(c))
				{
					c.m_Done = true;
					s_Active.RemoveAt(i);
				}
			}
		}

		static void Step(Coroutine c)
		{
			while (!c.m_Done)
			{
				if (c.m_Stack.Count == 0) { c.m_Done = true; return; }
				IEnumerator top = c.m_Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e);
					c.m_Done = true;
					return;
				}
				if (c.m_Done) return;
				if (!more) { c.m_Stack.Pop(); continue; }
				object y = top.Current;
				c.m_WaitFrame = Time.frameCount;
				c.m_WaitFor = null;
				c.m_Phase = Phase.Update;
				if (y is WaitForSeconds)
				{
					c.m_WaitUntil = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
					c.m_WaitFor = y;
				}
				else if (y is WaitForEndOfFrame) c.m_Phase = Phase.EndOfFrame;
				else if (y is Coroutine || y is AsyncOperation) c.m_WaitFor = y;
				else if (y is IEnumerator) { c.m_Stack.Push((IEnumerator)y); continue; }
				return;
			}
		}

		static bool Ready(Coroutine c)
		{
			object w = c.m_WaitFor;
			if (c.m_Phase != Phase.EndOfFrame && Time.frameCount <= c.m_WaitFrame) return false;
			if (w is WaitForSeconds) return Time.s_Time >= c.m_WaitUntil;
			if (w is Coroutine) return ((Coroutine)w).m_Done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return true;
		}

		internal static void Resume(Phase phase)
		{
			foreach (Coroutine c in s_Active.ToArray())
			{
				if (c.m_Done || c.m_Phase != phase || !Ready(c)) continue;
				Step(c);
			}
			s_Active.RemoveAll(c => c.m_Done);
		}
	}
}
