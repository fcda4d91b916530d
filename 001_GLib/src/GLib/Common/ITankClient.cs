using game.proto;
using GLib.Common;
using System.Collections.Generic;

namespace GLib.Common
{
    /// <summary>
    /// Creates tank parts and gives access to maintenance record data.
    /// </summary>
    public interface ITankClient : IModule
    {
        /// <summary>
        /// 创建坦克部件
        /// </summary>
        /// <returns></returns>
        IPersonTankPart CreatePersonTankPart();

        /// <summary>
        /// 缺少维护记录
        /// </summary>
        /// <returns></returns>
        int GetListCount();

        /// <summary>
        /// 上次维护及正确记录
        /// </summary>
        /// <returns></returns>
        List<IPerson> GetListData();
    }
}
