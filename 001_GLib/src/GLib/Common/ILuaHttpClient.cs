using UnityEngine;
using UnityEngine.Networking;


namespace GLib.Common
{
    /// <summary>
    /// 与后台服务器交互的模块接口
    /// </summary>
	public interface ILuaHttpClient : IModule
	{
		/// <summary>
		/// 响应分析服务器数据
		/// </summary>
		/// <param name="keyName">内部对应回调的脚本中的委托中的具体方法名</param>
		/// <param name="requestType">Post,Get</param>
		/// <param name="szUrl">地址</param>
		/// <param name="data">相关参数</param>
		/// <param name="Authorization">验证方式</param>
		/// <param name="bodyRaw">Post格式</param>
		void Response(string keyName, EMHTTP_METHOD requestType, string szUrl, WWWForm data = null, string Authorization = "", byte[] bodyRaw = null);
	}

}
