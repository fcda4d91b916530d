// Stand-in for UnityEngine.UI's Graphic, MaskableGraphic, GraphicRegistry and VertexHelper
// (package com.unity.ugui). Graphics hold their colour and material; nothing is drawn, so the
// "dirty" calls and the registry are inert and the mesh is never populated by the stand-in.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] protected Color m_Color = Color.white;
		[SerializeField] protected Material m_Material;
		[SerializeField] private bool m_RaycastTarget = true;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		public virtual Material material { get { return m_Material; } set { m_Material = value; } }
		public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }

		protected bool useLegacyMeshGeneration { get; set; }

		public RectTransform rectTransform
		{
			get { return transform as RectTransform; }
		}

		public Canvas canvas
		{
			get { return GetComponentInParent<Canvas>(); }
		}

		public virtual void SetNativeSize() { }
		public virtual void SetVerticesDirty() { }
		public virtual void SetMaterialDirty() { }

		// Pixel snapping belongs to the renderer: the point stays as it is.
		public Vector2 PixelAdjustPoint(Vector2 point)
		{
			return point;
		}

		protected virtual void OnPopulateMesh(VertexHelper vh)
		{
			vh.Clear();
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
		[SerializeField] private bool m_Maskable = true;

		public bool maskable { get { return m_Maskable; } set { m_Maskable = value; } }
	}

	// The renderer's list of graphics per canvas: nothing renders, so nothing is kept.
	public static class GraphicRegistry
	{
		public static void RegisterGraphicForCanvas(Canvas c, Graphic graphic) { }
		public static void UnregisterGraphicForCanvas(Canvas c, Graphic graphic) { }
	}

	// The mesh a graphic builds for the renderer: nothing renders it, so it keeps nothing.
	public class VertexHelper
	{
		public void Clear()
		{
		}

		public void AddUIVertexQuad(UIVertex[] verts)
		{
		}
	}
}

namespace UnityEngine
{
	public struct UIVertex
	{
		public Vector3 position;
		public Vector2 uv0;
	}
}
