/*
 * Shifts a UI element away from a screen notch, once in Awake, when the platform plugin reports a
 * notched screen whose second notch value is positive. The chosen m_type decides the change.
 * AllOrientation insets the RectTransform's edges by a fixed 88 depending on landscape or
 * portrait, Left moves its anchored x to 88, and None or Right leave it untouched. The reported
 * notch size is only logged, and the fixed widths are what set the offsets.
 */
using UnityEngine;

using GLib.Common;

namespace GLib.UI
{
    public class UINotchAdapter : MonoBehaviour
    {//适配类型
        public enum IXAdapter_Type : byte
        {
            None,
            AllOrientation,//横竖屏都适配
            Left,//左侧适配
            Right,//右侧适配
        }

        private int m_AdapterLeftOrRight = 88;//左侧或者右侧,矩形刘海宽度
        private int m_AdapterDown = 43;//圆形刘海高度
        private bool m_IsNotch = false;//是否是刘海屏
        //适配类型
        public IXAdapter_Type m_type = IXAdapter_Type.None;
        private int[] m_NotchSize;
        void Awake()
        {//获取是否是刘海屏
            m_IsNotch = PluginPlatform.Instance.Plugin().NotchInScreen();
            if (m_IsNotch)
            {//是刘海屏
                TRACE.WarningLn("Notch_当前设备是刘海屏");
                //获取刘海屏宽度和高度
                m_NotchSize = PluginPlatform.Instance.Plugin().GetNotchSize();
                // A null array or a second value of zero or less skips all adjustment.
                if (m_NotchSize != null && m_NotchSize[1] > 0)
                { //矩形刘海屏
                    TRACE.WarningLn(string.Format("Notch_当前设备刘海屏的宽度{0},高度{1}", m_NotchSize[0], m_NotchSize[1]));
                    RectTransform ret = this.gameObject.GetComponent<RectTransform>();
                    switch (m_type)
                    {
                        case IXAdapter_Type.AllOrientation://横竖屏都需要适配
                            //判断横竖屏
                            if (GHelp.GetLayoutModel() == LayoutModel.AcrossModel)
                            {
                                // Landscape insets the left edge by 88. Portrait pulls the top
                                // edge down by 88.
                                ret.offsetMin = new Vector2(m_AdapterLeftOrRight, 0);
                                // Zeroing offsetMax keeps the right and top edges flush with the
                                // anchors.
                                ret.offsetMax = new Vector2(0, 0);
                            }
                            else
                            {
                                ret.offsetMin = new Vector2(0, 0);
                                ret.offsetMax = new Vector2(0, -m_AdapterLeftOrRight);
                            }
                            break;
                        case IXAdapter_Type.Left://左侧适配
                            // Only x changes, and the y position is kept.
                            ret.anchoredPosition = new Vector2(m_AdapterLeftOrRight, ret.anchoredPosition.y);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
