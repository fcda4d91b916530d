// Stand-in for UnityEngine.UIModule (namespace UnityEngine): Canvas, CanvasGroup, CanvasRenderer,
// RenderMode and RectTransformUtility. Nothing is drawn: the components hold their settings, and
// RectTransformUtility does the plain point mapping between screen and rectangle.
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum RenderMode
	{
		ScreenSpaceOverlay = 0,
		WorldSpace = 2
	}

	public partial class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public bool overrideSorting { get; set; }
		public int sortingOrder { get; set; }
	}

	public partial class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
	}

	// Hands a UI element's geometry to the renderer: nothing is drawn, so it keeps nothing.
	public partial class CanvasRenderer : Component
	{
		public void SetMaterial(Material material, Texture texture) { }
		public void SetMesh(Mesh mesh) { }
	}

	public static partial class RectTransformUtility
	{
		// The ray from the screen point: straight into the screen without a camera (overlay canvas).
		static Ray ScreenPointToRay(Camera cam, Vector2 screenPos)
		{
			if (cam != null)
				return cam.ScreenPointToRay(screenPos);
			return new Ray(new Vector3(screenPos.x, screenPos.y, -100f), Vector3.forward);
		}

		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			worldPoint = Vector3.zero;
			Ray ray = ScreenPointToRay(cam, screenPoint);
			Vector3 normal = rect.rotation * -Vector3.forward;
			float denom = Vector3.Dot(ray.direction, normal);
			if (denom == 0f)
				return false;
			float dist = Vector3.Dot(rect.position - ray.origin, normal) / denom;
			if (dist < 0f)
				return false;
			worldPoint = ray.GetPoint(dist);
			return true;
		}

		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = Vector2.zero;
			Vector3 worldPoint;
			if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out worldPoint))
				return false;
			localPoint = rect.InverseTransformPoint(worldPoint);
			return true;
		}

		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
		{
			if (cam == null)
				return new Vector2(worldPoint.x, worldPoint.y);
			return cam.WorldToScreenPoint(worldPoint);
		}
	}
}
