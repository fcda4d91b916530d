// Stand-in for the Paint in 3D plug-in's paintable texture (PaintIn3D.P3dPaintableTexture). Nothing is
// painted: the component holds the texture it is given; clearing, undo and redo have no strokes to act on.
using UnityEngine;

namespace PaintIn3D
{
	public partial class P3dPaintableTexture : MonoBehaviour
	{
		private Texture m_Texture;
		public Texture Texture { get { return m_Texture; } set { m_Texture = value; } }

		public void Clear()
		{
		}

		public void Undo()
		{
		}

		public void Redo()
		{
		}
	}
}
