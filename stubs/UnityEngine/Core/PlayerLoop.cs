// Stand-in for the Unity engine (core: the player loop and message dispatch): written from the program's callers.
// EngineLoop is the one entry point for the host: RunFrame() runs one frame, Run() runs frames until
// Application.Quit() or a limit. A frame: FixedUpdate steps, Start of new behaviours, Update, Invoke timers,
// coroutines, LateUpdate, end-of-frame coroutines, then the objects Destroy()ed in the frame go.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public static void RunFrame()
		{
			PlayerLoop.Frame();
		}

		// True once Application.Quit() has closed the player.
		public static bool HasQuit { get { return PlayerLoop.s_HasQuit; } }

		// Runs frames (paced to Application.targetFrameRate, 60 when unset) until Application.Quit(),
		// maxFrames frames or maxSeconds seconds; a limit <= 0 means none.
		public static void Run(int maxFrames, double maxSeconds)
		{
			Stopwatch clock = Stopwatch.StartNew();
			int frames = 0;
			while (!PlayerLoop.s_HasQuit)
			{
				if (maxFrames > 0 && frames >= maxFrames) break;
				if (maxSeconds > 0 && clock.Elapsed.TotalSeconds >= maxSeconds) break;
				double start = clock.Elapsed.TotalSeconds;
				PlayerLoop.Frame();
				frames++;
				// With no target frame rate set (Unity's default is -1), frames are paced to 60
				// per second here, whereas a desktop Unity player then runs as fast as it can.
				int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
				double wait = 1.0 / fps - (clock.Elapsed.TotalSeconds - start);
				if (wait > 0 && !PlayerLoop.s_HasQuit) Thread.Sleep((int)(wait * 1000));
			}
		}
	}

	internal static class PlayerLoop
	{
		static readonly List<GameObject> s_Roots = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Enabled = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, double>> s_DestroyQueue = new List<KeyValuePair<Object, double>>();
		static readonly ConcurrentQueue<Action> s_MainThread = new ConcurrentQueue<Action>();
		internal static bool s_QuitRequested;
		internal static bool s_HasQuit;

		internal static void AddRoot(GameObject go) { if (!s_Roots.Contains(go)) s_Roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }
		internal static int RootIndex(GameObject go) { return s_Roots.IndexOf(go); }
		internal static GameObject[] Roots() { return s_Roots.ToArray(); }

		// Work from other threads (web requests) that must run on the loop's thread.
		internal static void Post(Action action) { s_MainThread.Enqueue(action); }

		internal static void ComponentAdded(Component c)
		{
			RefreshComponent(c);
		}

		// After a change of active state, parent or liveness: Awake/OnEnable/OnDisable where due.
		internal static void RefreshTree(GameObject go)
		{
			if (go.m_IsAsset || go.m_Destroyed) return;
			foreach (Component c in go.m_Components.ToArray()) RefreshComponent(c);
			foreach (Transform child in go.m_Transform.m_Children.ToArray()) RefreshTree(child.m_GameObject);
		}

		static bool IsActive(MonoBehaviour mb)
		{
			GameObject go = mb.m_GameObject;
			return !mb.m_Destroyed && !ReferenceEquals(go, null) && go.isLive && go.activeInHierarchy;
		}

		internal static void RefreshComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (ReferenceEquals(mb, null)) return;
			if (IsActive(mb) && !mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Messages.Call(mb, "Awake");
			}
			bool active = IsActive(mb);
			bool enable = active && mb.m_Enabled;
			if (enable && !mb.m_InEnabledState)
			{
				mb.m_InEnabledState = true;
				s_Enabled.Add(mb);
				if (!mb.m_Started && !s_PendingStart.Contains(mb)) s_PendingStart.Add(mb);
				Messages.Call(mb, "OnEnable");
			}
			else if (!enable && mb.m_InEnabledState)
			{
				mb.m_InEnabledState = false;
				s_Enabled.Remove(mb);
				Messages.Call(mb, "OnDisable");
			}
			if (!active) Coroutines.Stop(mb, co => true);
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			s_DestroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + Math.Max(0f, t)));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			if (obj is GameObject) DestroyGameObject((GameObject)obj);
			else if (obj is Transform) Debug.LogError("Destroy: the Transform of '" + obj.name + "' lives as long as its GameObject; destroy the GameObject to remove it.");
			else if (obj is Component) DestroyComponent((Component)obj);
			else
			{
				if (obj is ScriptableObject)
				{
					Messages.Call(obj, "OnDisable");
					Messages.Call(obj, "OnDestroy");
				}
				obj.m_Destroyed = true;
			}
		}

		static void Collect(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform child in go.m_Transform.m_Children) Collect(child.m_GameObject, all);
		}

		static void DestroyGameObject(GameObject go)
		{
			List<GameObject> all = new List<GameObject>();
			Collect(go, all);
			foreach (GameObject g in all)
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (!ReferenceEquals(mb, null) && mb.m_InEnabledState)
					{
						mb.m_InEnabledState = false;
						s_Enabled.Remove(mb);
						Messages.Call(mb, "OnDisable");
					}
				}
			foreach (GameObject g in all)
			{
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (!ReferenceEquals(mb, null)) EndBehaviour(mb);
					c.m_Destroyed = true;
				}
				g.m_Destroyed = true;
			}
			Transform p = go.m_Transform.m_Parent;
			if (ReferenceEquals(p, null)) RemoveRoot(go);
			else p.m_Children.Remove(go.m_Transform);
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (!ReferenceEquals(mb, null))
			{
				if (mb.m_InEnabledState)
				{
					mb.m_InEnabledState = false;
					s_Enabled.Remove(mb);
					Messages.Call(mb, "OnDisable");
				}
				EndBehaviour(mb);
			}
			if (!ReferenceEquals(c.m_GameObject, null)) c.m_GameObject.m_Components.Remove(c);
			c.m_Destroyed = true;
		}

		static void EndBehaviour(MonoBehaviour mb)
		{
			Coroutines.Stop(mb, co => true);
			Invokes.Cancel(mb, null);
			s_PendingStart.Remove(mb);
			if (mb.m_Awoken && !mb.m_Destroyed) Messages.Call(mb, "OnDestroy");
		}

		static void ProcessDestroys()
		{
			for (int guard = 0; guard < 100 && s_DestroyQueue.Count > 0; guard++)
			{
				List<Object> due = new List<Object>();
				for (int i = s_DestroyQueue.Count - 1; i >= 0; i--)
					if (s_DestroyQueue[i].Value <= Time.s_Time)
					{
						due.Insert(0, s_DestroyQueue[i].Key);
						s_DestroyQueue.RemoveAt(i);
					}
				if (due.Count == 0) break;
				foreach (Object o in due) DestroyNow(o);
			}
		}

		static void CallAll(string message)
		{
			foreach (MonoBehaviour mb in s_Enabled.ToArray())
				if (mb.m_InEnabledState && mb.m_Started && !mb.m_Destroyed) Messages.Call(mb, message);
		}

		static void RunStarts()
		{
			for (int guard = 0; guard < 100 && s_PendingStart.Count > 0; guard++)
			{
				MonoBehaviour[] batch = s_PendingStart.ToArray();
				s_PendingStart.Clear();
				foreach (MonoBehaviour mb in batch)
				{
					if (mb.m_Started || !mb.m_InEnabledState || mb.m_Destroyed) continue;
					mb.m_Started = true;
					Messages.Call(mb, "Start");
				}
			}
		}

		internal static void Frame()
		{
			if (s_HasQuit) return;
			Time.BeginFrame();
			Input.BeginFrame(Time.frameCount);
			Action action;
			while (s_MainThread.TryDequeue(out action))
			{
				try { action(); }
				catch (Exception e) { Debug.LogException(e); }
			}
			RunStarts();
			// Catch-up is capped at 20 fixed steps per frame, after which fixed time jumps to the
			// frame's time; Unity limits catch-up through Time.maximumDeltaTime rather than a step
			// count.
			for (int steps = 0; steps < 20 && Time.s_FixedTime + Time.s_FixedDeltaTime <= Time.s_Time; steps++)
			{
				Time.s_FixedTime += Time.s_FixedDeltaTime;
				Time.s_InFixedStep = true;
				try { CallAll("FixedUpdate"); }
				finally { Time.s_InFixedStep = false; }
			}
			if (Time.s_FixedTime + Time.s_FixedDeltaTime <= Time.s_Time) Time.s_FixedTime = Time.s_Time;
			RunStarts();
			CallAll("Update");
			Invokes.Run();
			Coroutines.Resume(Coroutines.Phase.Update);
			CallAll("LateUpdate");
			Coroutines.Resume(Coroutines.Phase.EndOfFrame);
			ProcessDestroys();
			if (s_QuitRequested) Quit();
		}

		// Application.Quit(): OnApplicationQuit to every behaviour, PlayerPrefs saved, then the scene goes.
		static void Quit()
		{
			s_HasQuit = true;
			foreach (GameObject root in Roots())
				foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>(true))
					if (mb.m_Awoken && !mb.m_Destroyed) Messages.Call(mb, "OnApplicationQuit");
			PlayerPrefs.Save();
			foreach (GameObject root in Roots()) DestroyNow(root);
		}
	}

	// Unity messages (Awake, Update, SendMessage targets …) found by name on the script's class and its bases.
	internal static class Messages
	{
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_Cache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		// [0]: the method without parameters, [1]: the one with one parameter.
		static MethodInfo[] Find(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!s_Cache.TryGetValue(type, out byName)) s_Cache[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] found;
			if (byName.TryGetValue(name, out found)) return found;
			found = new MethodInfo[2];
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n < 2 && found[n] == null) found[n] = m;
				}
			byName[name] = found;
			return found;
		}

		internal static bool Has(Object target, string name)
		{
			MethodInfo[] m = Find(target.GetType(), name);
			return m[0] != null || m[1] != null;
		}

		static void Invoke(MethodInfo m, object target, object[] args)
		{
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
		}

		internal static void Call(Object target, string name)
		{
			MethodInfo m = Find(target.GetType(), name)[0];
			if (m != null) Invoke(m, target, null);
		}

		internal static bool Send(Object target, string name, object value)
		{
			MethodInfo[] m = Find(target.GetType(), name);
			if (m[1] != null && (value != null || m[0] == null)) Invoke(m[1], target, new[] { value });
			else if (m[0] != null) Invoke(m[0], target, null);
			else return false;
			return true;
		}
	}

	// MonoBehaviour.Invoke / InvokeRepeating timers, on scaled time.
	internal static class Invokes
	{
		sealed class Entry
		{
			public MonoBehaviour target;
			public string method;
			public double time;
			public float repeat;
		}

		static readonly List<Entry> s_Entries = new List<Entry>();

		internal static void Add(MonoBehaviour target, string method, float time, float repeat)
		{
			if (!Messages.Has(target, method))
			{
				Debug.LogError("Invoke: " + target.GetType().Name + " has no method named '" + method + "' to call later.");
				return;
			}
			s_Entries.Add(new Entry { target = target, method = method, time = Time.s_Time + Math.Max(0f, time), repeat = repeat });
		}

		internal static void Cancel(MonoBehaviour target, string method)
		{
			s_Entries.RemoveAll(e => ReferenceEquals(e.target, target) && (method == null || e.method == method));
		}

		internal static void Run()
		{
			foreach (Entry e in s_Entries.ToArray())
			{
				if (e.time > Time.s_Time || !s_Entries.Contains(e)) continue;
				if (e.target.m_Destroyed) { s_Entries.Remove(e); continue; }
				if (e.repeat > 0f) e.time += e.repeat;
				else s_Entries.Remove(e);
				Messages.Call(e.target, e.method);
			}
		}
	}
}
