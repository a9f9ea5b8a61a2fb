// Stand-in for the head-icon web server that PlayerHeadIconMan talks to. It listens on 127.0.0.1
// only and keeps the icons in a folder: GET {DownloadAddress}<name> sends an icon, POST
// {UploadAddress} (multipart, field "IconUpload" with the file name) stores one, POST
// {DeleteAddress} (form field "FileName") deletes one; both answer "0" on success, "1" otherwise.
// It also takes the client's log upload (ConfDebug.xml's log_server_path): POST /log
// (multipart, field "fileUpload" with the log file's path) keeps the log in {Folder}/logs.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HeadIconServer
{
    public sealed class HeadIconServer : IDisposable
    {
        readonly HttpListener mListener = new HttpListener();
        readonly Thread mThread;
        public string Folder { get; }
        public int Port { get; }
        public string DownloadAddress => "http://127.0.0.1:" + Port + "/icons/";
        public string UploadAddress => "http://127.0.0.1:" + Port + "/upload";
        public string DeleteAddress => "http://127.0.0.1:" + Port + "/delete";
        public string LogFolder => Path.Combine(Folder, "logs");

        /// <summary>Serves folder on 127.0.0.1:port; port 0 takes a free one.</summary>
        public HeadIconServer(string folder, int port = 0)
        {
            Folder = folder;
            Directory.CreateDirectory(folder);
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            mListener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            mListener.Start();
            mThread = new Thread(Serve) { IsBackground = true, Name = "HeadIconServer" };
            mThread.Start();
        }

        void Serve()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = mListener.GetContext(); }
                catch (Exception) { return; }
                // A client that went away, or a server stopped mid-answer, ends this answer only:
                // nothing may escape the serving thread.
                try { Handle(ctx); }
                catch (Exception) { try { ctx.Response.StatusCode = 500; } catch (Exception) { } }
                finally { try { ctx.Response.Close(); } catch (Exception) { } }
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            if (ctx.Request.HttpMethod == "GET" && path.StartsWith("/icons/"))
            {
                string file = Path.Combine(Folder, Path.GetFileName(path));
                if (!File.Exists(file)) { ctx.Response.StatusCode = 404; return; }
                byte[] data = File.ReadAllBytes(file);
                ctx.Response.ContentType = "application/octet-stream";
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                return;
            }
            byte[] body;
            using (var ms = new MemoryStream()) { ctx.Request.InputStream.CopyTo(ms); body = ms.ToArray(); }
            bool ok = false;
            if (path == "/upload") ok = StoreUpload(ctx.Request.ContentType, body, "IconUpload", Folder);
            else if (path == "/log") ok = StoreUpload(ctx.Request.ContentType, body, "fileUpload", Directory.CreateDirectory(LogFolder).FullName);
            else if (path == "/delete")
            {
                string name = Encoding.UTF8.GetString(body).Split('&').Select(p => p.Split('='))
                    .Where(p => p.Length == 2 && Uri.UnescapeDataString(p[0]) == "FileName").Select(p => Uri.UnescapeDataString(p[1])).FirstOrDefault();
                string file = name == null ? null : Path.Combine(Folder, Path.GetFileName(name));
                if (file != null && File.Exists(file)) { File.Delete(file); ok = true; }
            }
            else { ctx.Response.StatusCode = 404; return; }
            byte[] answer = Encoding.UTF8.GetBytes(ok ? "0" : "1");
            ctx.Response.OutputStream.Write(answer, 0, answer.Length);
        }

        /// <summary>Saves the field's part of a multipart body in folder under its file name.</summary>
        bool StoreUpload(string contentType, byte[] body, string field, string folder)
        {
            int at = contentType == null ? -1 : contentType.IndexOf("boundary=", StringComparison.Ordinal);
            if (at < 0) return false;
            string boundary = "--" + contentType.Substring(at + 9).Trim('"');
            string text = Encoding.Latin1.GetString(body);
            foreach (string part in text.Split(new[] { boundary }, StringSplitOptions.None))
            {
                int headEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (headEnd < 0) continue;
                string head = part.Substring(0, headEnd);
                if (!head.Contains("name=\"" + field + "\"")) continue;
                int f = head.IndexOf("filename=\"", StringComparison.Ordinal);
                if (f < 0) return false;
                string fileName = Path.GetFileName(head.Substring(f + 10, head.IndexOf('"', f + 10) - f - 10));
                string content = part.Substring(headEnd + 4);
                if (content.EndsWith("\r\n")) content = content.Substring(0, content.Length - 2);
                File.WriteAllBytes(Path.Combine(folder, fileName), Encoding.Latin1.GetBytes(content));
                return true;
            }
            return false;
        }

        public void Dispose()
        {
            mListener.Stop();
            mListener.Close();
        }
    }
}
