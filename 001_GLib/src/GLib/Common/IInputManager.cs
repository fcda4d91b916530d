/*
 * Input manager. Handlers register per event type, and input can be blocked in whole, in the
 * non-scene part only, or in the scene part only. Touch queries give a per-index delta, press
 * state and moved state. A zoom value is calculated with a stored LastDistance.
 */
using UnityEngine;

namespace GLib.Common
{
    public interface IInputManager
    {
        /// 底层执行 玩家移动操作的回调函数
        void RegEventHandler(InputEventType eventID, IInputEvent hander);
        /// 取消注册，如果多个注册取消一个
        void UnRegEventHandler(IInputEvent hander);
        /// 强制不能操作  true为不能操作
        // 文件中包含scene一部分和非scene一部分
        void ForceNotInput(bool notInput);
        //强制不能通用操作 true为不能操作
        //只包含非scene部分
        void ForceNotInput2(bool notInput);
        //强制场景模型层不能操作 true为不能操作
        //只包含scene部分
        void ForceSceneNoInput(bool noInput);

        Vector2 DelPos(int iIndex);


        bool TouchPress(int iIndex);


        bool IsTouchedMove(int index);

        float LastDistance { get; set; }

        float CalculateZoom();
    }
}
