using System.Collections.Generic;
using UnityEngine;


namespace GLib.Common
{
	/// <summary>
	/// Sends data and calls into the Lua side.
	/// </summary>
	public interface ILuaEventEngine
	{

		/// <summary>
		/// 直接发送Lua字符串
		/// </summary>
		/// <param name="data"></param>
		void LuaData(string data);

		/// <summary>
		/// 需要函数名和参数  如果自定义函数需要自己加引号  例如
		/// 自定义函数 string nnp = "nnp"
		/// LuaDataByFunction("DoB", nnp);
		/// </summary>
		/// <param name="function"></param>
		/// <param name="data"></param>
		void LuaDataByFunction(string function, params object[] data);

		/// <summary>
		/// Runs a raw Lua string.
		/// </summary>
		void LuaDoString(string szFunc);
		void LuaEventByID(params object[] data);


		/// <summary>
		/// Records an interactive event ID; GetLuaInteractive returns the recorded IDs.
		/// </summary>
		void SetLuaInteractive(int eventID);

		List<int> GetLuaInteractive();

		/// <summary>
		/// Check this before calling a function that may not exist.
		/// </summary>
		bool LuaFunctionExist(string tFunction);

		bool IsSupportLua();



	}

}
