/*
 * Module whose loaded scene objects are held as lists of integers keyed by string.
 */
using GLib.Common;
using System.Collections.Generic;
namespace GLib.Common
{
    /// <summary>
    /// 场景模型模块的模块接口
    /// </summary>
    public interface ISceneModelClient :IModule
    {
        Dictionary<string, List<int>> LoadSceneObjs
        {
            get;
            set;
        }
    }
    
}
