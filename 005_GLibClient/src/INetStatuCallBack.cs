/*
 * Callbacks a network connection reports through: connect, each received message, finished sends
 * with byte count, errors, and disconnect.
 */
using System;
using System.Net.Sockets;

using UnityEngine;
using Object = System.Object;


namespace GLib.Client
{
    public interface INetStatuCallBack
    {
        void OnConnected();
        bool OnRecv(byte[] message);
        bool OnSendFinish(int nLen);
        void OnError(EMNetErrorCode nErrorCode, string strErr);
        void OnDisConnected();

    }

    
}
