/*
 * Shows or hides m_Water in response to OPERATE_WATERSHOW and OPERATE_WATERHIDE events. It
 * subscribes in Awake and unsubscribes only in OnDestroy, so it keeps listening while the object
 * is inactive.
 */
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    /// <summary>
    /// 精华水显示/隐藏
    /// </summary>
    public class WaterShow : MonoBehaviour, IEventExecuteSink
    {
        public GameObject m_Water;
        private void Awake()
        {
            GlobalGame.Instance.EventEngine.Subscibe(this, ConstDefineGM3D.OPERATE_WATERHIDE, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE);
            GlobalGame.Instance.EventEngine.Subscibe(this, ConstDefineGM3D.OPERATE_WATERSHOW, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE);
        }

        private void OnDestroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, ConstDefineGM3D.OPERATE_WATERHIDE, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, ConstDefineGM3D.OPERATE_WATERSHOW, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE);
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            // Other event ids are ignored, and a repeated event of the same kind leaves the state
            // unchanged.
            switch (wEventID)
            {
                case ConstDefineGM3D.OPERATE_WATERHIDE:
                    m_Water.SetActive(false);
                    break;
                case ConstDefineGM3D.OPERATE_WATERSHOW:
                    m_Water.SetActive(true);
                    break;
            }
        }
    }
}
