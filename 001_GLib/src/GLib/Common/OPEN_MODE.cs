namespace GLib.Common
{
    /// <summary>
    /// 打开模式
    /// </summary>
    public enum OPEN_MODE
    {
        /// <summary>
        /// Single-bit values so modes can be combined with bitwise OR, for example READ | WRITE =
        /// 0x03.
        /// </summary>
        READ = 0x01,
        WRITE = 0x02,
        OPEN = 0x04,
        ONLY_OPEN = 0x08,  //是否只能打开一次
        ALWAYS_CREATE = 0x10,  //如果文件不存在是否创建？
    };
}
