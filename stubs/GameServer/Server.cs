// A stand-in for the game's server (not the real one), written from the client's callers
// (LoginController, PlayerController, GameController, ChatController, MailController, the
// managers and NetworkManager). One TCP port speaks the client's frames with the project's own
// message classes; one HTTP port serves the config, notice, recharge text, replays and avatars.
// Everything it answers is computed from the request and its in-memory state.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public partial class Server
    {
        private readonly object sync = new object();
        private readonly int requestedTcpPort;
        private readonly int requestedHttpPort;
        private readonly DataFiles data;
        private TcpListener tcp;
        private HttpFrontend http;
        private volatile bool running;
        private Random rng;
        private Timer watchTimer;
        private readonly HashSet<Timer> pendingTimers = new HashSet<Timer>();

        private readonly Dictionary<string, Account> accountsByOpenId = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> accountsByUid = new Dictionary<string, Account>();
        private readonly Dictionary<int, GameRoom> rooms = new Dictionary<int, GameRoom>();
        private readonly List<RoundRecord> records = new List<RoundRecord>();
        private readonly List<Connection> connections = new List<Connection>();
        private int nextRoomId = 1;
        private int nextVideoId = 1;
        private int nextBot = 1;
        private int lastMailCount = -1;
        private DateTime lastNoticeStamp = DateTime.MinValue;

        /// <summary>The TCP port in use (after Start; 0 asked for means a free one was picked).</summary>
        public int TcpPort { get; private set; }
        /// <summary>The HTTP port in use (after Start).</summary>
        public int HttpPort { get; private set; }

        /// <summary>Where each line of the log goes (one a connection and a message).</summary>
        public Action<string> Logger = line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + line);
        /// <summary>Seed of the deal shuffle and room numbers; 0 picks a random one.</summary>
        public int Seed;
        /// <summary>How long a stand-in player waits before playing.</summary>
        public int BotDelayMs = 1000;
        /// <summary>How long a dissolve vote lasts.</summary>
        public int DissolveSeconds = 60;
        /// <summary>Room cards of a new account.</summary>
        public int StartCards = 10;

        public Server(int tcpPort, int httpPort, string dataDir)
        {
            requestedTcpPort = tcpPort;
            requestedHttpPort = httpPort;
            data = new DataFiles(dataDir);
        }

        /// <summary>http://127.0.0.1:HTTP-port, the base of every URL the server hands out.</summary>
        public string BaseUrl { get { return "http://127.0.0.1:" + HttpPort; } }

        public void Start()
        {
            rng = Seed != 0 ? new Random(Seed) : new Random();
            tcp = new TcpListener(IPAddress.Loopback, requestedTcpPort);
            tcp.Start();
            TcpPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
            http = new HttpFrontend(requestedHttpPort, HandleHttp, Log);
            http.Start();
            HttpPort = http.Port;
            running = true;
            Thread t = new Thread(AcceptLoop) { IsBackground = true, Name = "tcp-accept" };
            t.Start();
            lastMailCount = data.Mails().Count;
            lastNoticeStamp = data.Stamp("notice_push.txt");
            watchTimer = new Timer(_ => WatchDataFiles(), null, 2000, 2000);
            Log("game server stand-in: TCP 127.0.0.1:" + TcpPort + ", HTTP 127.0.0.1:" + HttpPort + ", data " + data.Dir);
        }

        public void Stop()
        {
            running = false;
            try { tcp.Stop(); } catch (Exception) { }
            if (http != null) { http.Stop(); }
            if (watchTimer != null) { watchTimer.Dispose(); }
            List<Connection> all;
            lock (sync)
            {
                all = new List<Connection>(connections);
                foreach (Timer timer in pendingTimers) { timer.Dispose(); }
                pendingTimers.Clear();
                foreach (GameRoom room in rooms.Values)
                {
                    if (room.Vote != null && room.Vote.Timer != null) { room.Vote.Timer.Dispose(); }
                }
            }
            foreach (Connection c in all) { c.Close(); }
            Log("game server stand-in stopped");
        }

        public void Log(string line)
        {
            Action<string> l = Logger;
            if (l != null)
            {
                l(line);
            }
        }

        private void AcceptLoop()
        {
            while (running)
            {
                TcpClient client;
                try
                {
                    client = tcp.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Connection c = new Connection(this, client);
                lock (sync)
                {
                    connections.Add(c);
                }
                Log("connection #" + c.Id + " from " + c.Ip);
                c.StartReading();
            }
        }

        internal void OnClosed(Connection c)
        {
            lock (sync)
            {
                connections.Remove(c);
                if (c.Account != null && c.Account.Conn == c)
                {
                    c.Account.Conn = null;
                }
            }
            Log("connection #" + c.Id + " closed" + (c.Account != null ? " (" + c.Account.Uid + ")" : string.Empty));
        }

        /// <summary>Runs a timed action under the server's lock (stand-in moves, vote countdown).</summary>
        private void After(int ms, Action action)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                lock (sync)
                {
                    pendingTimers.Remove(timer);
                    timer.Dispose();
                    if (!running)
                    {
                        return;
                    }
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        Log("timer error: " + e);
                    }
                }
            }, null, Timeout.Infinite, Timeout.Infinite);
            pendingTimers.Add(timer);
            timer.Change(Math.Max(0, ms), Timeout.Infinite);
        }

        internal void OnFrame(Connection c, Frame f)
        {
            if (!f.CrcOk)
            {
                Log("<- #" + c.Id + " " + f.Code + " dropped: CRC does not match its body");
                return;
            }
            lock (sync)
            {
                if (f.Code != 3)
                {
                    Log("<- #" + c.Id + (c.Account != null ? " " + c.Account.Uid : string.Empty) + " " + f.Code + " (" + f.Body.Length + " bytes)");
                }
                try
                {
                    Dispatch(c, f);
                }
                catch (Exception e)
                {
                    Log("error handling " + f.Code + ": " + e);
                }
            }
        }

        private void Dispatch(Connection c, Frame f)
        {
            switch (f.Code)
            {
                case 3:
                    // Heartbeat: the client's body is a boxed int 3 (protobuf-net v2 writes it as
                    // field 1); the answer is framed the same way.
                    c.SendBody(3, Framing.Serialize(3), "heartbeat");
                    return;
                case 1001:
                    OnLogin(c, Framing.Deserialize<Login.HPLogin>(f.Body));
                    return;
            }
            Account a = c.Account;
            if (a == null)
            {
                Log("   #" + c.Id + " is not signed in (or was signed in elsewhere): " + f.Code + " ignored");
                return;
            }
            switch (f.Code)
            {
                case 2001: SendPlayerInfo(a); break;
                case 2002: OnRecords(a, Framing.Deserialize<Player.HPPlayerRecord>(f.Body)); break;
                case 2004: OnAddress(a, Framing.Deserialize<Player.HPPlayerAddress>(f.Body)); break;
                case 2006: OnVideos(a, Framing.Deserialize<Player.HPPlayerVideo>(f.Body)); break;
                case 2007: OnOwnRooms(a); break;
                case 2011: OnInvite(a, Framing.Deserialize<Extra.HPPlayerInvite>(f.Body)); break;
                case 2012: OnPraise(a, Framing.Deserialize<Player.HPPlayerPraise>(f.Body)); break;
                case 3002: OnCreateRoom(a, Framing.Deserialize<Room.HPRoomCreate>(f.Body)); break;
                case 3003: OnJoinRoom(a, Framing.Deserialize<Room.HPRoomJoin>(f.Body)); break;
                case 3006: OnExitRoom(a); break;
                case 3007: OnGetRoom(a); break;
                case 3008: OnAskExit(a, Framing.Deserialize<Room.HPRoomAskExit>(f.Body)); break;
                case 3009: OnGetPlayer(a, Framing.Deserialize<Room.HPRoomGetPlayer>(f.Body)); break;
                case 3010: OnChangeSeat(a, Framing.Deserialize<Room.HPRoomChange>(f.Body)); break;
                case 4002: OnReady(a); break;
                case 4003: OnSend(a, Framing.Deserialize<Game.HPGameSend>(f.Body)); break;
                case 6002: OnChat(a, Framing.Deserialize<Chat.HPChatSend>(f.Body)); break;
                case 8002: OnMailGet(a, Framing.Deserialize<Extra.HPMailGet>(f.Body)); break;
                default:
                    Log("   no handler for " + f.Code);
                    break;
            }
        }

        private static void Send(Account a, int code, object message)
        {
            if (a != null && !a.IsBot && a.Conn != null)
            {
                a.Conn.Send(code, message);
            }
        }

        // ---- accounts and login (1001, 2001, 2003, 2004, 2005, 7001, 8001) ----

        /// <summary>
        /// The numeric id shown for a login id: the id itself when it is a number below 900000
        /// (900000 and up are the stand-in players'), otherwise a stable six-digit number made from
        /// it, so the same login gets the same id after a restart.
        /// </summary>
        public static string UidFor(string openId)
        {
            int n;
            if (int.TryParse(openId, System.Globalization.NumberStyles.None, null, out n) && n > 0 && n < 900000 && !openId.StartsWith("0"))
            {
                return n.ToString();
            }
            uint h = 2166136261;
            foreach (char ch in openId)
            {
                h = (h ^ ch) * 16777619;
            }
            return (100000 + (int)(h % 800000)).ToString();
        }

        private Account AccountFor(string openId)
        {
            Account a;
            if (accountsByOpenId.TryGetValue(openId, out a))
            {
                return a;
            }
            string uid = UidFor(openId);
            while (accountsByUid.ContainsKey(uid))
            {
                int n = int.Parse(uid) + 1;
                uid = (n >= 900000 ? 100000 : n).ToString();
            }
            a = new Account { OpenId = openId, Uid = uid, Cards = StartCards };
            accountsByOpenId[openId] = a;
            accountsByUid[uid] = a;
            return a;
        }

        public string AvatarUrl(string uid)
        {
            return BaseUrl + "/avatar/" + uid + ".png";
        }

        private void OnLogin(Connection c, Login.HPLogin req)
        {
            Login.HPLoginRes res = new Login.HPLoginRes();
            res.webUrl = BaseUrl + "/share/index.html";
            res.imgUrl = BaseUrl + "/share/share.png";
            res.noticeUrl = BaseUrl + "/notice.txt";
            string openId = (req.uid ?? string.Empty).Trim();
            if (openId.Length == 0)
            {
                // LoginController reads data.player.uid before the result, so player goes out on a
                // refusal too.
                res.result = 1002;
                res.player = new Player.PlayerInfo();
                res.player.uid = string.Empty;
                c.Send(1001, res);
                return;
            }

            Account a = AccountFor(openId);
            if (!string.IsNullOrEmpty(req.uname)) { a.Name = req.uname; }
            if (string.IsNullOrEmpty(a.Name)) { a.Name = "玩家" + a.Uid; }
            if (req.sex == 1 || req.sex == 2) { a.Sex = req.sex; }
            if (a.Sex == 0) { a.Sex = 1; }
            if (!string.IsNullOrEmpty(req.icon)) { a.Icon = req.icon; }
            if (string.IsNullOrEmpty(a.Icon)) { a.Icon = AvatarUrl(a.Uid); }
            a.Ip = c.Ip;

            if (a.Conn != null && a.Conn != c && !a.Conn.Closed)
            {
                // Signed in elsewhere: the old connection is told (2003) and signed out, but kept
                // open, so its client does not reconnect and sign in again by itself.
                Connection old = a.Conn;
                Player.HPPlayerKickoutRes kick = new Player.HPPlayerKickoutRes();
                kick.reason = ErrorConst.DUPLICATE_LOGIN;
                old.Send(2003, kick);
                old.Account = null;
                Log("   " + a.Uid + " signed in on #" + c.Id + ": #" + old.Id + " kicked out");
            }
            if (c.Account != null && c.Account != a && c.Account.Conn == c)
            {
                c.Account.Conn = null;
            }
            a.Conn = c;
            c.Account = a;

            res.result = 0;
            res.player = PlayerInfoOf(a);
            c.Send(1001, res);

            Player.HPPlayerModeRes mode = new Player.HPPlayerModeRes();
            mode.mode = ModeOf(a);
            c.Send(2005, mode);

            SendNotices(a);
            if (a.MailSeen < data.Mails().Count)
            {
                Extra.HPMailNewRes mail = new Extra.HPMailNewRes();
                mail.result = 0;
                c.Send(8001, mail);
            }
        }

        private int ModeOf(Account a)
        {
            return data.IsDebugId(a.OpenId, a.Uid) ? 1 : 0;
        }

        public Player.PlayerInfo PlayerInfoOf(Account a)
        {
            Player.PlayerInfo p = new Player.PlayerInfo();
            p.uid = a.Uid;
            p.icon = a.Icon ?? string.Empty;
            p.name = a.Name ?? string.Empty;
            p.sex = a.Sex;
            p.card = a.Cards;
            p.ip = a.Ip ?? string.Empty;
            p.address = a.Address ?? string.Empty;
            p.roomNo = a.Room != null ? a.Room.No : 0;
            p.invited = a.Invited;
            p.inviteName = a.InviteName ?? string.Empty;
            p.mode = ModeOf(a);
            p.praise = a.Praise;
            p.round = a.Rounds;
            p.total = a.Total;
            return p;
        }

        private void SendPlayerInfo(Account a)
        {
            Player.HPPlayerRes res = new Player.HPPlayerRes();
            res.player = PlayerInfoOf(a);
            Send(a, 2001, res);
        }

        private void OnAddress(Account a, Player.HPPlayerAddress req)
        {
            a.Address = req.address ?? string.Empty;
            Player.HPPlayerAddressRes res = new Player.HPPlayerAddressRes();
            res.result = 0;
            Send(a, 2004, res);
            SendPlayerInfo(a);
        }

        private void SendNotices(Account a)
        {
            List<NoticeLine> lines = data.NoticePushes();
            if (lines.Count == 0)
            {
                return;
            }
            Extra.HPNoticeRes res = new Extra.HPNoticeRes();
            res.isClear = 1;
            foreach (NoticeLine line in lines)
            {
                Extra.NoticeInfo info = new Extra.NoticeInfo();
                info.level = "1";
                info.notice = line.Text;
                info.times = line.Times;
                res.list.Add(info);
            }
            Send(a, 7001, res);
        }

        /// <summary>An edited mail file pushes 8001, an edited notice-push file 7001, to everyone signed in.</summary>
        private void WatchDataFiles()
        {
            lock (sync)
            {
                if (!running)
                {
                    return;
                }
                try
                {
                    int mails = data.Mails().Count;
                    if (mails > lastMailCount)
                    {
                        Log("mail file has " + (mails - lastMailCount) + " new mail: 8001 to everyone signed in");
                        foreach (Account a in accountsByUid.Values)
                        {
                            if (a.Conn != null)
                            {
                                Extra.HPMailNewRes res = new Extra.HPMailNewRes();
                                res.result = 0;
                                Send(a, 8001, res);
                            }
                        }
                    }
                    lastMailCount = mails;

                    DateTime stamp = data.Stamp("notice_push.txt");
                    if (stamp != lastNoticeStamp)
                    {
                        lastNoticeStamp = stamp;
                        Log("notice-push file changed: 7001 to everyone signed in");
                        foreach (Account a in accountsByUid.Values)
                        {
                            if (a.Conn != null)
                            {
                                SendNotices(a);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Log("data watch: " + e.Message);
                }
            }
        }
    }
}
