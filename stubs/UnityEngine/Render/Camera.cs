// Stand-in for Unity's UnityEngine.Camera. Nothing is rendered: a camera holds its settings, and converts
// points between world, viewport and screen space with a perspective projection from its transform,
// field of view and the screen size.
using System;

namespace UnityEngine
{
	public partial class Camera : Behaviour
	{
		private float m_FieldOfView = 60f;
		public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
		private float m_NearClipPlane = 0.3f;
		public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }
		private float m_FarClipPlane = 1000f;
		public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }
		private int m_CullingMask = -1;
		public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
		private bool m_AllowHDR;
		public bool allowHDR { get { return m_AllowHDR; } set { m_AllowHDR = value; } }
		private RenderTexture m_TargetTexture;
		public RenderTexture targetTexture { get { return m_TargetTexture; } set { m_TargetTexture = value; } }
		private Color m_BackgroundColor;
		public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }

		// The first enabled camera whose object is tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType<Camera>())
					if (c.enabled && c.gameObject.tag == "MainCamera")
						return c;
				return null;
			}
		}

		/// <summary>
		/// Unlike Unity, whose Render draws the camera's view into its target texture or the screen
		/// at once, this stub's Render has an empty body.
		/// </summary>
		public void Render()
		{
		}

		private float PixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		private float PixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
		private float TanHalfFov { get { return (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0); } }
		private float Aspect { get { return PixelWidth / PixelHeight; } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Quaternion r = transform.rotation;
			Vector3 local = new Quaternion(-r.x, -r.y, -r.z, r.w) * (position - transform.position);
			float t = TanHalfFov;
			return new Vector3(local.x / (local.z * t * Aspect) * 0.5f + 0.5f, local.y / (local.z * t) * 0.5f + 0.5f, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float t = TanHalfFov;
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * t * Aspect * position.z, (position.y - 0.5f) * 2f * t * position.z, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * PixelWidth, v.y * PixelHeight, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / PixelWidth, position.y / PixelHeight, position.z));
		}

		// A ray from the near plane through the screen point.
		public Ray ScreenPointToRay(Vector3 pos)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane));
			Vector3 far = ScreenToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane + 1f));
			return new Ray(origin, far - origin);
		}
	}
}
