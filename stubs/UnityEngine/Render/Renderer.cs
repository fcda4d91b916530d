// Stand-in for Unity's renderers and meshes (UnityEngine.Renderer, MeshRenderer, SkinnedMeshRenderer,
// SpriteRenderer, MeshFilter, Mesh, CombineInstance, StaticBatchingUtility). Nothing is drawn: renderers
// hold their materials, property block and settings; meshes hold their arrays.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Renderer : Component
	{
		private Material[] m_Materials = new Material[0];
		[System.NonSerialized] private bool m_OwnMaterials;
		[System.NonSerialized] private ShaderProperties m_PropertyBlock;
		private bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		private int m_SortingOrder;
		public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
		private int m_LightmapIndex = -1;
		public int lightmapIndex { get { return m_LightmapIndex; } set { m_LightmapIndex = value; } }
		private Vector4 m_LightmapScaleOffset = new Vector4(1f, 1f, 0f, 0f);
		public Vector4 lightmapScaleOffset { get { return m_LightmapScaleOffset; } set { m_LightmapScaleOffset = value; } }

		// Nothing is drawn, so the bounds are an empty box at the object's position.
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { m_Materials = new Material[] { value }; m_OwnMaterials = false; }
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); m_OwnMaterials = false; }
		}

		// As in Unity, asking for the renderer's own materials first gives it copies of the shared ones.
		public Material material
		{
			get { return materials.Length > 0 ? m_Materials[0] : null; }
			set { m_Materials = new Material[] { value }; m_OwnMaterials = true; }
		}

		public Material[] materials
		{
			get
			{
				if (!m_OwnMaterials)
				{
					for (int i = 0; i < m_Materials.Length; i++)
						if (m_Materials[i] != null)
							m_Materials[i] = new Material(m_Materials[i]);
					m_OwnMaterials = true;
				}
				return (Material[])m_Materials.Clone();
			}
		}

		public void SetPropertyBlock(MaterialPropertyBlock properties)
		{
			m_PropertyBlock = properties == null ? null : properties.Properties.Clone();
		}

		public void GetPropertyBlock(MaterialPropertyBlock dest)
		{
			dest.CopyFrom(m_PropertyBlock);
		}
	}

	public partial class MeshRenderer : Renderer
	{
	}

	public partial class SkinnedMeshRenderer : Renderer
	{
		private Mesh m_SharedMesh;
		public Mesh sharedMesh { get { return m_SharedMesh; } set { m_SharedMesh = value; } }
	}

	public partial class SpriteRenderer : Renderer
	{
		private Sprite m_Sprite;
		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		private Color m_Color = new Color(1f, 1f, 1f, 1f);
		public Color color { get { return m_Color; } set { m_Color = value; } }
	}

	public partial class MeshFilter : Component
	{
		private Mesh m_Mesh;

		public Mesh sharedMesh
		{
			get { return m_Mesh; }
			set { m_Mesh = value; }
		}

		public Mesh mesh
		{
			// Unlike Unity, whose mesh getter first replaces a shared mesh with a copy owned by
			// this filter, this stub hands back the same object as sharedMesh.
			get { return m_Mesh; }
			set { m_Mesh = value; }
		}
	}

	public partial class Mesh : Object
	{
		private Vector3[] m_Vertices = new Vector3[0];
		private Vector3[] m_Normals = new Vector3[0];
		private Vector2[] m_Uv = new Vector2[0];
		private int[] m_Triangles = new int[0];

		public Vector3[] vertices
		{
			get { return (Vector3[])m_Vertices.Clone(); }
			set { m_Vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
		}

		public Vector3[] normals
		{
			get { return (Vector3[])m_Normals.Clone(); }
			set { m_Normals = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
		}

		public Vector2[] uv
		{
			get { return (Vector2[])m_Uv.Clone(); }
			set { m_Uv = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
		}

		public int[] triangles
		{
			get { return (int[])m_Triangles.Clone(); }
			// Unity rejects triangles that index past the vertex count and logs an error, but this
			// stub stores any indices without a check.
			set { m_Triangles = value == null ? new int[0] : (int[])value.Clone(); }
		}

		public int vertexCount { get { return m_Vertices.Length; } }

		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes)
		{
			CombineMeshes(combine, mergeSubMeshes, true);
		}

		// Appends the meshes' vertices (moved by their matrices when useMatrices), normals, uvs and triangles.
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			// mergeSubMeshes is ignored here, so the result is always one list of triangles,
			// whereas Unity given false keeps each instance as its own submesh.
			List<Vector3> v = new List<Vector3>();
			List<Vector3> n = new List<Vector3>();
			List<Vector2> uv = new List<Vector2>();
			List<int> t = new List<int>();
			foreach (CombineInstance ci in combine)
			{
				if (ci.mesh == null)
					continue;
				int offset = v.Count;
				Matrix4x4 m = ci.transform;
				foreach (Vector3 p in ci.mesh.m_Vertices)
					v.Add(useMatrices ? m.MultiplyPoint3x4(p) : p);
				foreach (Vector3 d in ci.mesh.m_Normals)
					n.Add(useMatrices ? m.MultiplyVector(d).normalized : d);
				uv.AddRange(ci.mesh.m_Uv);
				foreach (int i in ci.mesh.m_Triangles)
					t.Add(i + offset);
			}
			m_Vertices = v.ToArray();
			m_Normals = n.ToArray();
			m_Uv = uv.ToArray();
			m_Triangles = t.ToArray();
		}
	}

	public struct CombineInstance
	{
		private Mesh m_Mesh;
		public Mesh mesh { get { return m_Mesh; } set { m_Mesh = value; } }
		private Matrix4x4 m_Transform;
		public Matrix4x4 transform { get { return m_Transform; } set { m_Transform = value; } }
	}

	// Nothing is drawn, so there is no draw call to save: combining leaves the objects as they are.
	public static class StaticBatchingUtility
	{
		public static void Combine(GameObject[] gos, GameObject staticBatchRoot)
		{
		}
	}
}
