#if GAMESERVER_PROGRAM
// The command line of the game-server stand-in (GameServer.csproj):
//   dotnet run --project stubs/GameServer -- --port 29000 --user test --password test
//     [--version 1-1-1] [--dyn-version 0.1.0-0.1.0-0.1.0]
// It serves 127.0.0.1 only until it is stopped.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            ServerSettings set = new ServerSettings();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string v = args[i + 1];
                switch (args[i])
                {
                    case "--port": set.Port = int.Parse(v); break;
                    case "--user": set.User = v; break;
                    case "--password": set.Password = v; break;
                    case "--version": set.Version = v; break;
                    case "--dyn-version": set.DynVersion = v; break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        return 2;
                }
            }
            using (Server server = new Server(set))
            {
                server.Start();
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
#endif
