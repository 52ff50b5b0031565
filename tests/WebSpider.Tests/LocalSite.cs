using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WebSpider.Tests
{
    /// <summary>
    /// A small web site on 127.0.0.1 (free port) for tests. Each path of the pages dictionary is
    /// served with its content type and body; "Range: bytes=N-" gets the rest of the body as 206.
    /// A path in the headers dictionary gets that header too (e.g. Set-Cookie), and answers 302
    /// when it has no page (a redirect, the header naming the target). Anything else is 404. The
    /// paths asked for (with their query) and the Range headers received are logged in order.
    /// </summary>
    public sealed class LocalSite : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly IDictionary<string, (string Type, string Body)> pages;
        private readonly IDictionary<string, (string Name, string Value)> headers;
        private readonly List<string> requests = new List<string>();
        private readonly List<string> ranges = new List<string>();

        public readonly string Root;

        /// <summary>How long each answer is held back, in milliseconds.</summary>
        public int Delay;

        /// <summary>A body's form feed: the part before it is sent, the rest only 8 s later.</summary>
        public const char Stall = '\f';

        public LocalSite(IDictionary<string, (string Type, string Body)> pages, IDictionary<string, (string Name, string Value)> headers = null)
        {
            this.pages = pages;
            this.headers = headers ?? new Dictionary<string, (string, string)>();
            for (int attempt = 0; ; attempt++)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Root = "http://127.0.0.1:" + port + "/";
                listener.Prefixes.Clear();
                listener.Prefixes.Add(Root);
                try
                {
                    listener.Start();
                    break;
                }
                catch (HttpListenerException) when (attempt < 5)
                {
                }
            }
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url(string path)
        {
            return Root + path.TrimStart('/');
        }

        public string[] Requests
        {
            get { lock (requests) return requests.ToArray(); }
        }

        public string[] Ranges
        {
            get { lock (requests) return ranges.ToArray(); }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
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
                string path = context.Request.Url.AbsolutePath;
                string range = context.Request.Headers["Range"];
                lock (requests)
                {
                    requests.Add(context.Request.Url.PathAndQuery);
                    if (range != null)
                        ranges.Add(range);
                }
                Thread.Sleep(Delay);
                if (headers.TryGetValue(path, out var header))
                    response.Headers[header.Name] = header.Value;
                if (pages.TryGetValue(path, out var page))
                {
                    byte[] body = Encoding.UTF8.GetBytes(page.Body);
                    int from = 0;
                    if (range != null && range.StartsWith("bytes=") && range.EndsWith("-"))
                    {
                        from = int.Parse(range.Substring(6, range.Length - 7));
                        response.StatusCode = 206;
                        response.Headers["Content-Range"] = "bytes " + from + "-" + (body.Length - 1) + "/" + body.Length;
                    }
                    response.ContentType = page.Type;
                    response.ContentLength64 = body.Length - from;
                    int stall = Array.IndexOf(body, (byte)Stall, from);
                    if (stall != -1)
                    {
                        response.OutputStream.Write(body, from, stall - from);
                        response.OutputStream.Flush();
                        Thread.Sleep(8000);
                        from = stall;
                    }
                    response.OutputStream.Write(body, from, body.Length - from);
                }
                else
                {
                    response.StatusCode = headers.ContainsKey(path) ? 302 : 404;
                    response.ContentLength64 = 0;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }

        public void Dispose()
        {
            try { listener.Close(); } catch (Exception) { }
        }
    }
}
