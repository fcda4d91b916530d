// Stand-in for the Unity engine (core: which fields Unity serializes, and Instantiate's deep copy):
// written from the program's callers. Shared by Instantiate, JsonUtility and the asset loader.
//
// Serialized fields, as in Unity: instance fields that are public or [SerializeField], not [NonSerialized],
// not readonly, of a serializable type (primitive, enum, string, a UnityEngine.Object, a [Serializable]
// class or struct, an engine type, or a one-dimensional array or List<T> of those). Fields declared by
// the stand-in's own classes (this assembly) are all copied unless [NonSerialized]: that is how stand-in
// components (Text.text, Image.sprite …) keep their state through Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace UnityEngine
{
	internal sealed class ReferenceComparer : IEqualityComparer<object>
	{
		internal static readonly ReferenceComparer Instance = new ReferenceComparer();
		public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
		public int GetHashCode(object obj) { return RuntimeHelpers.GetHashCode(obj); }
	}

	internal static class SerializedFields
	{
		static readonly Dictionary<Type, FieldInfo[]> s_Cache = new Dictionary<Type, FieldInfo[]>();
		static readonly Assembly s_Engine = typeof(Object).Assembly;

		internal static FieldInfo[] Of(Type type)
		{
			FieldInfo[] fields;
			lock (s_Cache)
			{
				if (s_Cache.TryGetValue(type, out fields)) return fields;
			}
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					if (t.Assembly == s_Engine)
					{
						if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) list.Add(f);
						continue;
					}
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (IsSerializable(f.FieldType, true)) list.Add(f);
				}
			fields = list.ToArray();
			lock (s_Cache) s_Cache[type] = fields;
			return fields;
		}

		internal static Type ElementType(Type t)
		{
			if (t.IsArray && t.GetArrayRank() == 1) return t.GetElementType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
			return null;
		}

		internal static bool IsSerializable(Type t, bool allowCollection)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			Type element = ElementType(t);
			if (element != null) return allowCollection && IsSerializable(element, false);
			if (t.IsAbstract || t.IsInterface || t.IsGenericTypeDefinition || typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.Assembly == s_Engine) return true;
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType;
		}

		internal static object NewInstance(Type t)
		{
			if (t.IsValueType) return Activator.CreateInstance(t);
			if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(t, true);
			// No parameterless constructor: an empty instance, with Object's own constructor run on it.
			object o = FormatterServices.GetUninitializedObject(t);
			if (o is Object) typeof(Object).GetConstructor(Type.EmptyTypes).Invoke(o, null);
			return o;
		}
	}

	// Instantiate: copies the object (a GameObject with its whole tree, or any other Object) and its
	// serialized fields; references to objects inside the copied tree lead to their copies.
	internal static class Cloner
	{
		static readonly object Skip = new object();

		internal static Object Instantiate(Object original, Transform parent, bool worldSpace)
		{
			if (!original) throw new ArgumentException("Instantiate was given no object to copy (null or destroyed).");
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceComparer.Instance);
			GameObject srcGo = original as GameObject;
			if (ReferenceEquals(srcGo, null) && original is Component) srcGo = ((Component)original).gameObject;
			if (ReferenceEquals(srcGo, null))
			{
				Object copy = (Object)SerializedFields.NewInstance(original.GetType());
				map[original] = copy;
				CopyFields(original, copy, map, 0);
				copy.name = original.name + "(Clone)";
				if (copy is ScriptableObject)
				{
					Messages.Call(copy, "Awake");
					Messages.Call(copy, "OnEnable");
				}
				return copy;
			}

			List<KeyValuePair<Object, Object>> pairs = new List<KeyValuePair<Object, Object>>();
			GameObject root = CloneTree(srcGo, null, map, pairs);
			root.name = srcGo.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> p in pairs) CopyFields(p.Key, p.Value, map, 0);

			Transform src = srcGo.transform, dst = root.transform;
			dst.SetParent(parent, false);
			if (ReferenceEquals(parent, null) || worldSpace)
			{
				dst.position = src.position;
				dst.rotation = src.rotation;
			}
			bool live = ReferenceEquals(parent, null) || parent.gameObject.isLive;
			if (live)
			{
				MakeLive(root);
				if (ReferenceEquals(dst.parent, null)) PlayerLoop.AddRoot(root);
				PlayerLoop.RefreshTree(root);
			}
			object result;
			return map.TryGetValue(original, out result) ? (Object)result : root;
		}

		static void MakeLive(GameObject go)
		{
			go.m_IsAsset = false;
			foreach (Transform child in go.m_Transform.m_Children) MakeLive(child.m_GameObject);
		}

		static GameObject CloneTree(GameObject src, Transform parentCopy, Dictionary<object, object> map, List<KeyValuePair<Object, Object>> pairs)
		{
			GameObject dst = new GameObject(src.name, true, src.transform.GetType());
			dst.layer = src.layer;
			dst.tag = src.tag;
			dst.m_ActiveSelf = src.m_ActiveSelf;
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.CopyTransformState(src.transform);
			if (!ReferenceEquals(parentCopy, null))
			{
				dst.m_Transform.m_Parent = parentCopy;
				parentCopy.m_Children.Add(dst.m_Transform);
			}
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component cc = (Component)SerializedFields.NewInstance(c.GetType());
				cc.m_GameObject = dst;
				dst.m_Components.Add(cc);
				if (c is Behaviour) ((Behaviour)cc).m_Enabled = ((Behaviour)c).m_Enabled;
				map[c] = cc;
				pairs.Add(new KeyValuePair<Object, Object>(c, cc));
			}
			foreach (Transform child in src.transform.m_Children)
				if (!child.m_Destroyed) CloneTree(child.gameObject, dst.transform, map, pairs);
			return dst;
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
		{
			foreach (FieldInfo f in SerializedFields.Of(src.GetType()))
			{
				object v = CloneValue(f.GetValue(src), map, depth);
				if (!ReferenceEquals(v, Skip)) f.SetValue(dst, v);
			}
		}

		static object CloneValue(object value, Dictionary<object, object> map, int depth)
		{
			// A null field stays null in the copy. Unity's serializer puts an empty array or list,
			// or a new instance of a [Serializable] class, in its place on the clone.
			if (value == null) return null;
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
			{
				object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			if (value is Delegate) return Skip;
			Type t = value.GetType();
			if (t.IsPrimitive || t.IsEnum || value is string) return value;
			if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return value;
			if (depth >= 10) return Skip;
			if (t.IsArray)
			{
				Array a = (Array)value;
				Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e = CloneValue(a.GetValue(i), map, depth + 1);
					if (!ReferenceEquals(e, Skip)) copy.SetValue(e, i);
				}
				return copy;
			}
			if (SerializedFields.ElementType(t) != null)
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value)
				{
					object e = CloneValue(item, map, depth + 1);
					if (!ReferenceEquals(e, Skip)) list.Add(e);
				}
				return list;
			}
			if (!SerializedFields.IsSerializable(t, false)) return value;
			object clone = SerializedFields.NewInstance(t);
			CopyFields(value, clone, map, depth + 1);
			return clone;
		}
	}

	public partial class Transform
	{
		internal virtual void CopyTransformState(Transform src)
		{
			m_LocalPosition = src.m_LocalPosition;
			m_LocalRotation = src.m_LocalRotation;
			m_LocalScale = src.m_LocalScale;
		}
	}

	public partial class RectTransform
	{
		internal override void CopyTransformState(Transform src)
		{
			base.CopyTransformState(src);
			RectTransform r = src as RectTransform;
			if (ReferenceEquals(r, null)) return;
			m_AnchorMin = r.m_AnchorMin;
			m_AnchorMax = r.m_AnchorMax;
			m_SizeDelta = r.m_SizeDelta;
			m_Pivot = r.m_Pivot;
		}
	}
}
