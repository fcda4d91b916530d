// Stand-in for the Unity engine (core, UnityEngine.GameObject): written from the program's callers.
// A GameObject made with `new` lives in the scene; one built by the asset loader is an asset
// (m_IsAsset): it runs no messages until Instantiate copies it into the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public sealed partial class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
		[NonSerialized] internal Transform m_Transform;
		[NonSerialized] internal bool m_ActiveSelf = true;
		[NonSerialized] internal bool m_IsAsset;
		[NonSerialized] internal bool m_DontDestroyOnLoad;
		[NonSerialized] int m_Layer;
		[NonSerialized] string m_Tag = "Untagged";

		public GameObject() : this("GameObject")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			Init(false, typeof(Transform));
		}

		// Asset objects (prefabs read by the loader, copies under construction) are not in the scene.
		internal GameObject(string name, bool asset, Type transformType)
		{
			this.name = name;
			Init(asset, transformType);
		}

		void Init(bool asset, Type transformType)
		{
			m_IsAsset = asset;
			Transform t = (Transform)Activator.CreateInstance(transformType, true);
			t.m_GameObject = this;
			m_Transform = t;
			m_Components.Add(t);
			if (!asset) PlayerLoop.AddRoot(this);
		}

		public Transform transform { get { return m_Transform; } }

		public GameObject gameObject { get { return this; } }

		public int layer
		{
			get { return m_Layer; }
			// Any int is kept as the layer here, whereas Unity accepts only layers 0 to 31 and
			// logs an error for others.
			set { m_Layer = value; }
		}

		public string tag
		{
			get { return m_Tag; }
			// Any string is stored as the tag in this stub, whereas Unity throws when the tag is
			// not defined in its tag list.
			set { m_Tag = value; }
		}

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!m_ActiveSelf) return false;
				Transform p = m_Transform.m_Parent;
				return ReferenceEquals(p, null) || p.m_GameObject.activeInHierarchy;
			}
		}

		// Live: in the scene, where messages run.
		internal bool isLive { get { return !m_IsAsset && !m_Destroyed; } }

		[Obsolete("old name: read activeSelf / activeInHierarchy and call SetActive instead")]
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			PlayerLoop.RefreshTree(this);
		}

		public Component AddComponent(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				if (typeof(RectTransform).IsAssignableFrom(componentType) && !(m_Transform is RectTransform))
					return Transform.Replace(m_Transform, componentType);
				return null;
			}
			foreach (object a in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				Type req = ((RequireComponent)a).requiredType;
				if (req != null && GetComponent(req) == null) AddComponent(req);
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			PlayerLoop.ComponentAdded(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return AddComponent(typeof(T)) as T;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T) return (T)(object)c;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T) list.Add((T)(object)c);
			return list.ToArray();
		}

		// Depth first, this object first; objects inactive in the hierarchy only with includeInactive.
		internal void CollectComponents<T>(List<T> list, bool includeInactive, bool first)
		{
			if (!includeInactive && !m_ActiveSelf) return;
			if (first && !includeInactive && !activeInHierarchy) return;
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T) list.Add((T)(object)c);
			foreach (Transform child in m_Transform.m_Children)
				child.m_GameObject.CollectComponents(list, includeInactive, false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectComponents(list, includeInactive, true);
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T GetComponentInParent<T>()
		{
			if (!activeInHierarchy) return default(T);
			for (Transform t = m_Transform; !ReferenceEquals(t, null); t = t.m_Parent)
			{
				T c = t.m_GameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		// Calls the method on every MonoBehaviour of this object (by reflection), as Unity does.
		internal void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (ReferenceEquals(mb, null) || mb.m_Destroyed) continue;
				if (Messages.Send(mb, methodName, value)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage: no component on '" + name + "' has a method named '" + methodName + "'");
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		// Searches active objects of the scene; a name with '/' is a path from a root object.
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.IndexOf('/') >= 0)
			{
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string rootName = slash < 0 ? path : path.Substring(0, slash);
				foreach (GameObject root in PlayerLoop.Roots())
				{
					if (root.name != rootName || !root.activeInHierarchy) continue;
					Transform t = slash < 0 ? root.transform : root.transform.Find(path.Substring(slash + 1));
					if (!ReferenceEquals(t, null) && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
				}
				return null;
			}
			foreach (GameObject root in PlayerLoop.Roots())
			{
				GameObject found = FindActive(root, name);
				if (!ReferenceEquals(found, null)) return found;
			}
			return null;
		}

		static GameObject FindActive(GameObject go, string name)
		{
			if (!go.m_ActiveSelf) return null;
			if (go.name == name) return go;
			foreach (Transform child in go.m_Transform.m_Children)
			{
				GameObject found = FindActive(child.m_GameObject, name);
				if (!ReferenceEquals(found, null)) return found;
			}
			return null;
		}
	}
}
