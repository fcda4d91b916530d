// Stand-in for the Unity engine (core: Transform, RectTransform): written from the program's callers.
// A real parent/child tree: local values are stored, world values are computed through the parents.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World = 0,
		Self = 1
	}

	public partial class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform m_Parent;
		[NonSerialized] internal readonly List<Transform> m_Children = new List<Transform>();
		[NonSerialized] Vector3 m_LocalPosition = Vector3.zero;
		[NonSerialized] Quaternion m_LocalRotation = Quaternion.identity;
		[NonSerialized] Vector3 m_LocalScale = Vector3.one;

		protected Transform()
		{
		}

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return m_LocalRotation.eulerAngles; }
			set { m_LocalRotation = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return ReferenceEquals(m_Parent, null) ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = ReferenceEquals(m_Parent, null) ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return ReferenceEquals(m_Parent, null) ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = ReferenceEquals(m_Parent, null) ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		internal Vector3 lossyScale
		{
			get { return ReferenceEquals(m_Parent, null) ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value, Vector3.up); }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(m_LocalPosition, m_LocalRotation, m_LocalScale);
				return ReferenceEquals(m_Parent, null) ? local : m_Parent.localToWorldMatrix * local;
			}
		}

		public Matrix4x4 worldToLocalMatrix
		{
			get { return localToWorldMatrix.inverse; }
		}

		internal Vector3 TransformPoint(Vector3 position) { return localToWorldMatrix.MultiplyPoint3x4(position); }
		public Vector3 InverseTransformPoint(Vector3 position) { return worldToLocalMatrix.MultiplyPoint3x4(position); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 TransformVector(float x, float y, float z) { return localToWorldMatrix.MultiplyVector(new Vector3(x, y, z)); }

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.World) position += translation;
			else position += TransformDirection(translation);
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			if (relativeTo == Space.Self) m_LocalRotation = m_LocalRotation * q;
			else rotation = q * rotation;
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir != Vector3.zero) rotation = Quaternion.LookRotation(dir, Vector3.up);
		}

		public void LookAt(Transform target) { if (target) LookAt(target.position); }

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		// True when this is parent itself or lies anywhere beneath it.
		public bool IsChildOf(Transform parent)
		{
			for (Transform p = this; !ReferenceEquals(p, null); p = p.m_Parent)
				if (ReferenceEquals(p, parent)) return true;
			return false;
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (ReferenceEquals(parent, null) || parent.m_Destroyed) parent = null;
			if (ReferenceEquals(parent, m_Parent)) return;
			for (Transform p = parent; !ReferenceEquals(p, null); p = p.m_Parent)
				if (ReferenceEquals(p, this)) { Debug.LogError("SetParent: '" + name + "' cannot go under its own descendant; the parent is left unchanged."); return; }
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			GameObject go = m_GameObject;
			if (ReferenceEquals(m_Parent, null)) PlayerLoop.RemoveRoot(go);
			else m_Parent.m_Children.Remove(this);
			m_Parent = parent;
			if (ReferenceEquals(parent, null)) { if (go.isLive) PlayerLoop.AddRoot(go); }
			else parent.m_Children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = ReferenceEquals(parent, null) ? Vector3.one : parent.lossyScale;
				m_LocalScale = new Vector3(ps.x != 0f ? scale.x / ps.x : scale.x, ps.y != 0f ? scale.y / ps.y : scale.y, ps.z != 0f ? scale.z / ps.z : scale.z);
			}
			PlayerLoop.RefreshTree(go);
		}

		public int childCount { get { return m_Children.Count; } }

		public Transform GetChild(int index)
		{
			// An index out of range throws the list's ArgumentOutOfRangeException here, whereas
			// Unity throws a UnityException, "Transform child out of bounds".
			return m_Children[index];
		}

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform child in t.m_Children)
					if (child.name == part) { next = child; break; }
				if (ReferenceEquals(next, null)) return null;
				t = next;
			}
			return t;
		}

		public int GetSiblingIndex()
		{
			return ReferenceEquals(m_Parent, null) ? PlayerLoop.RootIndex(m_GameObject) : m_Parent.m_Children.IndexOf(this);
		}

		public void SetSiblingIndex(int index)
		{
			// A root object keeps its place here, whereas in Unity this call also reorders root
			// objects in the scene.
			if (ReferenceEquals(m_Parent, null)) return;
			List<Transform> list = m_Parent.m_Children;
			list.Remove(this);
			if (index < 0) index = 0;
			if (index > list.Count) index = list.Count;
			list.Insert(index, this);
		}

		public void SetAsFirstSibling() { SetSiblingIndex(0); }

		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < m_Children.Count; i++)
				yield return m_Children[i];
		}

		// AddComponent<RectTransform> on a plain Transform: the object's Transform becomes a RectTransform.
		internal static Transform Replace(Transform old, Type type)
		{
			Transform t = (Transform)Activator.CreateInstance(type, true);
			GameObject go = old.m_GameObject;
			t.m_GameObject = go;
			t.m_LocalPosition = old.m_LocalPosition;
			t.m_LocalRotation = old.m_LocalRotation;
			t.m_LocalScale = old.m_LocalScale;
			t.m_Parent = old.m_Parent;
			if (!ReferenceEquals(old.m_Parent, null))
			{
				List<Transform> siblings = old.m_Parent.m_Children;
				siblings[siblings.IndexOf(old)] = t;
			}
			t.m_Children.AddRange(old.m_Children);
			foreach (Transform child in t.m_Children) child.m_Parent = t;
			go.m_Components[go.m_Components.IndexOf(old)] = t;
			go.m_Transform = t;
			old.m_Destroyed = true;
			return t;
		}
	}

	public partial class RectTransform : Transform
	{
		[NonSerialized] Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		[NonSerialized] Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		[NonSerialized] Vector2 m_SizeDelta = new Vector2(100f, 100f);
		[NonSerialized] Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

		public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; } }
		public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; } }
		public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
		public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }

		// The anchored position is kept as the local position (anchors at the parent's pivot).
		public Vector2 anchoredPosition
		{
			get { Vector3 p = localPosition; return new Vector2(p.x, p.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Vector3 anchoredPosition3D
		{
			get { return localPosition; }
			set { localPosition = value; }
		}

		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
			set
			{
				Vector2 offset = value - offsetMin;
				m_SizeDelta -= offset;
				anchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
			}
		}

		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
			set
			{
				Vector2 offset = value - offsetMax;
				m_SizeDelta += offset;
				anchoredPosition += Vector2.Scale(offset, m_Pivot);
			}
		}

		public Rect rect
		{
			get
			{
				Vector2 size = m_SizeDelta;
				RectTransform p = parent as RectTransform;
				if (!ReferenceEquals(p, null)) size += Vector2.Scale(m_AnchorMax - m_AnchorMin, p.rect.size);
				return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
			}
		}
	}
}
