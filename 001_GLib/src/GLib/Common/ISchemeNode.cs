/*
 * One config storage node with a name, load state and progress, plus Create and Release.
 */
namespace GLib.Common
{
    /// <summary>
    /// 配置数据存储节点
    /// </summary>
    public interface ISchemeNode
    {
        string SchemeName { get; set; }

        EMSchemeState SchemeLoadState { get; set; }

        float Progress { get; set; }

        bool Create();

        void Release();
    }
}
