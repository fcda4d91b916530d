/*
 * Looks up one process introduction entry by its integer ID.
 */
namespace GLib.Common
{
    /// <summary>
    /// 剪辑工艺简介工艺接口类
    /// </summary>
    public interface IProcessIntrod
    {
        ProcessIntroduction GetProcessInfoByID(int tID);
    }
}
