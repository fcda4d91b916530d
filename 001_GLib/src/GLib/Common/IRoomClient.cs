/*
 * Module that joins and exits a room.
 */
namespace GLib.Common
{
    public interface IRoomClient : IModule
    {
        void JoinRoom();
        void ExitRoom();
    }
}
