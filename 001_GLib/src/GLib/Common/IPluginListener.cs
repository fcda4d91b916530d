/*
 * Plugin SDK callback target for login, pay and ID-auth results. The same interface also registers
 * and unregisters other listeners.
 */
namespace GLib.Common
{
    /// <summary>
    /// 插件SDK返回回调
    /// </summary>
    public interface IPluginListener
    {
        void RegListener(IPluginListener listener);
        void LoginCallback(int resultId, string session, string user);
        void PayCallback(int resultId, string msg);
        void IdAuthCallback();
        void UnRegListener(IPluginListener listener);
    }
}
