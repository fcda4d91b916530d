namespace GLib.Common
{
    /// <summary>
    /// 窗体显示报文，传递给窗体的显示
    /// </summary>
    public class WindowViewCommand
    {
        public ushort cmdID;//协议ID
        
        public int nParam;//整数参数
        public string strParam;

        public object info;//对象参数

    }
}
