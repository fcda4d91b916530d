using GLib.Common;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    /// <summary>
    /// Pinned banner with an icon chosen from EMFInfoIcon.
    /// </summary>
    public class NotificatGradualElement : NotificatStopTopElement
    {
        [SerializeField]
        private Image m_Icon;
        [SerializeField]
        private Sprite[] m_IconSpr;
        /// <summary>
        /// 设置单个对象
        /// </summary>
        /// <param name="baseElementDef"></param>
        protected override void SetNotification(BaseElementDef baseElementDef)
        {
            base.SetNotification(baseElementDef);
            ChangeMessageIcon(m_StopTopElementDef.Icon);
        }
        /// <summary>
        /// 替换icon图表
        /// </summary>
        private void ChangeMessageIcon(EMFInfoIcon type)
        {
            switch (type)
            {
                //不显示
                case EMFInfoIcon.None:
                    // Hidden here and shown again by the icon cases, so a pooled element reused
                    // with an icon shows it.
                    m_Icon.gameObject.SetActive(false);
                    break;
                case EMFInfoIcon.Icon_True:
                    // m_IconSpr must hold at least two sprites. Index 0 is red and index 1 is
                    // green.
                    m_Icon.gameObject.SetActive(true);
                    m_Icon.sprite = m_IconSpr[1];
                    break;
                case EMFInfoIcon.Icon_False:
                    m_Icon.gameObject.SetActive(true);
                    m_Icon.sprite = m_IconSpr[0];
                    break;
                default:
                    break;
            }
        }
    }
}
