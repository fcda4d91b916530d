// Stand-in for the Unity engine (core, UnityEngine.Object): written from the program's callers.
// A destroyed object compares equal to null (==, !=, bool), as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags
	{
		/// <summary>
		/// Only HideInInspector is defined here, while Unity's HideFlags also has None,
		/// HideInHierarchy, DontSave, NotEditable and other flags.
		/// </summary>
		HideInInspector = 2
	}

	public partial class Object
	{
		static int s_LastInstanceID;

		[NonSerialized] readonly int m_InstanceID;
		[NonSerialized] internal bool m_Destroyed;
		[NonSerialized] string m_Name = "";
		[NonSerialized] HideFlags m_HideFlags;

		public Object()
		{
			m_InstanceID = System.Threading.Interlocked.Increment(ref s_LastInstanceID);
		}

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		/// <summary>
		/// Object's own GetName returns the stored name even after Destroy, whereas Unity throws a
		/// MissingReferenceException when a destroyed object is read.
		/// </summary>
		internal virtual string GetName() { return m_Name; }
		internal virtual void SetName(string value) { m_Name = value; }

		public HideFlags hideFlags
		{
			get { return m_HideFlags; }
			set { m_HideFlags = value; }
		}

		public int GetInstanceID()
		{
			return m_InstanceID;
		}

		public override int GetHashCode()
		{
			return m_InstanceID;
		}

		public override bool Equals(object other)
		{
			return (other == null || other is Object) && Same(this, other as Object);
		}

		// Alive: a real reference to an object not yet destroyed.
		static bool Alive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.m_Destroyed;
		}

		static bool IsNullOrDestroyed(Object o)
		{
			return !Alive(o);
		}

		// Two live objects are the same only by reference; every dead one (null or destroyed) equals every other.
		static bool Same(Object a, Object b)
		{
			return Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		}

		public static bool operator ==(Object x, Object y) { return Same(x, y); }
		public static bool operator !=(Object x, Object y) { return !Same(x, y); }
		public static implicit operator bool(Object exists) { return Alive(exists); }

		public override string ToString()
		{
			if (m_Destroyed) return "null";
			return name + " <" + GetType().Name + ">";
		}

		// Destroy waits for the end of the frame (or t seconds); DestroyImmediate acts at once.
		public static void Destroy(Object obj, float t)
		{
			if (IsNullOrDestroyed(obj)) return;
			PlayerLoop.ScheduleDestroy(obj, t);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNullOrDestroyed(obj)) return;
			PlayerLoop.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (ReferenceEquals(go, null) && target is Component)
				go = ((Component)target).gameObject;
			if (IsNullOrDestroyed(go)) return;
			if (!ReferenceEquals(go.transform.parent, null))
			{
				Debug.LogWarning("DontDestroyOnLoad ignored: '" + go.name + "' has a parent; only top-level objects can be kept across scene loads.");
				return;
			}
			go.m_DontDestroyOnLoad = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (GameObject root in PlayerLoop.Roots())
				root.CollectComponents(list, false, true);
			return list.ToArray();
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Instantiate(original, null, false);
		}

		public static Object Instantiate(Object original, Transform parent)
		{
			return Cloner.Instantiate(original, parent, false);
		}

		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
		{
			return Cloner.Instantiate(original, parent, instantiateInWorldSpace);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Instantiate((Object)original, parent);
		}

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return (T)Instantiate((Object)original, parent, worldPositionStays);
		}
	}
}
