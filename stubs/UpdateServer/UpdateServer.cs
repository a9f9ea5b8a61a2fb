// Stand-in for the game's resource update server: a plain static HTTP server on 127.0.0.1 that
// serves one folder (patches/, verify/, download/ ...). GET with a "bytes=from-" range resumes,
// HEAD gives the size. The query string (?rand=...) is ignored. Runs and tests start it in-process
// and point ConfUpdate.xml's url at Url.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace UpdateServer
{
    public class UpdateServer : IDisposable
    {
        private readonly HttpListener mListener = new HttpListener();
        private readonly string mRoot;

        /// <summary>The server's root URL, ending with '/'.</summary>
        public string Url { get; private set; }

        /// <summary>Serves root on 127.0.0.1:port; port 0 takes a free one.</summary>
        public static UpdateServer Start(string root, int port = 0)
        {
            return new UpdateServer(root, port);
        }

        private UpdateServer(string root, int port)
        {
            mRoot = Path.GetFullPath(root);
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = "http://127.0.0.1:" + port + "/";
            mListener.Prefixes.Add(Url);
            mListener.Start();
            new Thread(Serve) { IsBackground = true, Name = "UpdateServer" }.Start();
        }

        private void Serve()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = mListener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                string file = Path.GetFullPath(Path.Combine(mRoot, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
                if (!file.StartsWith(mRoot, StringComparison.Ordinal) || !File.Exists(file))
                {
                    response.StatusCode = 404;
                    return;
                }
                byte[] data = File.ReadAllBytes(file);
                long from = 0;
                string range = context.Request.Headers["Range"];
                if (range != null && range.StartsWith("bytes=") && long.TryParse(range.Substring(6).Split('-')[0], out from))
                {
                    if (from >= data.Length)
                    {
                        response.StatusCode = 416;
                        return;
                    }
                    response.StatusCode = 206;
                    response.AddHeader("Content-Range", "bytes " + from + "-" + (data.Length - 1) + "/" + data.Length);
                }
                response.ContentType = "application/octet-stream";
                response.ContentLength64 = data.Length - from;
                if (context.Request.HttpMethod != "HEAD")
                {
                    response.OutputStream.Write(data, (int)from, (int)(data.Length - from));
                }
            }
            catch (Exception)
            {
                // A client that went away mid-answer: the headers are out, only the close is left.
                try { response.StatusCode = 500; } catch (Exception) { }
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }

        public void Dispose()
        {
            if (mListener.IsListening)
            {
                mListener.Stop();
            }
            mListener.Close();
        }
    }
}
