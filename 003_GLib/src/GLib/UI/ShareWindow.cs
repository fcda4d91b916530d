/*
 * Shows a share window kept out of auto recycling. Once the control manager has a share module, it
 * hands the share content to UIHelper, and destroying the window clears that module.
 */
using System.Collections;
using GLib.Common;

namespace GLib.UI
{
    /// <summary>
    /// 快捷分享按钮
    /// </summary>
    public class ShareWindow : UIWindow
    {
        /// <summary>
        /// 快捷分享创建成功
        /// </summary>
        /// <param name="createShareWindow"></param>
        public void CreateOver(cmd_CreateShareWindow createShareWindow)
        {
            SetAutoRecycle(false);
            Show();
            if (createShareWindow != null && createShareWindow.m_shareContent != null)
            {
                StartCoroutine(OpenShare(createShareWindow.m_shareContent));
            }
        }

        /// <summary>
        /// Waits at least one frame, then checks every frame until a share module exists, with no
        /// time limit.
        /// </summary>
        private IEnumerator OpenShare(ShareContentDef shareContentDef)
        {
            do
            {
                yield return null;
            } while (GlobalGame.Instance.ControlManager.GetShareModule() == null);

            MonoBehaviourEX<UIHelper>.Instance.TriggerShared(shareContentDef);
        }

        private void OnDestroy()
        {
            GlobalGame.Instance.ControlManager.SetShareModule(null);
        }
    }
}
