/*
 * Contract for a staged update flow driven by repeated Run calls, with boolean state per
 * EMUpateFlowFlag that SetFlag writes and GetFlag reads.
 */
namespace GLib.Common
{
    public interface IUpdateFlow
    {
        // 加载方法，返回是否执行下一步加载
        bool Run();

        // 释放
        void Release();

        // 是否可以进入游戏
        bool CanExit();

        void SetFlag(EMUpateFlowFlag flag, bool bState);

        bool GetFlag(EMUpateFlowFlag flag);
    }
}
