// Stand-in for the servers the client talks to, which this build cannot have: the game server (TCP,
// GameServer.cs) and the web services (HTTP, WebServer.cs), in one console program. It reads the
// client's ProductConfig.ini to listen where the client calls, keeps its signing key and uploads in a
// data folder, and runs until it is stopped.
//   mono stubs/Servers/bin/Debug/net48/Servers.exe [--ini Data/StreamingAssets/ProductConfig.ini] [--data ServersData]
using System;
using System.IO;
using System.Threading;

namespace Servers
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string ini = "Data/StreamingAssets/ProductConfig.ini";
            string data = "ServersData";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--ini")
                    ini = args[i + 1];
                else if (args[i] == "--data")
                    data = args[i + 1];
            }
            Settings settings = new Settings(ini);
            Accounts accounts = new Accounts(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt"));
            Tokens tokens = new Tokens(Path.Combine(data, "jwt.key"));
            new WebServer(settings, accounts, tokens, data).Start();
            new GameServer(settings, accounts, tokens).Start();
            Console.WriteLine("stand-in servers started (settings " + Path.GetFullPath(ini) + ", data " + Path.GetFullPath(data) + ")");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
