/*
 * Runs the client as an Android phone, with its answers set through environment variables, to
 * cover WeChat sign-in and auto-login, network tips and logging in again, the room status bar, and
 * the update link. OnPhone sets the variables and runs the test body. Afterwards it restores the
 * earlier values, returns reachability to LAN and reopens the login screen, even when the body
 * fails. Engine.SetReachability and Engine.Pause drive the network and pause events. The update
 * test wraps AndroidJavaObject.Handler to record phone calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The phone and the update link (UNITY_PLATFORM Android, answers from settings).</summary>
[Collection("client")]
public class PhoneTests
{
    const string Login = "Canvas/UILayer/LoginUI/";
    const string Top = "Canvas/UILayer/MainMenuUI/topUI/";
    const string Room = "Canvas/UILayer/GameViewUI/";
    readonly Client c;

    public PhoneTests(Client client) { c = client; c.ToLoginScreen(); }

    /// <summary>Runs the body on a phone with these NAME=value settings; then the desktop's settings and login screen again.</summary>
    void OnPhone(Action body, params string[] settings)
    {
        // saved keeps each variable's earlier value, null if it was unset. Setting null back
        // removes the variable, so the environment ends as it began.
        var saved = new Dictionary<string, string>();
        try
        {
            // UNITY_PLATFORM=Android is appended last, so it applies in every OnPhone call.
            foreach (string s in new List<string>(settings) { "UNITY_PLATFORM=Android" })
            {
                // Splitting at the first '=' lets a value contain '='.
                string name = s.Substring(0, s.IndexOf('='));
                saved[name] = Environment.GetEnvironmentVariable(name);
                Environment.SetEnvironmentVariable(name, s.Substring(name.Length + 1));
            }
            body();
        }
        finally
        {
            foreach (var s in saved) Environment.SetEnvironmentVariable(s.Key, s.Value);
            Engine.SetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
            ShowLoginScreen();
        }
    }

    /// <summary>
    /// Hiding all UI and showing LoginUI makes the login screen start over, so it reads any prefs a
    /// test has just changed.
    /// </summary>
    void ShowLoginScreen()
    {
        BaseSingle<UIManager>.GetInstance().HideAllUI();
        BaseSingle<UIManager>.GetInstance().ShowUI("LoginUI");
        c.UntilLoginScreen();
    }

    [Fact]
    public void WeChatSignInSendsTheAddressAndLogsInByItselfUntilLogout()
    {
        OnPhone(() =>
        {
            // With auto-login off, the phone's login screen has no id field and waits for the
            // button.
            PlayerPrefs.SetInt("aotoLoginWX", 0);
            ShowLoginScreen();
            Assert.Null(c.Find(Login + "txt_id"));
            c.Click(Login + "btn_login");
            c.Until(() => c.Find(Top + "txt_name") != null);
            Assert.Equal("小明", c.Find(Top + "txt_name").GetComponent<Text>().text);
            // The saved wxId comes from UNITY_WX_UNIONID.
            Assert.Equal("u-j6", PlayerPrefs.GetString("wxId"));

            // What LoginController asks after the program's first login (an earlier test may have had it).
            BaseSingle<WXSDKManager>.GetInstance().GetLocation();
            // The location from UNITY_LOCATION must reach the login manager's city, the player's
            // address and the info pop-up.
            c.UntilShown("江西省南昌市");
            Assert.Equal("江西省南昌市", BaseSingle<LoginManager>.GetInstance().city);
            c.Until(() => BaseSingle<PlayerManager>.GetInstance().GetPlayerInfo().address == "江西省南昌市");
            c.Click(Top + "img_icon/Image");
            c.Until(() => c.Find("Canvas/PopLayer/PlayerInfoUI/txt_address")?.GetComponent<Text>().text == "江西省南昌市");

            // The next start logs in by itself; after logout it stays, as with a saved id of "0".
            BaseSingle<UIManager>.GetInstance().HideAllUI();
            // With auto-login now set, reopening the login screen enters the lobby without a
            // click. The back button then logs out.
            BaseSingle<UIManager>.GetInstance().ShowUI("LoginUI");
            c.Until(() => c.Find(Top + "txt_name") != null && c.Find("Canvas/PopLayer/LoadUI") == null);
            c.Click(Top + "btn_back");
            c.UntilLoginScreen();
            ShowLoginScreen();
            PlayerPrefs.SetInt("aotoLoginWX", 1);
            PlayerPrefs.SetString("wxId", "0");
            // A saved wxId of "0" with auto-login on makes the screen clear aotoLoginWX and stay
            // put. Sixty frames with no lobby confirm this.
            ShowLoginScreen();
            Assert.Equal(0, PlayerPrefs.GetInt("aotoLoginWX"));
            for (int i = 0; i < 60; i++) Engine.Frame();
            Assert.Null(c.Find(Top + "txt_name"));
        }, "UNITY_WX_OPENID=o-j6", "UNITY_WX_UNIONID=u-j6", "UNITY_WX_NICKNAME=小明", "UNITY_WX_SEX=1", "UNITY_LOCATION=江西省南昌市");
    }

    [Fact]
    public void NetworkChangesShowTipsAndCarrierDataLogsInAgain()
    {
        // Before the login screen has resolved the server, carrier data only shows its tip.
        ServerVO server = GameConst.Server;
        try
        {
            // With no server set, carrier data may only show its tip. The finally block restores
            // the server and LAN reachability.
            GameConst.Server = null;
            Engine.SetReachability(NetworkReachability.ReachableViaCarrierDataNetwork);
            c.UntilShown("当前使用移动网络");
        }
        finally
        {
            Engine.SetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
            GameConst.Server = server;
        }
        c.Until(() => c.Find("Canvas/PopLayer/TipsUI") == null);

        c.Login("周七", "j30");
        // logins counts 1001 replies from here on. The finally block removes the listener so it
        // does not outlive this test.
        int logins = 0;
        EventDispatcher<SocketProtoEventData>.EventDispatcherDelegate count = e => logins++;
        BaseSingle<NetworkManager>.GetInstance().AddListener(1001, count);
        try
        {
            Engine.SetReachability(NetworkReachability.NotReachable);
            c.UntilShown("网络已断开");
            Engine.SetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
            c.UntilShown("当前使用wifi");
            Engine.SetReachability(NetworkReachability.ReachableViaCarrierDataNetwork);
            c.UntilShown("当前使用移动网络");
            // Switching to carrier data after sign-in logs in again exactly once, landing back in
            // the lobby.
            c.Until(() => logins == 1 && c.Find(Top + "txt_name") != null);
            Assert.Equal("周七", c.Find(Top + "txt_name").GetComponent<Text>().text);

            float before = Time.realtimeSinceStartup;
            Engine.Pause(true);
            // Pausing records heartBeatTime no earlier than the time taken before the pause.
            // Waiting 11 s in real time then makes the resume log in a second time.
            Assert.True(LoginController.heartBeatTime >= before);
            // Paused longer than the heartbeat's 10 s: the resume logs in again.
            while (Time.realtimeSinceStartup < before + 11) Thread.Sleep(100);
            Engine.Pause(false);
            c.Until(() => logins == 2);
        }
        finally
        {
            BaseSingle<NetworkManager>.GetInstance().RemoveListener(1001, count);
            Engine.SetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
        }
    }

    [Fact]
    public void RoomStatusBarShowsClockWifiAndBattery()
    {
        c.Login("孙八", "j31");
        OnPhone(() =>
        {
            c.CreateRoom();
            // UNITY_BATTERY=0.6 shows as the power bar's x scale. The clock shows two digits, a
            // colon or a space, and two digits.
            c.Until(() => c.Find(Room + "img_power") != null && c.Find(Room + "img_power").transform.localScale.x == 0.6f);
            Assert.Matches(@"^\d\d[: ]\d\d$", c.Find(Room + "txt_date").GetComponent<Text>().text);
            Engine.SetReachability(NetworkReachability.NotReachable);
            // The wifi icon turns red when the network is unreachable and white when it comes
            // back.
            c.Until(() => c.Find(Room + "img_wifi").GetComponent<Image>().color == Color.red);
            Engine.SetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
            c.Until(() => c.Find(Room + "img_wifi").GetComponent<Image>().color == Color.white);
            c.Click(Room + "readyCon/btn_out");
            c.Until(() => c.Find(Top + "txt_name") != null);
        }, "UNITY_BATTERY=0.6");
    }

    [Fact]
    public void ConfirmingTheUpdateOpensItsLinkOnThePhone()
    {
        string config = Path.Combine(c.DataDir, "version_android.txt");
        // The original config text is kept so the finally block can restore the file after the
        // version line is changed.
        string original = File.ReadAllText(config);
        var calls = new List<string>();
        Func<string, string, object[], object> phone = AndroidJavaObject.Handler;
        // The wrapper records each call as its member name and arguments, then passes the call on
        // to the earlier handler. That handler is put back in the finally block.
        AndroidJavaObject.Handler = (cls, member, args) => { calls.Add(member + " " + string.Join(" ", args)); return phone(cls, member, args); };
        GameObject main = null;
        try
        {
            OnPhone(() =>
            {
                string[] lines = original.Split('\n');
                // A first line of v9.99 makes the version check find a newer version. A fresh Main
                // object then runs that check.
                lines[0] = "v9.99";
                File.WriteAllText(config, string.Join("\n", lines));
                PlayerPrefs.SetInt("aotoLoginWX", 0);
                BaseSingle<UIManager>.GetInstance().HideAllUI();
                main = new GameObject("Main");
                main.AddComponent<Main>();
                c.UntilShown("发现新版本，是否更新");
                c.Click("Canvas/PopLayer/DialogUI/panel/btn_confirm");
                // Confirming must call SdkOpenWeb with the config's third line (index 2).
                Assert.Contains("SdkOpenWeb " + lines[2], calls);
                c.UntilLoginScreen();
            });
        }
        finally
        {
            AndroidJavaObject.Handler = phone;
            File.WriteAllText(config, original);
            // The extra Main object is destroyed, so a later test does not run the version check
            // again.
            if (main != null) UnityEngine.Object.Destroy(main);
        }
    }
}
