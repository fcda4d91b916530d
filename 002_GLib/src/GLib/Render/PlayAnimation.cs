using static GLib.Common.NTGlobal;
using GLib.Common;
using UnityEngine;

namespace GLib.Render
{
    /// <summary>
    /// Fires an Animator trigger whose name arrives as the string context of an ANIMATOR event.
    /// </summary>
    public class PlayAnimation : MonoBehaviour, IEventExecuteSink
    {
        public Animator m_animator;
        private void Awake()
        {
            GlobalGame.Instance.EventEngine.Subscibe(this, NTGlobal.EVENT_ID_ANIMATOR, ByClientScript, 0);
        }

        /// <summary>
        /// Unity calls OnDestroy only with that exact spelling, so this method does not run on its
        /// own; OnDestroy below calls it.
        /// </summary>
        private void onDestory()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, NTGlobal.EVENT_ID_ANIMATOR, ByClientScript, 0);
        }

        private void OnDestroy()
        {
            onDestory();
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case NTGlobal.EVENT_ID_ANIMATOR:
                    m_animator.SetTrigger((string)pContext);
                    break;
            }
        }
    }
}
