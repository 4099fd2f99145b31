using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// One running program for the end-to-end tests: the server stand-in on free ports, the scene as the
/// example host makes it, and frames run until a condition holds. The game keeps its state in
/// singletons, so every test of the collection shares this one program.
/// </summary>
public class Client : IDisposable
{
    public GameServer.Server Server;
    /// <summary>The server stand-in's data files, copied so that a test may edit them.</summary>
    public readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-data-" + Guid.NewGuid());

    public Client()
    {
        Directory.CreateDirectory(DataDir);
        foreach (string f in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
            File.Copy(f, Path.Combine(DataDir, Path.GetFileName(f)));
        Environment.SetEnvironmentVariable("UNITY_PREFS_FILE", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        StartServer(0, 0);
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + Server.HttpPort);
        Program.CreateScene();
        UntilLoginScreen();
    }

    public void StartServer(int tcpPort, int httpPort)
    {
        Server = new GameServer.Server(tcpPort, httpPort, DataDir) { Logger = null };
        Server.Start();
    }

    /// <summary>Runs frames until the condition holds; fails with the screen dump after a generous bound.</summary>
    public void Until(Func<bool> condition, double seconds = 60)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (true)
        {
            Engine.Frame();
            if (condition()) return;
            if (clock.Elapsed.TotalSeconds > seconds) throw new TimeoutException("condition not met; screen:\n" + Engine.Dump());
            Thread.Sleep(5);
        }
    }

    /// <summary>Runs frames until the dump shows the text.</summary>
    public void UntilShown(string text, double seconds = 60) { Until(() => Engine.Dump().Contains(text), seconds); }

    public GameObject Find(string path) { return Engine.Find(path); }

    public void Click(string path) { Until(() => Find(path) != null); Engine.Click(Find(path)); }

    public void Type(string path, string text) { Until(() => Find(path) != null); Engine.Type(Find(path), text); }

    /// <summary>Signs in from the login screen as the desktop user would.</summary>
    public void Login(string name, string id)
    {
        Type("Canvas/UILayer/LoginUI/txt_name", name);
        Type("Canvas/UILayer/LoginUI/txt_id", id);
        Click("Canvas/UILayer/LoginUI/btn_login");
        Until(() => Find("Canvas/UILayer/MainMenuUI/topUI/txt_name") != null);
    }

    /// <summary>From the lobby: game type, create with the options as they are, the room screen; gives the room number.</summary>
    public int CreateRoom()
    {
        Click("Canvas/UILayer/MainMenuUI/rightUI/btn_create");
        Click("Canvas/UILayer/GameTypeUI/btn1");
        Click("Canvas/UILayer/CreateRoomUI/btn_create");
        Until(() => Find("Canvas/UILayer/GameViewUI/readyCon/btn_ready") != null);
        return BaseSingle<GameManager>.GetInstance().roomInfo.roomNo;
    }

    /// <summary>What the program and the stand-ins print (sounds, phone calls) while the action runs.</summary>
    public static string Printed(Action action)
    {
        TextWriter was = Console.Out;
        StringWriter caught = new StringWriter();
        Console.SetOut(TextWriter.Synchronized(caught));
        try { action(); }
        finally { Console.SetOut(was); }
        return caught.ToString();
    }

    /// <summary>Back to the login screen from wherever the last test left the program.</summary>
    public void ToLoginScreen()
    {
        // As after a restart: no room is kept from the last test.
        BaseSingle<GameManager>.GetInstance().ClenaUpData();
        BaseSingle<GameManager>.GetInstance().gameState = GameState.Idle;
        if (Find("Canvas/UILayer/LoginUI/btn_login") != null && Find("Canvas/PopLayer/LoadUI") == null) return;
        BaseSingle<UIManager>.GetInstance().HideAllUI();
        BaseSingle<UIManager>.GetInstance().ShowUI("LoginUI");
        UntilLoginScreen();
    }

    /// <summary>The login screen, once its overlay has shown the address being resolved and gone.</summary>
    public void UntilLoginScreen()
    {
        UntilShown("解析网络中");
        Until(() => Find("Canvas/UILayer/LoginUI/btn_login") != null && Find("Canvas/PopLayer/LoadUI") == null);
    }

    public void Dispose() { Server.Stop(); }
}

[CollectionDefinition("client")]
public class ClientCollection : ICollectionFixture<Client> { }

/// <summary>A second player speaking the client's frames straight to the server stand-in.</summary>
public class Peer : IDisposable
{
    readonly TcpClient tcp = new TcpClient();
    readonly GameServer.FrameSplitter splitter = new GameServer.FrameSplitter();
    readonly List<GameServer.Frame> frames = new List<GameServer.Frame>();

    public Peer(int port) { tcp.Connect(IPAddress.Loopback, port); }

    public void Send(int code, object message)
    {
        byte[] frame = GameServer.Framing.Encode(code, message);
        tcp.GetStream().Write(frame, 0, frame.Length);
    }

    /// <summary>The next message of this code, waiting for it with a generous bound.</summary>
    public T Receive<T>(int code, double seconds = 30)
    {
        tcp.ReceiveTimeout = (int)(seconds * 1000);
        byte[] buf = new byte[65536];
        while (true)
        {
            int i = frames.FindIndex(f => f.Code == code);
            if (i >= 0)
            {
                GameServer.Frame f = frames[i];
                frames.RemoveAt(i);
                return GameServer.Framing.Deserialize<T>(f.Body);
            }
            int n = tcp.GetStream().Read(buf, 0, buf.Length);
            if (n <= 0) throw new IOException("closed");
            frames.AddRange(splitter.Add(buf, 0, n));
        }
    }

    public Login.HPLoginRes Login(string name, string id)
    {
        Send(1001, new Login.HPLogin { uid = id, uname = name, sex = 1 });
        return Receive<Login.HPLoginRes>(1001);
    }

    public void Dispose() { tcp.Close(); }
}
