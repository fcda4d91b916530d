using System.Collections.Generic;
using UnityEngine;


namespace GLib.Common
{
	/// <summary>
	/// Sends data and calls into the Lua side.
	/// </summary>
	public interface ILaEventEngine
	{

		/// <summary>
		/// 直接发送Lua字符串
		/// </summary>
		/// <param name="data"></param>
		void LaData(string data);

		/// <summary>
		/// 需要函数名和参数  如果自定义函数需要自己加引号  例如
		/// 自定义函数 string nnp = "nnp"
		/// LaDataByFunction("DoB", nnp);
		/// </summary>
		/// <param name="function"></param>
		/// <param name="data"></param>
		void LaDataByFunction(string function, params object[] data);

		/// <summary>
		/// Runs a raw Lua string.
		/// </summary>
		void LaDoString(string szFunc);
		void LaEventByID(params object[] data);


		/// <summary>
		/// Records an interactive event ID; GetLaInteractive returns the recorded IDs.
		/// </summary>
		void SetLaInteractive(int eventID);

		List<int> GetLaInteractive();

		/// <summary>
		/// Check this before calling a function that may not exist.
		/// </summary>
		bool LaFunctionExist(string tFunction);

		bool IsSupportLa();



	}

}
