using UnityEngine;

namespace GLib.Common
{
    //捕获游戏到对象飞行演示数据
    public struct SEventCaptureGame
    {
        //线速度
        public Vector3 m_linearVelocity;

        //角速度
        public Vector3 m_angularVelocity;
    }
}
