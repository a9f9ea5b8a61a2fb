/*
 * Tests of logging to memory, the Unity console and the log file, and of posting log files to an
 * HTTP server. The first test logs a line before GameLogMan.Init and one after it: the line logged
 * earlier must reach the file too, and the memory log must then be gone. The second test points
 * ConfDebug's upload address at a local HttpListener served on a background task. It pumps frames
 * until the upload has arrived, then inspects the multipart body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Start
{
    /// <summary>Log lines to memory, the console and the log file; the log upload.</summary>
    public class LoggingTests
    {
        [Fact]
        public void LogLinesReachMemoryConsoleAndTheLogFile()
        {
            FrameLoop.Reset();
            using (var boot = new BootFolders())
            {
                // Before GameLogMan.Init, lines go only to the memory log.
                LogMan.Logout(LogMan.Tag.Info, "before the file {0}", 1);
                LogLine[] memory = LogMan.CopyCurrentMemoryLog();
                Assert.Contains(memory, l => l.msg == "before the file 1");

                var console = new List<string>();
                Application.LogCallback seen = (text, trace, type) => console.Add(text);
                Application.logMessageReceived += seen;
                // The Unity-console sink is detached in finally, so a failing Init does not leave
                // it attached for later tests.
                LogToUnityConsole.AttachToLogMan();
                try
                {
                    Singleton<GameLogMan>.Instance.Init();
                    LogMan.Logout(LogMan.Tag.Warning, "after the file {0}", 2);
                }
                finally
                {
                    LogToUnityConsole.DetachLogMan();
                    Application.logMessageReceived -= seen;
                }

                // Console lines begin with "DFLog" and end with the tag, a colon and the formatted
                // message.
                Assert.Contains(console, s => s.StartsWith("DFLog") && s.EndsWith("Warning:after the file 2"));
                string file = Singleton<GameLogMan>.Instance.GetLogFile();
                Assert.Equal(Path.GetFullPath(boot.External("log/log_0.txt")), Path.GetFullPath(file));
                List<LogLine> lines = LogToFile.ReadLogFile(file);
                // The line logged before Init is in the file too, so Init writes out the memory
                // log.
                Assert.Contains(lines, l => l.tag == LogMan.Tag.Info && l.msg == "before the file 1");
                Assert.Contains(lines, l => l.tag == LogMan.Tag.Warning && l.msg == "after the file 2");
                // After Init the memory log is gone, and copying it gives null.
                Assert.Null(LogMan.CopyCurrentMemoryLog());
            }
        }

        [Fact]
        public void ConsoleLogPostsEachLogFileToTheServerConfDebugNames()
        {
            FrameLoop.Reset();
            using (var boot = new BootFolders())
            using (var server = new HttpListener())
            {
                int port = FreePort();
                string url = "http://127.0.0.1:" + port + "/upload/";
                server.Prefixes.Add(url);
                server.Start();
                string conf = boot.Packaged("bootconfig/ConfDebug.xml");
                // The packaged ConfDebug's upload address is replaced with the local listener's,
                // and the file is read again.
                File.WriteAllText(conf, File.ReadAllText(conf).Replace("http://127.0.0.1:8790/log", url));
                AppConfig.debug.Init();
                Directory.CreateDirectory(boot.External("log"));
                // A log file in the format ReadLogFile parses, with a line the upload body is
                // searched for.
                File.WriteAllText(boot.External("log/log_7.txt"), "Info 1:02:03.0000000[1] uploaded line\r\n");

                // A concurrent queue, because requests are recorded on the serving task and read
                // on the test thread.
                var requests = new System.Collections.Concurrent.ConcurrentQueue<(string method, string type, string body)>();
                Task serving = Task.Run(() =>
                {
                    while (server.IsListening)
                    {
                        HttpListenerContext context;
                        // Stopping the listener makes GetContext throw, which ends the serving
                        // loop.
                        try { context = server.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                        using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                            requests.Enqueue((context.Request.HttpMethod, context.Request.ContentType, reader.ReadToEnd()));
                        context.Response.StatusCode = 200;
                        context.Response.Close();
                    }
                });
                Assert.NotNull(AppCoroutineHost.Instance);
                ConsoleLog.UploadLogFileToServer();
                string logDir = boot.External("log");
                // At most 300 frames with 10 ms sleeps. The loop stops once a request has arrived
                // and no file named with "tmp_" is left in the log folder.
                for (int i = 0; i < 300 && (requests.IsEmpty || Directory.GetFiles(logDir).Any(f => f.Contains("tmp_"))); i++)
                {
                    FrameLoop.RunFrame(0.05f);
                    System.Threading.Thread.Sleep(10);
                }
                server.Stop();

                // Exactly one request may carry the file's line.
                var upload = requests.Single(r => r.body.Contains("uploaded line"));
                Assert.Equal("POST", upload.method);
                Assert.StartsWith("multipart/form-data", upload.type);
                Assert.Contains("name=\"frameCount\"", upload.body);
                Assert.Contains("name=\"deviceInfo\"", upload.body);
                // The deviceInfo part's value is "0_" followed by the device model.
                Assert.Contains("\r\n\r\n0_" + SystemInfo.deviceModel + "\r\n", upload.body);
                Assert.Contains("name=\"fileUpload\"; filename=\"" + Path.GetFullPath(boot.External("log/log_7.txt")) + "\"", upload.body);
                Assert.DoesNotContain(Directory.GetFiles(logDir), f => f.Contains("tmp_"));
            }
        }

        static int FreePort()
        {
            // Port 0 lets the system choose a free loopback port, which is read back and then
            // released for the HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
