/*
 * Opens a TCP connection to ip:port on a background task, with a ten-second limit on the connect
 * only, then reads raw chunks until the server closes the connection or an error occurs. The
 * login, each chunk and any failure are queued to the main thread through GameRunner, and each
 * queued event checks loggedOut again when it runs, so a logout also silences events already
 * queued. The sync lock guards status, stream and the two flags, while writeSync keeps writes from
 * different threads from interleaving. Status only moves forward, from NONE through CONNECTING and
 * LOGINED to CLOSED, so an instance connects at most once and reconnecting takes a new one.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Com.Nucleus.Game.Utility
{
    /// <summary>
    /// One TCP connection. Connecting and reading run on background threads; OnLoginSuc,
    /// OnReceiveData and OnError are raised on the main thread (through
    /// GameRunner.AddMainThreadRunner) in the order things happened. OnError is raised at most once,
    /// and nothing is raised after LogoutSocket.
    /// </summary>
    public class BaseClientSocket
    {
        private const int ConnectTimeoutMs = 10000;
        private const int ReadSize = 8192;

        public EventDispatcher<SocketEventData> OnLoginSuc = new EventDispatcher<SocketEventData>();
        public EventDispatcher<SocketEventReceiveData> OnReceiveData = new EventDispatcher<SocketEventReceiveData>();
        public EventDispatcher<SocketEventErrorData> OnError = new EventDispatcher<SocketEventErrorData>();

        private readonly string ip;
        private readonly int port;
        private readonly int socketId;

        private readonly object sync = new object();
        private readonly object writeSync = new object();
        private TcpClient client;
        private NetworkStream stream;
        private ClientStatus status = ClientStatus.NONE;
        private bool loggedOut;
        private bool failed;

        public BaseClientSocket(string ip, int port, int socketId = 0)
        {
            this.ip = ip;
            this.port = port;
            this.socketId = socketId;
        }

        public ClientStatus getStatus()
        {
            lock (sync)
            {
                return status;
            }
        }

        /// <summary>
        /// Connects in the background; only the first call does anything.
        /// </summary>
        public void StartConnect()
        {
            TcpClient c;
            lock (sync)
            {
                // Any later call, even after CLOSED, returns here, which is what makes this
                // one-shot.
                if (status != ClientStatus.NONE)
                {
                    return;
                }
                status = ClientStatus.CONNECTING;
                client = c = new TcpClient();
                client.NoDelay = true;
            }
            // Started outside the lock so the lock is never held while the task begins.
            Task.Run(() => Run(c));
        }

        private async Task Run(TcpClient c)
        {
            try
            {
                using (CancellationTokenSource cts = new CancellationTokenSource(ConnectTimeoutMs))
                {
                    await c.ConnectAsync(ip, port, cts.Token);
                }
                NetworkStream s;
                lock (sync)
                {
                    // LogoutSocket ran during the connect and has already disposed the client, so
                    // this returns quietly with no event.
                    if (loggedOut)
                    {
                        return;
                    }
                    stream = s = c.GetStream();
                    // Stream and status are set together under the lock, so SendMes never sees
                    // LOGINED with a null stream.
                    status = ClientStatus.LOGINED;
                }
                Post(() => OnLoginSuc.Dispatcher(new SocketEventData(socketId)));

                byte[] buf = new byte[ReadSize];
                while (true)
                {
                    int n = await s.ReadAsync(buf, 0, buf.Length);
                    if (n <= 0)
                    {
                        Fail("connection closed by the server");
                        return;
                    }
                    // The chunk is copied because buf is reused by the next read before the queued
                    // event runs on a later frame.
                    byte[] chunk = new byte[n];
                    Buffer.BlockCopy(buf, 0, chunk, 0, n);
                    Post(() => OnReceiveData.Dispatcher(new SocketEventReceiveData(socketId, chunk)));
                }
            }
            catch (OperationCanceledException)
            {
                // Only the connect takes the token, so this is the ten-second timeout.
                Fail("connect timed out");
            }
            catch (Exception e)
            {
                Fail(e.Message);
            }
        }

        /// <summary>
        /// Writes the bytes as they are; dropped unless connected. A failed write raises OnError.
        /// </summary>
        public void SendMes(byte[] data)
        {
            NetworkStream s;
            lock (sync)
            {
                if (status != ClientStatus.LOGINED)
                {
                    return;
                }
                // The stream is taken under sync but written outside it, so a slow write never
                // blocks status checks or queued events.
                s = stream;
            }
            try
            {
                lock (writeSync)
                {
                    s.Write(data, 0, data.Length);
                }
            }
            catch (Exception e)
            {
                // A write to a stream closed in the meantime lands here; after a logout Fail does
                // nothing.
                Fail(e.Message);
            }
        }

        /// <summary>
        /// Closes the connection without raising OnError; events not yet raised are dropped.
        /// </summary>
        public void LogoutSocket()
        {
            lock (sync)
            {
                loggedOut = true;
                Close();
            }
        }

        private void Fail(string msg)
        {
            lock (sync)
            {
                // failed limits OnError to one event even when the read loop and a send fail
                // together.
                if (loggedOut || failed)
                {
                    return;
                }
                failed = true;
                Close();
            }
            Post(() => OnError.Dispatcher(new SocketEventErrorData(socketId, msg)));
        }

        /// <summary>
        /// Called under sync.
        /// </summary>
        private void Close()
        {
            // Close runs from both Fail and LogoutSocket, and either one leaves the socket CLOSED
            // for good.
            status = ClientStatus.CLOSED;
            if (client != null)
            {
                // Disposing the client also ends a pending connect or read on the socket thread.
                client.Dispose();
            }
        }

        private void Post(Action raise)
        {
            GameRunner.AddMainThreadRunner(() =>
            {
                lock (sync)
                {
                    // Checked when the event runs rather than when it was queued, so a logout
                    // drops events already in the queue.
                    if (loggedOut)
                    {
                        return;
                    }
                }
                raise();
            });
        }
    }
}
