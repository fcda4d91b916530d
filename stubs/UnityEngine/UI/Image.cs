// Stand-in for UnityEngine.UI's Image and RawImage (package com.unity.ugui): they hold their sprite,
// texture, fill amount and uv rectangle; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		[SerializeField] private Sprite m_Sprite;
		[SerializeField] private float m_FillAmount = 1f;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }

		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); }
		}

		public virtual float preferredWidth
		{
			get { return m_Sprite == null ? 0f : m_Sprite.rect.width; }
		}

		public virtual float preferredHeight
		{
			get { return m_Sprite == null ? 0f : m_Sprite.rect.height; }
		}

		// The rectangle takes the sprite's size in pixels.
		public override void SetNativeSize()
		{
			if (m_Sprite == null || rectTransform == null)
				return;
			rectTransform.sizeDelta = new Vector2(m_Sprite.rect.width, m_Sprite.rect.height);
		}

		public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
		{
			return true;
		}
	}

	public class RawImage : MaskableGraphic
	{
		[SerializeField] private Texture m_Texture;
		[SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

		public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
		public Rect uvRect { get { return m_UVRect; } set { m_UVRect = value; } }
	}
}
