/*
 * Single command queue. Commands are appended at the tail or pushed to the front, read at head or
 * tail, and removed one at a time. The queue can be cleared wholly or on either side of a given
 * command. update drives it, isIdle reports it, and BackUpCmd saves it for ResumeBackUpCmd to
 * restore.
 */
namespace GLib.Common
{
    /// <summary>
    /// 处理指令管理接口
    /// </summary>
    public interface IHandleCommandManager
    {
        IHandleCommandFactory getHandleCommandFactory();

        void close();

        void update();

        bool isIdle();

        void appendCommandTail(IHandleCommand pCmd);

        void insertCommandFront(IHandleCommand pCmd);

        void clear();

        void clearBefore(IHandleCommand pCmd);

        void clearAfter(IHandleCommand pCmd);

        void RemoveCommand(IHandleCommand pCommand);

        IHandleCommand GetHead();

        IHandleCommand GetTail();

        void BackUpCmd();

        void ResumeBackUpCmd();
    }
}
