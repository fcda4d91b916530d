/*
 * Network module. It handles connect and close, and it reports connection, error and reconnect
 * status. Handlers are registered per module ID. It also sends packets, gives latency and the
 * close reason, and controls reconnection.
 */
using UnityEngine;
using System.Net.Sockets;
using game.proto;
using Google.Protobuf;

namespace GLib.Common
{
    public interface INetManager : IModule
    {
        bool Connected { get; }
        bool ConnectErr { get; }
        bool IsReConnect { get; }

        bool Connect(string ip, int port, bool reConnect = false);

        void Close();

        bool RegisterMessageHandler(MSG_MODULEID moduleId, IMessageHandler handler);

        /// <summary>
        /// Unregistering takes only the module ID, so each ID holds one handler.
        /// </summary>
        bool UnRegisterMessageHandler(MSG_MODULEID moduleId);

        bool SendMessage(CPacketSend packet);

        uint GetLatency();

        int GetCloseConReason();
        void SetAllowReconnectBool(bool acitve);
        void NotifyReconnection();

        /// <summary>
        /// Lets a received packet be handed to the registered client handlers directly.
        /// </summary>
        bool ClientMessageHandler(CPacketRecv packetRecv);

		void ResetReconnectCount();
    }
}
