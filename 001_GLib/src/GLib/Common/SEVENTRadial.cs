/*
 * Ray notification payload pairing a Unity Ray with the GameObject it hit.
 */
using UnityEngine;

namespace GLib.Common
{
    //射线通知参数
    //
    public struct SEVENTRadial
    {
        public Ray m_Ray;      //发射出来的世界空间射线
        public GameObject m_hitGameObject;   //点击道德游戏对象
    }
}
