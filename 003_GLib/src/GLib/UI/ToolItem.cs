/*
 * Button showing a tool's picture. Init stores the ToolInfo, wires the click to OnClick and starts
 * loading the image when a path is given.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using GLib.Common;

namespace GLib.UI
{
    public class ToolItem : MonoBehaviour
    {
        public Button m_ItemBtn;
        public RawImage m_ItemImage;

        [HideInInspector]
        public ToolInfo m_SelfToolInfo;

        public void Init(ToolInfo info)
        {
            m_SelfToolInfo = info;
            // AddListener adds to whatever is already on the button, so each Init call registers
            // one more OnClick.
            m_ItemBtn.onClick.AddListener(OnClick);

            if (!string.IsNullOrEmpty(info.ToolImagePath))
            {
                LoadImage(info.ToolImagePath);
            }
        }
        /// <summary>
        /// 工具使用
        /// </summary>
        void OnClick()
        {
            // ToolType is stored as a byte, so each enum case is cast to byte to match.
            switch (m_SelfToolInfo.ToolType)
            {
                 case (byte)ToolType.TP7:
                    break;
                //放大镜
                case (byte)ToolType.YZJ1:
                    break;
                //药水
                case (byte)ToolType.YS2:
                    break;
                case (byte)ToolType.YS32:
                    break;
                case (byte)ToolType.YS21:
                    break;
                //计时器
                case (byte)ToolType.JSQ1:
                    break;
                //工具
                case (byte)ToolType.GJ:
                    break;

            }
        }

        public void LoadImage(string tempath)
        {
            // The path is base/technology/file: with technology value 2 and file a.png it becomes
            // ToolImagePath/2/a.png.
            string fullPath = string.Format("{0}/{1}/{2}", ImageLoadPath.ToolImagePath, (int)GHelp.GetTechnology(), tempath);

            GResources.LoadAsync<Texture>(fullPath, (string path,Texture asset)=> {
                var texture = asset;
                // Assigned in the async callback, so the previous texture stays until loading
                // finishes.
                m_ItemImage.texture = texture;
            });
        }
    }
}
