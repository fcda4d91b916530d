/*
 * Set of command queues keyed by a string hatId. Each queue operation takes the hatId, while
 * update, isIdle, close and clear() take no key and so are not tied to one hatId.
 * ExecuteCommandFail reports a failed command for one queue. Backup and resume are kept per hatId.
 */
namespace GLib.Common
{
    /// <summary>
    /// 处理指令管理接口
    /// </summary>
    public interface IHandleCommandManagerMulitple
    {
        IHandleCommandFactory getHandleCommandFactory();

        void close();

        void update();

        bool isIdle();

        void ExecuteCommandFail(string hatId);

        void appendCommandTail(string hatId, IHandleCommand pCmd);

        void insertCommandFront(string hatId, IHandleCommand pCmd);

        void clear();

        void clear(string hatId);

        void clearBefore(string hatId, IHandleCommand pCmd);

        void clearAfter(string hatId, IHandleCommand pCmd);

        void RemoveCommand(string hatId, IHandleCommand pCommand);

        IHandleCommand GetHead(string hatId);

        IHandleCommand GetTail(string hatId);

        void BackUpCmd(string hatId);

        void ResumeBackUpCmd(string hatId);
    }
}
