// Stand-in for Unity's UnityEngine.Graphics and Gizmos. Nothing is drawn: a blit and the gizmo calls do
// nothing; the gizmo colour and matrix hold what is set.
namespace UnityEngine
{
	public static partial class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest)
		{
		}

		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
		}
	}

	public static partial class Gizmos
	{
		public static Color color { get; set; }
		public static Matrix4x4 matrix { get; set; }

		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
		}

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}
}
