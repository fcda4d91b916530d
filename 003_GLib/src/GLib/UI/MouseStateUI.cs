using UnityEngine;
using UnityEngine.UI;
using TMPro;
using GLib.Common;

namespace GLib.UI
{
    /// <summary>
    /// 获取鼠标下相交物体的信息类型
    /// </summary>
    public class MouseStateUI : MonoBehaviour, IEventExecuteSink
    {
        /// <summary>
        /// The same tool and colour event IDs carry a ToolInfo for MakingWindow, but this class
        /// casts pContext to string.
        /// </summary>
        public TMP_Text m_ToolText;
        public TMP_Text m_ColorText;

        /// <summary>
        /// 初始化
        /// </summary>
        public void Awake()
        {
            // Must match the UnSubscibe calls in OnDestroy by ID and source.
            GlobalGame.Instance.EventEngine.Subscibe(this, GLib.ActionID.WID_UPDATETOOL, 4, 0, "");
            GlobalGame.Instance.EventEngine.Subscibe(this, GLib.ActionID.WID_UPDATECOLOR, 4, 0, "");
        }

        public void OnDestroy()
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, GLib.ActionID.WID_UPDATETOOL, 4, 0);
            GlobalGame.Instance.EventEngine.UnSubscibe(this, GLib.ActionID.WID_UPDATECOLOR, 4, 0);
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case GLib.ActionID.WID_UPDATETOOL:
                    {
                        // A context that is not a string throws InvalidCastException here. A null
                        // context clears the text.
                        m_ToolText.text = (string)pContext;
                        break;
                    }
                case GLib.ActionID.WID_UPDATECOLOR:
                    {
                        m_ColorText.text = (string)pContext;
                        break;
                    }
            }
        }
    }

}
