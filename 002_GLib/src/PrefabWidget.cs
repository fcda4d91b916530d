/*
 * Scales a prefab-based UI element by multiplying both its LayoutElement preferred size and its
 * transform scale. The multiplication is relative to values captured in Awake. Because of this,
 * repeated SetScale calls do not stack: 2 then 3 ends at three times the original, not six.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrefabWidget : MonoBehaviour
{
    private LayoutElement m_LayoutElement;
    private Vector3 m_OriginLocalScale;
    private float m_PreferredWidth;
    private float m_preferredHeight;

    /// <summary>
    /// The value -1 means no scale has been requested yet. A SetScale call made before Awake stores
    /// its scale here, and Awake applies it once the originals are captured.
    /// </summary>
    private float m_Scale = -1;

    private void Awake()
    {
        m_LayoutElement = GetComponent<LayoutElement>();

        if (m_LayoutElement != null)
        {
            m_PreferredWidth = m_LayoutElement.preferredWidth;
            m_preferredHeight = m_LayoutElement.preferredHeight;

            m_OriginLocalScale = transform.localScale;

            if(m_Scale>0)
            {
                SetScale(m_Scale);
            }
        }
    }

    public void SetScale(float scale)
    {
        m_Scale = scale;

        if(m_LayoutElement != null)
        {
            // A scale of 1 or less than or equal to 0 changes nothing, so the last applied size
            // and transform scale stay in place.
            if(scale >0 && Mathf.Abs(scale-1)>0.001f)
            {
                m_LayoutElement.preferredWidth = m_PreferredWidth * scale;
                m_LayoutElement.preferredHeight = m_preferredHeight * scale;

                transform.localScale = m_OriginLocalScale * scale;
            }
        }
    }
}
