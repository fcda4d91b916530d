/*
 * Adapts one network connection to an INetStatuCallBack. Connection events (connect, receive, send
 * finished, error and close) are forwarded to the callback while it is set. Send and pack calls go
 * to the current connection and return false or 0 when there is none. Connect releases any earlier
 * connection before asking CNetManager for a new client connection. Close releases the connection,
 * records the close time and drops the callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GLib;
using GLib.Common;
namespace GLib.Client
{
	internal class CServerConnection : IConnectionEventHandler
	{
		#region ----成员变量----
		private INetStatuCallBack _pNetCallBack = null;

		private CPacketSend		_pPacketOut;
		private IConnection		_pConnection;
		private CPacketRecv		_pPacketIn;

		/// <summary>
		/// Environment.TickCount in milliseconds at the last Close; 0 until then.
		/// </summary>
		private int				_nCloseTick; //主连接关闭的时间

		private int				_nPort;
		private string			_szIP;

		/// <summary>
		/// Receive time supplied through SetLastRecvTime; this class never updates it itself.
		/// </summary>
		private int				_nRecvTick = 0;
		#endregion

		#region ----成员接口----
		public CServerConnection( INetStatuCallBack callBack )
		{
			_pNetCallBack = callBack;
			_pConnection = null;
			_nCloseTick	 = 0;
			
			_pPacketOut	 = new CPacketSend();
			
			_pPacketIn	 = new CPacketRecv();
		}
		
		/*ip为网关   port为网关端口*/
		public bool Connect( string ip, int port )
		{
			if( _pConnection != null )
			{
				_pConnection.Release();
				_pConnection = null;
			}
			//true是协议里的 是否是客户端的连接
			_pConnection = CNetManager.NET_MANAGER.NewConnection(this, true);
			if(_pConnection != null)
			{
				// IP and port are recorded once a connection object exists, even if the connect
				// call then fails.
				_szIP = ip;
				_nPort = port;
				if(_pConnection.Connect(ip, port)){//与服务器连接
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// The callback is set only in the constructor, so after Close this instance forwards no
		/// events, even if Connect is called again.
		/// </summary>
		public void Close()
		{
			if( _pConnection != null )
			{
				_pConnection.Release();
				_pConnection = null;
			}
			_nCloseTick = Environment.TickCount;
			//加上强制关闭的逻辑
			_pNetCallBack = null;
		}
		
		public void OnConnected( IConnection conn )
		{
			if( _pNetCallBack != null)
			{
				_pNetCallBack.OnConnected();
			}
		}
		
		public void OnRecv( IConnection conn, byte[] data )
		{
			if( _pNetCallBack != null )
			{
				_pNetCallBack.OnRecv( data );
			}
		}

		public void OnSendFinish(IConnection conn,int nLen )
		{
			if( _pNetCallBack != null )
			{
				_pNetCallBack.OnSendFinish(nLen);
			}
		}
		
		public bool SendData( byte[] data, ushort len )
		{
			if( _pConnection != null )
			{
				return _pConnection.SendData( data, len );
			}
			
			return false;
		}
		
		/// <summary>
		/// Hands the batching of queued packets into the stream to the connection; with no
		/// connection nothing is packed and 0 is returned.
		/// </summary>
		public int PackData( ref List<CPacketSend> sendList, ref MemoryStream sendStream, ref List<CPacketSend> sendingPacket )
		{
			if( _pConnection != null )
			{
				return _pConnection.PackData( ref sendList, ref sendStream, ref sendingPacket );
			}
			
			return 0;
		}
		
		
		//net error
		public void OnError( IConnection conn, EMNetErrorCode nErrorCode, string strErr)
		{
			if( _pNetCallBack != null )
			{
				_pNetCallBack.OnError( nErrorCode, strErr );
			}
		}
		
		//同步发送
		public bool SendMsg( byte[] msg )
		{
			// Sends the whole array, with its length narrowed to the ushort that SendData takes.
			if( _pConnection != null )
			{
				return _pConnection.SendData( msg, (ushort)msg.Length );
			}
			
			return false;
		}
		
		public void OnClose( IConnection conn )
		{
			if( _pNetCallBack != null)
			{
				_pNetCallBack.OnDisConnected();
			}
		}
		
		public bool IsConnected()
		{
			if( _pConnection == null )		//还没创建连接
			{
				return false;
			}
			return	_pConnection.IsConnected();
		}
		
		public void SetLastRecvTime( int nTime )
		{
			_nRecvTick = nTime;
		}
		
		public int	GetLastRecvTime( )
		{
			return _nRecvTick;
		}
		#endregion
	}
	
}
