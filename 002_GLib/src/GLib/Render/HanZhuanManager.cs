/*
 * Shows or hides its own GameObject whenever the UI raises the change-model-status event, using
 * the event's context as the new active state.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render
{
    /// <summary>
    /// 焊砖物体管理器
    /// </summary>
    public class HanZhuanManager : MonoBehaviour, IEventExecuteSink, IEventSink
    {

        // Start is called before the first frame update
        void Start()
        {
            // The subscription lasts until OnDestroy, not until deactivation, so a hidden object
            // still receives the event and can be switched back on.
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GameChangeModelStatus, (byte)MessageSrcType.UI, 0);
        }
        private void OnDestroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GameChangeModelStatus, (byte)MessageSrcType.UI, 0);
        }
        void IEventExecuteSink.OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)GameEvent.GameChangeModelStatus:
                    {
                        // The context must be a boxed bool; any other type makes the cast throw.
                        this.gameObject.SetActive((bool)pContext);
                    }
                    break;

            }
        }
    }
}
