/*
 * One queued command with run, update, finish, pause and release steps, tagged with its handling
 * type and command type.
 */
using game.schemes;

namespace GLib.Common
{
    /// <summary>
    /// 处理指令的处理接口
    /// </summary>
    public interface IHandleCommand
    {

        EHandleCommandType GetTypeEX();
        CommandsType GetCommandType();

        void release();

        bool run();

        void update();

        bool finish();

        void OnPause();
    }
}
