// Stand-in for the launcher's patch and web server (its /https= and /asset= addresses), which is not
// at hand. It serves one folder on 127.0.0.1 and computes every answer from it: the service state,
// the launcher's web pages, the popup count, the launcher's MD5 and file, the client manifest and the
// gzip-framed client files. Start: mono PatchServer.exe FOLDER PORT
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace PatchServer
{
    public class PatchServer : IDisposable
    {
        const string LauncherFile = "New Jalvoro CAD Launcher.exe";

        private readonly string folder;
        private readonly HttpListener listener = new HttpListener();

        public PatchServer(string folder, int port)
        {
            this.folder = Path.GetFullPath(folder);
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public static void Main(string[] args)
        {
            using (var server = new PatchServer(args[0], int.Parse(args[1])))
            {
                server.Start();
                Console.WriteLine($"Serving {server.folder} on http://127.0.0.1:{args[1]}/");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void OnRequest(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(ar);
                listener.BeginGetContext(OnRequest, null);
            }
            catch (Exception) { return; } // stopped
            using (HttpListenerResponse response = context.Response)
            {
                byte[] body = Answer(Uri.UnescapeDataString(context.Request.Url.AbsolutePath), context.Request.QueryString["filename"]);
                if (body == null)
                {
                    response.StatusCode = 404;
                    return;
                }
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
        }

        private byte[] Answer(string path, string filename)
        {
            string client = Path.Combine(folder, "Client");
            switch (path)
            {
                case "/service/state": return Read("service/state");
                case "/LauncherView/note": return Read("LauncherView/note.html");
                case "/LauncherView/banner": return Read("LauncherView/banner.html");
                case "/LauncherView/popup": return Read("LauncherView/popup.html");
                case "/LauncherView/getPopupCount":
                    string view = Path.Combine(folder, "LauncherView");
                    return Text((Directory.Exists(view) ? Directory.GetFiles(view, "popup*.html").Length : 0).ToString());
                case "/Launcher/hash":
                    byte[] launcher = Read("Launcher/" + LauncherFile);
                    return launcher == null ? null : Text(Md5(launcher));
                case "/Launcher/download":
                    return filename != null && filename.StartsWith("/Launcher/") ? Read(filename.Substring(1)) : null;
                case "/Client/hash":
                    var items = new SortedDictionary<string, object>(StringComparer.Ordinal);
                    var files = Directory.Exists(client) ? Directory.GetFiles(client, "*", SearchOption.AllDirectories) : new string[0];
                    foreach (string file in files)
                    {
                        byte[] bytes = File.ReadAllBytes(file);
                        items[file.Substring(client.Length + 1).Replace('\\', '/')] = new { hash = Md5(bytes), size = bytes.LongLength, comp = Gzip(bytes).LongLength };
                    }
                    string version = files.Length == 0 ? "" : files.Max(f => File.GetLastWriteTimeUtc(f)).ToString("yyyyMMddHHmmss");
                    return Text(JsonConvert.SerializeObject(new { version, items }));
            }
            if (path.StartsWith("/assets/Clients/") && path.EndsWith(".zip"))
            {
                byte[] bytes = Read("Client/" + path.Substring("/assets/Clients/".Length, path.Length - "/assets/Clients/".Length - ".zip".Length));
                return bytes == null ? null : Gzip(bytes);
            }
            return null;
        }

        private byte[] Read(string relative)
        {
            string file = Path.Combine(folder, relative);
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        private static byte[] Text(string text) { return Encoding.UTF8.GetBytes(text); }

        private static string Md5(byte[] bytes)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(bytes).Select(b => b.ToString("x2")));
        }

        private static byte[] Gzip(byte[] bytes)
        {
            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                    gzip.Write(bytes, 0, bytes.Length);
                return output.ToArray();
            }
        }
    }
}
