/*
 * Base for pooled tip elements owned by a TipsWindow. Init records the window and the pool key,
 * activates the object and then calls the SetNotification hook that subclasses override to fill
 * and animate themselves. SelfDestroy hands the object back to GSpawnPool under RecycleKeyID.
 */
using GLib.Common;
using UnityEngine;


namespace GLib.UI
{
    public class BaseTipElement : MonoBehaviour
    {
        [HideInInspector]
        public TipsWindow m_notificationBaseWindow;
        [HideInInspector]
        public string RecycleKeyID = null;
        public virtual void Init(TipsWindow tipsWindow, BaseElementDef baseElementDef)
        {

            m_notificationBaseWindow = tipsWindow;
            RecycleKeyID = baseElementDef.RecycleKeyID;
            // The object is activated before SetNotification because subclasses start coroutines
            // there, and an inactive object cannot run them.
            gameObject.SetActive(true);
            SetNotification(baseElementDef);
        }
        /// <summary>
        /// 设置元素
        /// </summary>
        /// <param name="baseElementDef"></param>
        protected virtual void SetNotification(BaseElementDef baseElementDef)
        {

        }

        /// <summary>
        /// 自身销毁重置
        /// </summary>
        public virtual void SelfDestroy()
        {

            if (m_notificationBaseWindow == null)
            {
                return;
            }

            if (m_notificationBaseWindow.NotificationQueue == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(RecycleKeyID) && isActiveAndEnabled)
                MonoBehaviourEX<GSpawnPool>.Instance.RecycleItemToCaches(RecycleKeyID, gameObject);
        }
    }
}
