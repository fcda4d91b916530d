using UnityEngine;
namespace GLib.Common
{
    /// <summary>
    /// 弹窗调用对象
    /// </summary>
	public interface IMessageBoxCallBack : IModule
	{
        /// <summary>
        /// 设置当前弹出框的使用数据
        /// </summary>
        /// <param name="obj"></param>
        void SetUseData(object obj);
	}
}
