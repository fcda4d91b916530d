/*
 * Sink that executes on a message, given its ID, head and packet.
 */
namespace GLib.Common
{
    public interface IMessageExecuteSink
    {
        void OnExecute(uint dwMsgID, SGameMsgHead pGameMsgHead, CPacketRecv pszMsg);
    }
}
