#if UPDATESERVER_PROGRAM
// The command line of the update-server stand-in (UpdateServer.csproj):
//   dotnet run --project stubs/UpdateServer -- --port 8780 --root <folder>
// It serves the folder (patches/, verify/, download/) on 127.0.0.1 only until it is stopped; the
// port is the one ConfUpdate.xml's url table names.
using System;
using System.Threading;

namespace UpdateServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8780;
            string root = ".";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--root": root = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        return 2;
                }
            }
            using (UpdateServer server = UpdateServer.Start(root, port))
            {
                Console.WriteLine("UpdateServer: {0} at {1}", root, server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
#endif
