/*
 * Two cmd_Base commands: one carries an array of IP strings, and the other an ip and a port.
 */
namespace GLib.Common
{
    //有服务器确定的ip
    public class gamelogic_ShowIp : cmd_Base
    {
        public string[] ipArray;
    }
    
    public class cmd_Connect : cmd_Base
    {
        public string ip;
        public int port;
    }
}
