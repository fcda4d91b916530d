// Stand-in for Unity's physics queries and types (UnityEngine.Physics, Ray, RaycastHit, LayerMask,
// Rigidbody, ForceMode, RigidbodyConstraints). Rays and line casts hit the box colliders of the scene;
// no simulation runs: forces move nothing, a rigidbody holds its settings.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial struct Ray
	{
		private Vector3 m_Origin;
		private Vector3 m_Direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			m_Origin = origin;
			m_Direction = direction.normalized;
		}

		public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
		public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }

		public Vector3 GetPoint(float distance)
		{
			return m_Origin + m_Direction * distance;
		}
	}

	public partial struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static partial class Physics
	{
		const int IgnoreRaycastLayer = 2;

		// Every enabled box collider of an active object on a layer of the mask that the ray crosses
		// within maxDistance, nearest first. Other colliders have no shape here and are never hit.
		static List<RaycastHit> Cast(Ray ray, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				if (!box.enabled || !box.gameObject.activeInHierarchy || (layerMask & (1 << box.gameObject.layer)) == 0)
					continue;
				RaycastHit hit;
				if (box.Intersect(ray, out hit) && hit.distance <= maxDistance)
					hits.Add(hit);
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity, ~(1 << IgnoreRaycastLayer));
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = Cast(ray, maxDistance, layerMask);
			hitInfo = hits.Count > 0 ? hits[0] : default(RaycastHit);
			return hits.Count > 0;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, ~(1 << IgnoreRaycastLayer));
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
		{
			return Cast(ray, maxDistance, layerMask).ToArray();
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
		{
			return Raycast(new Ray(start, end - start), out hitInfo, (end - start).magnitude, layerMask);
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
		}
	}

	// Layers 0-7 are Unity's built-in ones; the project's own layer names (kept in its project settings,
	// which are not here) get the free layers from 8 up, each name its own number, in the order asked.
	public partial struct LayerMask
	{
		private static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
		{
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
		};

		private int m_Mask;

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask mask;
			mask.m_Mask = intVal;
			return mask;
		}

		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName))
				return -1;
			lock (s_Layers)
			{
				int layer;
				if (!s_Layers.TryGetValue(layerName, out layer))
				{
					int own = 0;
					foreach (int l in s_Layers.Values)
						if (l >= 8)
							own++;
					if (own >= 24)
						return -1;
					layer = 8 + own;
					s_Layers.Add(layerName, layer);
				}
				return layer;
			}
		}
	}

	public enum ForceMode
	{
		Force = 0,
	}

	public enum RigidbodyConstraints
	{
	}

	public partial class Rigidbody : Component
	{
		private float m_Mass = 1f;
		public float mass { get { return m_Mass; } set { m_Mass = value; } }
		private float m_Drag;
		public float drag { get { return m_Drag; } set { m_Drag = value; } }
		private float m_AngularDrag = 0.05f;
		public float angularDrag { get { return m_AngularDrag; } set { m_AngularDrag = value; } }
		private bool m_UseGravity = true;
		public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
		private bool m_IsKinematic;
		public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
		private RigidbodyConstraints m_Constraints;
		public RigidbodyConstraints constraints { get { return m_Constraints; } set { m_Constraints = value; } }

		public void AddForce(Vector3 force)
		{
		}

		public void AddRelativeForce(Vector3 force)
		{
		}

		public void AddTorque(Vector3 torque)
		{
		}

		public void AddRelativeTorque(Vector3 torque)
		{
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
		{
		}
	}
}
