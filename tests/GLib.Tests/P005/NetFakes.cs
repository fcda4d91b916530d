/*
 * Two test fakes let client code run with no server and no logged-in user. SentPackets always
 * answers as connected, records the bytes of each packet sent, in send order, and remembers the
 * last connect target. Every other member of it is a no-op or a fixed answer. TestSDK hands out
 * one shared CSDKUserInfo and succeeds at login, logout and verification.
 */
using System.Collections.Generic;
using GLib.Common;

namespace GLib.Tests.P005
{
    /// <summary>
    /// A connected network manager that keeps every packet sent, as the received side would see
    /// it, and the address it was last asked to connect to.
    /// </summary>
    public class SentPackets : TestModule, INetManager
    {
        /// <summary>
        /// One entry per SendMessage call, in call order, and never cleared, so a test sees every
        /// send since construction.
        /// </summary>
        public readonly List<byte[]> Packets = new List<byte[]>();
        /// <summary>
        /// Null until Connect is called; each call overwrites it, e.g. Connect("host", 80) gives
        /// "host:80".
        /// </summary>
        public string Target;

        public bool SendMessage(CPacketSend packet)
        {
            Packets.Add(packet.GetByte());
            // Sending never fails here, so callers never take their send-failure path.
            return true;
        }

        /// <summary>
        /// Fixed state: connected, no connect error and not reconnecting, whatever Connect or Close
        /// were called with.
        /// </summary>
        public bool Connected { get { return true; } }
        public bool ConnectErr { get { return false; } }
        public bool IsReConnect { get { return false; } }
        public bool Connect(string ip, int port, bool reConnect = false) { Target = ip + ":" + port; return true; }
        public void Close() { }
        public bool RegisterMessageHandler(game.proto.MSG_MODULEID moduleId, IMessageHandler handler) { return true; }
        public bool UnRegisterMessageHandler(game.proto.MSG_MODULEID moduleId) { return true; }
        public uint GetLatency() { return 0; }
        public int GetCloseConReason() { return 0; }
        public void SetAllowReconnectBool(bool acitve) { }
        public void NotifyReconnection() { }
        public bool ClientMessageHandler(CPacketRecv packetRecv) { return false; }
        public void ResetReconnectCount() { }
    }

    /// <summary>
    /// An SDK whose user has already logged in over HTTP.
    /// </summary>
    public class TestSDK : TestModule, IGameSDK
    {
        /// <summary>
        /// GetUserInfo returns this same instance each time, so a test can set its fields before
        /// the code under test reads them.
        /// </summary>
        public readonly CSDKUserInfo User = new CSDKUserInfo { token = "", access_token = "", userID = "" };

        public CSDKUserInfo GetUserInfo() { return User; }
        public bool NeedLogout { get; set; }
        public bool Login() { return true; }
        public bool Logout() { return true; }
        public void SetUserLoginFlag(bool bFlag) { }
        /// <summary>
        /// The enum's zero value.
        /// </summary>
        public EMGameSDKResult GetResult() { return default(EMGameSDKResult); }
        public bool ReqVerify() { return true; }
        public void SetUserID(string userID) { }
        public void SetPhoneNumber(string num) { }
        public void ResetUserInfo() { }
    }
}
