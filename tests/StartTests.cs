/*
 * Drives the running client through start-up, the version check, login, message-loss reconnect,
 * duplicate-login kick-out and logout by finding UI objects by hierarchy path, clicking them and
 * waiting for text to appear. Each test begins at the login screen because the constructor calls
 * ToLoginScreen on the shared Client. Tests that stop the server or edit the version file change
 * that state themselves.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Start-up, desktop login, heartbeat and reconnect, kick-out, logout.</summary>
[Collection("client")]
public class StartTests
{
    /// <summary>
    /// Hierarchy path prefixes joined with child names for Find and Click.
    /// </summary>
    const string Login = "Canvas/UILayer/LoginUI/";
    const string Top = "Canvas/UILayer/MainMenuUI/topUI/";
    const string Dialog = "Canvas/PopLayer/DialogUI/panel/";
    readonly Client c;

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from the login screen.
    /// </summary>
    public StartTests(Client client) { c = client; c.ToLoginScreen(); }

    [Fact]
    public void StartUpLoadsBundlesAndFillsTheServerFromTheConfig()
    {
        Assert.Equal("127.0.0.1", c.Find(Login + "txt_ip").GetComponent<UnityEngine.UI.InputField>().text);
        Assert.Equal(c.Server.TcpPort + "", c.Find(Login + "txt_port").GetComponent<UnityEngine.UI.InputField>().text);
        Assert.Equal("v2.00", c.Find("VisionText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(AssetsManager.IsLoadAssets && MusicManager.IsLoadAssets);
        Assert.Equal(12, AssetsManager.animDic["num1"].Count);
        Assert.Contains("510K", AssetsManager.ruleDic.Keys);
    }

    [Fact]
    public void NewerVersionAsksAndGoesOnUnlessForced()
    {
        string config = Path.Combine(c.DataDir, "version_android.txt");
        string original = File.ReadAllText(config);
        // The finally block restores the version file even if an assertion or wait fails.
        try
        {
            string[] lines = original.Split('\n');
            // Raising the version on the file's first line and adding a new Main component runs
            // start-up again against it.
            lines[0] = "v9.99";
            File.WriteAllText(config, string.Join("\n", lines));
            GameObject main = new GameObject("Main");
            main.AddComponent<Main>();
            c.UntilShown("发现新版本，是否更新");
            c.Click(Dialog + "btn_confirm");
            // Confirming the first dialog leads to the login button once the load popup is gone.
            c.Until(() => c.Find(Login + "btn_login") != null && c.Find("Canvas/PopLayer/LoadUI") == null);
            Object.Destroy(main);

            // With the second line set to 1, confirming the second dialog leaves no login button
            // even after 100 frames.
            lines[1] = "1";
            File.WriteAllText(config, string.Join("\n", lines));
            // Hiding all UI clears the login button left from the first pass so the later null
            // check means something.
            BaseSingle<UIManager>.GetInstance().HideAllUI();
            main = new GameObject("Main");
            main.AddComponent<Main>();
            c.UntilShown("发现新版本，请更新后游戏");
            c.Click(Dialog + "btn_confirm2");
            for (int i = 0; i < 100; i++) Engine.Frame();
            Assert.Null(c.Find(Login + "btn_login"));
            Object.Destroy(main);
        }
        finally { File.WriteAllText(config, original); }
    }

    [Fact]
    public void LoginShowsTheLobbyAndARefusalTheError()
    {
        // With tog_use off, no load popup remains after 30 frames; the toggle is turned back on
        // for the rest of the test.
        c.Find(Login + "tog_use").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
        c.Click(Login + "btn_login");
        for (int i = 0; i < 30; i++) Engine.Frame();
        Assert.Null(c.Find("Canvas/PopLayer/LoadUI"));
        c.Find(Login + "tog_use").GetComponent<UnityEngine.UI.Toggle>().isOn = true;

        // An empty id brings up the message for error 1002 and leaves the login screen in place.
        c.Type(Login + "txt_id", "");
        c.Click(Login + "btn_login");
        c.UntilShown(ErrorConst.GetErrorMsg(1002));
        Assert.NotNull(c.Find(Login + "btn_login"));
        c.Click(Dialog + "btn_confirm2");

        c.Login("张三", "j2");
        Assert.Equal("张三", c.Find(Top + "txt_name").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(BaseSingle<LoginManager>.GetInstance().userId, c.Find(Top + "txt_id").GetComponent<UnityEngine.UI.Text>().text);
        c.UntilShown("系统公告");
    }

    [Fact]
    public void LostServerRetriesThenAsksAndLogsInAgain()
    {
        c.Login("李四", "j3");
        int beats = 0;
        // Counting messages of id 3 and waiting for two shows they arrive before the server is
        // stopped.
        BaseSingle<NetworkManager>.GetInstance().AddListener(3, e => beats++);
        c.Until(() => beats >= 2);

        // The ports are saved so the restarted server listens where the client reconnects.
        int tcp = c.Server.TcpPort, http = c.Server.HttpPort;
        c.Server.Stop();
        c.UntilShown("登录服务器失败");
        c.StartServer(tcp, http);
        c.Click(Dialog + "btn_confirm2");
        // Reconnection is complete once the name shows and both popups are gone.
        c.Until(() => c.Find(Top + "txt_name") != null && c.Find("Canvas/PopLayer/DialogUI") == null && c.Find("Canvas/PopLayer/LoadUI") == null);
        c.UntilShown("李四");
    }

    [Fact]
    public void SameIdElsewhereKicksOutToTheLoginScreen()
    {
        c.Login("王五", "j4");
        // A second connection logs in with the same id; using closes it after the check.
        using (Peer other = new Peer(c.Server.TcpPort))
        {
            other.Login("王五", "j4");
            c.UntilShown("账号在其他地方登陆");
            c.Click(Dialog + "btn_confirm2");
            c.UntilLoginScreen();
        }
    }

    [Fact]
    public void BackButtonAndSettingsLogOut()
    {
        c.Login("赵六", "j5");
        c.Click(Top + "btn_back");
        c.UntilLoginScreen();

        c.Login("赵六", "j5");
        c.Click(Top + "btn_setting");
        c.Click("Canvas/UILayer/SettingUI/btn_writeOff");
        c.UntilLoginScreen();
    }
}
