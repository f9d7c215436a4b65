// Stand-in for the SDK's own server (not the server): it answers any method on path P with the
// file P of its data folder (404 where there is none), serves byte ranges so downloads resume,
// and prints each request with its body. Its answers are the data a run or a test writes there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Backend
{
    public sealed class BackendServer : IDisposable
    {
        public sealed class Request
        {
            public string Method;
            public string Path;
            public string Query;
            public string Body;
            public Dictionary<string, string> Headers = new Dictionary<string, string>();
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly string dataDir;

        /// <summary>Requests received so far, in order.</summary>
        public readonly List<Request> Requests = new List<Request>();
        public string BaseUrl { get; }

        public BackendServer(string dataDir, int port = 0)
        {
            this.dataDir = Path.GetFullPath(dataDir);
            if (port == 0) port = FreePort();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            Task.Run(Loop);
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Requests whose path is the given one.</summary>
        public List<Request> To(string path)
        {
            var found = new List<Request>();
            lock (Requests)
                foreach (var r in Requests)
                    if (r.Path == path) found.Add(r);
            return found;
        }

        private async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var req = context.Request;
            var res = context.Response;
            try
            {
                string body;
                using (var reader = new StreamReader(req.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                var path = Uri.UnescapeDataString(req.Url.AbsolutePath.TrimStart('/'));
                var record = new Request { Method = req.HttpMethod, Path = path, Query = req.Url.Query, Body = body };
                foreach (string key in req.Headers.AllKeys) record.Headers[key] = req.Headers[key];
                lock (Requests) Requests.Add(record);
                Console.Out.WriteLine("backend: " + req.HttpMethod + " /" + path + req.Url.Query + (body.Length > 0 ? " body: " + body : ""));

                var file = Path.Combine(dataDir, path);
                if (!File.Exists(file))
                {
                    res.StatusCode = 404;
                    return;
                }
                var bytes = File.ReadAllBytes(file);
                long from = 0, to = bytes.Length - 1;
                var range = req.Headers["Range"];
                if (range != null && range.StartsWith("bytes="))
                {
                    var parts = range.Substring(6).Split('-');
                    from = long.Parse(parts[0]);
                    if (parts.Length > 1 && parts[1].Length > 0) to = Math.Min(to, long.Parse(parts[1]));
                    res.StatusCode = 206;
                    res.Headers["Content-Range"] = "bytes " + from + "-" + to + "/" + bytes.Length;
                }
                res.Headers["Accept-Ranges"] = "bytes";
                res.ContentLength64 = to - from + 1;
                res.OutputStream.Write(bytes, (int)from, (int)(to - from + 1));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("backend: " + e.Message);
                try { res.StatusCode = 500; } catch (Exception) { }
            }
            finally
            {
                try { res.Close(); } catch (Exception) { }
            }
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch (Exception) { }
        }
    }

    public static class Program
    {
        /// <summary>Usage: Backend &lt;data folder&gt; [port]. Runs until stopped.</summary>
        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Backend <data folder> [port]");
                Environment.Exit(2);
            }
            int port = args.Length > 1 ? int.Parse(args[1]) : 8765;
            using var server = new BackendServer(args[0], port);
            Console.Out.WriteLine("backend: serving " + Path.GetFullPath(args[0]) + " at " + server.BaseUrl);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
