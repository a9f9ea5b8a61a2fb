#if HEADICONSERVER_PROGRAM
// The command line of the head-icon server stand-in (HeadIconServer.csproj):
//   dotnet run --project stubs/HeadIconServer -- --port 8790 --folder run/headicons
// It serves 127.0.0.1 only until it is stopped (the port that ConfUpdate.xml's head_icon_* and
// ConfDebug.xml's log_server_path name).
using System;
using System.Threading;

namespace HeadIconServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8790;
            string folder = "headicons";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--folder": folder = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        return 2;
                }
            }
            using (var server = new HeadIconServer(folder, port))
            {
                Console.WriteLine("HeadIconServer: {0} on port {1}", server.Folder, server.Port);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
#endif
