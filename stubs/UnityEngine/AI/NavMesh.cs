// Stand-in for Unity's navigation (UnityEngine.AI: NavMesh, NavMeshPath, NavMeshHit, NavMeshAgent,
// NavMeshObstacle). The navigation mesh is an open plane with no edges: a path goes straight from its
// start to its end (two corners); other queries find nothing, an agent is never on the mesh and is not
// moved.
namespace UnityEngine.AI
{
	public partial struct NavMeshHit
	{
		public Vector3 position { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
	}

	public sealed partial class NavMeshPath
	{
		internal Vector3[] m_Corners = new Vector3[0];

		public Vector3[] corners { get { return m_Corners; } }

		public void ClearCorners()
		{
			m_Corners = new Vector3[0];
		}
	}

	public static partial class NavMesh
	{
		public const int AllAreas = -1;

		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = default(NavMeshHit);
			return false;
		}

		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			path.m_Corners = new[] { sourcePosition, targetPosition };
			return true;
		}

		public static bool FindClosestEdge(Vector3 sourcePosition, out NavMeshHit hit, int areaMask)
		{
			hit = default(NavMeshHit);
			return false;
		}

		public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
		{
			hit = default(NavMeshHit);
			return false;
		}
	}

	public partial class NavMeshAgent : Behaviour
	{
		public bool isOnNavMesh { get { return false; } }

		public void Move(Vector3 offset)
		{
		}
	}

	public partial class NavMeshObstacle : Behaviour
	{
	}
}
