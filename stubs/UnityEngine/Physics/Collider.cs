// Stand-in for Unity's colliders and collision records (UnityEngine.Collider, BoxCollider, MeshCollider,
// CharacterController, Collider2D, Collision, Collision2D). No physics runs: colliders hold their settings,
// nothing ever collides, so no collision or trigger message is sent; a box collider answers ray casts.
namespace UnityEngine
{
	public partial class Collider : Component
	{
		private bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		private bool m_IsTrigger;
		public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }

		// Without collider geometry the given point stands for itself.
		public Vector3 ClosestPoint(Vector3 position)
		{
			return position;
		}
	}

	public partial class BoxCollider : Collider
	{
		private Vector3 m_Center;
		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		private Vector3 m_Size = new Vector3(1f, 1f, 1f);
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }

		// The ray against the box in the collider's own space (slab by slab), the hit taken back to
		// world space.
		internal bool Intersect(Ray ray, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			Transform t = transform;
			Vector3 o = t.InverseTransformPoint(ray.origin);
			Vector3 d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
			Vector3 lo = m_Center - m_Size * 0.5f, hi = m_Center + m_Size * 0.5f;
			float enter = 0f, exit = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
				enter = Mathf.Max(enter, Mathf.Min(a, b));
				exit = Mathf.Min(exit, Mathf.Max(a, b));
				if (enter > exit) return false;
			}
			Vector3 point = t.TransformPoint(o + d * enter);
			hit = new RaycastHit { point = point, distance = (point - ray.origin).magnitude, collider = this };
			return true;
		}
	}

	public partial class MeshCollider : Collider
	{
		private Mesh m_SharedMesh;
		public Mesh sharedMesh { get { return m_SharedMesh; } set { m_SharedMesh = value; } }
	}

	public partial class CharacterController : Collider
	{
	}

	public partial class Collider2D : Behaviour
	{
	}

	public partial class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public partial class Collision2D
	{
	}
}
