// A stand-in for the game's server (not the real one): one client's TCP connection. A thread reads
// frames (joined from partial reads by FrameSplitter) and hands them to the server; sends are
// framed the same way the client frames its own.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public class Connection
    {
        private static int nextId;

        public readonly int Id;
        public readonly string Ip;
        public Account Account;

        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly object sendLock = new object();
        private readonly Server server;
        private volatile bool closed;

        public bool Closed { get { return closed; } }

        public Connection(Server server, TcpClient client)
        {
            Id = Interlocked.Increment(ref nextId);
            this.server = server;
            this.client = client;
            client.NoDelay = true;
            client.SendTimeout = 5000;
            stream = client.GetStream();
            IPEndPoint remote = client.Client.RemoteEndPoint as IPEndPoint;
            Ip = remote != null ? remote.Address.ToString() : "127.0.0.1";
        }

        public void StartReading()
        {
            Thread t = new Thread(ReadLoop) { IsBackground = true, Name = "conn-" + Id };
            t.Start();
        }

        private void ReadLoop()
        {
            FrameSplitter splitter = new FrameSplitter();
            byte[] buf = new byte[8192];
            try
            {
                while (!closed)
                {
                    int n = stream.Read(buf, 0, buf.Length);
                    if (n <= 0)
                    {
                        break;
                    }
                    foreach (Frame f in splitter.Add(buf, 0, n))
                    {
                        server.OnFrame(this, f);
                    }
                }
            }
            catch (Exception e)
            {
                if (!closed && !(e is System.IO.IOException) && !(e is ObjectDisposedException))
                {
                    server.Log("connection " + Id + " error: " + e.Message);
                }
            }
            Close();
            server.OnClosed(this);
        }

        public void Send(int code, object message)
        {
            SendBody(code, Framing.Serialize(message), message.GetType().Name);
        }

        public void SendBody(int code, byte[] body, string what)
        {
            if (closed)
            {
                return;
            }
            byte[] frame = Framing.EncodeBody(code, body);
            try
            {
                lock (sendLock)
                {
                    stream.Write(frame, 0, frame.Length);
                }
                if (code != 3)
                {
                    server.Log("  -> #" + Id + (Account != null ? " " + Account.Uid : string.Empty) + " " + code + " " + what);
                }
            }
            catch (Exception)
            {
                Close();
            }
        }

        public void Close()
        {
            if (closed)
            {
                return;
            }
            closed = true;
            try { client.Close(); } catch (Exception) { }
        }
    }
}
