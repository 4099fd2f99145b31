// A stand-in for the game's server (not the real one): its HTTP port. It answers every GET, both
// plain ("GET /path HTTP/1.1") and as an http_proxy ("GET http://host/path HTTP/1.1"), so the
// client's config URL needs no name lookup. Routing is done by Server.HandleHttp.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    public class HttpReply
    {
        public int Status = 200;
        public string ContentType = "text/plain; charset=utf-8";
        public byte[] Body = new byte[0];

        public static HttpReply Text(string text, string type = "text/plain; charset=utf-8")
        {
            return new HttpReply { ContentType = type, Body = Encoding.UTF8.GetBytes(text) };
        }

        public static HttpReply NotFound(string what)
        {
            HttpReply r = Text("not found: " + what);
            r.Status = 404;
            return r;
        }
    }

    public class HttpFrontend
    {
        private readonly TcpListener listener;
        private readonly Func<string, string, HttpReply> handler;
        private readonly Action<string> log;
        private volatile bool running;

        public int Port { get; private set; }

        public HttpFrontend(int port, Func<string, string, HttpReply> handler, Action<string> log)
        {
            this.handler = handler;
            this.log = log;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            running = true;
            Thread t = new Thread(AcceptLoop) { IsBackground = true, Name = "http-accept" };
            t.Start();
        }

        public void Stop()
        {
            running = false;
            try { listener.Stop(); } catch (Exception) { }
        }

        private void AcceptLoop()
        {
            while (running)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    client.ReceiveTimeout = 10000;
                    client.SendTimeout = 10000;
                    NetworkStream stream = client.GetStream();
                    string head = ReadHead(stream);
                    if (head == null)
                    {
                        return;
                    }
                    string requestLine = head.Split(new[] { "\r\n" }, StringSplitOptions.None)[0];
                    string[] parts = requestLine.Split(' ');
                    if (parts.Length < 2)
                    {
                        return;
                    }
                    string method = parts[0].ToUpperInvariant();
                    string target = parts[1];
                    string path;
                    string query;
                    SplitTarget(target, out path, out query);

                    HttpReply reply;
                    if (method != "GET" && method != "HEAD")
                    {
                        reply = HttpReply.Text("only GET");
                        reply.Status = 405;
                    }
                    else
                    {
                        try
                        {
                            reply = handler(path, query);
                        }
                        catch (Exception e)
                        {
                            reply = HttpReply.Text("error: " + e.Message);
                            reply.Status = 500;
                        }
                    }
                    log("HTTP " + method + " " + target + " -> " + reply.Status + " (" + reply.Body.Length + " bytes)");

                    string reason = reply.Status == 200 ? "OK" : reply.Status == 404 ? "Not Found" : "Error";
                    string header = "HTTP/1.1 " + reply.Status + " " + reason + "\r\n"
                        + "Content-Type: " + reply.ContentType + "\r\n"
                        + "Content-Length: " + reply.Body.Length + "\r\n"
                        + "Cache-Control: no-cache\r\n"
                        + "Connection: close\r\n\r\n";
                    byte[] hb = Encoding.ASCII.GetBytes(header);
                    stream.Write(hb, 0, hb.Length);
                    if (method == "GET")
                    {
                        stream.Write(reply.Body, 0, reply.Body.Length);
                    }
                    stream.Flush();
                }
                catch (Exception)
                {
                    // A client that went away; nothing to answer.
                }
            }
        }

        /// <summary>
        /// "http://host:port/a/b?x=1" or "/a/b?x=1" → path "/a/b" and query "x=1".
        /// </summary>
        public static void SplitTarget(string target, out string path, out string query)
        {
            string rest = target;
            int scheme = rest.IndexOf("://", StringComparison.Ordinal);
            if (scheme >= 0)
            {
                rest = rest.Substring(scheme + 3);
                int slash = rest.IndexOf('/');
                rest = slash >= 0 ? rest.Substring(slash) : "/";
            }
            int q = rest.IndexOf('?');
            if (q >= 0)
            {
                query = rest.Substring(q + 1);
                path = rest.Substring(0, q);
            }
            else
            {
                query = string.Empty;
                path = rest;
            }
            path = Uri.UnescapeDataString(path);
        }

        private static string ReadHead(NetworkStream stream)
        {
            MemoryStream ms = new MemoryStream();
            int matched = 0;
            byte[] end = { 13, 10, 13, 10 };
            while (ms.Length < 65536)
            {
                int b = stream.ReadByte();
                if (b < 0)
                {
                    return null;
                }
                ms.WriteByte((byte)b);
                matched = b == end[matched] ? matched + 1 : (b == 13 ? 1 : 0);
                if (matched == 4)
                {
                    return Encoding.ASCII.GetString(ms.ToArray());
                }
            }
            return null;
        }
    }
}
