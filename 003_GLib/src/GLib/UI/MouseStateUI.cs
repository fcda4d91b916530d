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
        /// The tool and colour events carry a ToolInfo, as for MakingWindow; the labels show its
        /// name.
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
                        // A null context clears the text.
                        m_ToolText.text = (pContext as ToolInfo)?.ToolName;
                        break;
                    }
                case GLib.ActionID.WID_UPDATECOLOR:
                    {
                        m_ColorText.text = (pContext as ToolInfo)?.ToolName;
                        break;
                    }
            }
        }
    }

}
