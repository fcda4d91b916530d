/*
 * Sink that votes on a message by returning a bool for its ID, head and packet.
 */
namespace GLib.Common
{
    public interface IMessageVoteSink
    {
        bool OnVote(uint dwMsgID, SGameMsgHead pGameMsgHead, CPacketRecv pszMsg);
    }
}
