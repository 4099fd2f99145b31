using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The lobby's screens (rules, recharge, share, settings, mail, player info, notice push, debug log).</summary>
[Collection("client")]
public class LobbyTests
{
    /// <summary>
    /// Set is the lobby's settings screen under UILayer, while RoomSet is the in-room one under
    /// PopLayer. The settings test checks that the two offer different buttons: writeOff in the
    /// lobby, dis in a room.
    /// </summary>
    const string Top = "Canvas/UILayer/MainMenuUI/topUI/";
    const string Dialog = "Canvas/PopLayer/DialogUI/panel/";
    const string Set = "Canvas/UILayer/SettingUI/";
    const string View = "Canvas/UILayer/GameViewUI/";
    const string RoomSet = "Canvas/PopLayer/SettingUI/";
    readonly Client c;

    /// <summary>
    /// xUnit builds a new instance for each test, so this call runs before every test. It leaves no
    /// room or game state behind from whatever ran last.
    /// </summary>
    public LobbyTests(Client client) { c = client; c.ToLoginScreen(); }

    /// <summary>
    /// Waits for the object before reading it, so a read right after a click doesn't race the
    /// screen being built. If the object never appears, Until throws with the screen dump.
    /// </summary>
    string Text(string path) { c.Until(() => c.Find(path) != null); return c.Find(path).GetComponent<UnityEngine.UI.Text>().text; }

    [Fact]
    public void RulesListTheBundleAndShowTheChosenText()
    {
        const string Rule = "Canvas/UILayer/RuleUI/";
        c.Login("规则", "j10");
        c.Click(Top + "btn_info");
        // The bundle must hold exactly two rules. The first key's item starts out selected with
        // its text showing, and the second item is labelled with the second key.
        List<string> names = new List<string>(AssetsManager.ruleDic.Keys);
        Assert.Equal(2, names.Count);
        Assert.Equal(names[1], Text(Rule + "btnCon/RuleItemUI[1]/txt"));
        Assert.NotNull(c.Find(Rule + "btnCon/RuleItemUI[0]/select"));
        Assert.Equal(AssetsManager.ruleDic[names[0]], Text(Rule + "Scroll/Content/Text"));

        // Selecting the second item swaps the text and moves the select marker, so only one marker
        // exists at a time.
        c.Click(Rule + "btnCon/RuleItemUI[1]");
        Assert.Equal(AssetsManager.ruleDic[names[1]], Text(Rule + "Scroll/Content/Text"));
        Assert.Null(c.Find(Rule + "btnCon/RuleItemUI[0]/select"));
        Assert.NotNull(c.Find(Rule + "btnCon/RuleItemUI[1]/select"));

        c.Click(Rule + "btn_close");
        Assert.Null(c.Find(Rule));
        // Reopening after close starts again on the first rule. A click on the RuleUI root itself
        // also closes the screen.
        c.Click(Top + "btn_info");
        Assert.Equal(AssetsManager.ruleDic[names[0]], Text(Rule + "Scroll/Content/Text"));
        c.Click(Rule.TrimEnd('/'));
        Assert.Null(c.Find(Rule));
    }

    [Fact]
    public void RechargeShowsTheChargeFile()
    {
        c.Login("充值", "j11");
        c.Click(Top + "btn_chongzhi");
        string charge = File.ReadAllText(Path.Combine(c.DataDir, "charge.txt"));
        // Until is used because the text may be filled in after the screen first appears. It must
        // equal charge.txt exactly.
        c.Until(() => Text("Canvas/UILayer/ChongUI/Text") == charge);
        c.Click("Canvas/UILayer/ChongUI/btn_close");
        Assert.Null(c.Find("Canvas/UILayer/ChongUI"));
    }

    [Fact]
    public void ShareSetsTheInviterOnceAndSharesThroughThePhone()
    {
        const string Share = "Canvas/UILayer/ShardUI/";
        using (Peer inviter = new Peer(c.Server.TcpPort))
        {
            Login.HPLoginRes them = inviter.Login("邀请人", "j12inviter");
            c.Login("受邀人", "j12");
            c.Click(Top + "btn_share");
            // The share screen shows the sixth line (index 5) of version_android.txt.
            Assert.Equal(File.ReadAllLines(Path.Combine(c.DataDir, "version_android.txt"))[5], Text(Share + "txt_info"));

            string printed = Client.Printed(() => { c.Click(Share + "btn_wx"); c.Click(Share + "btn_py"); });
            Assert.Contains("SdkInvitation \"" + BaseSingle<LoginManager>.GetInstance().shareUrl, printed);
            Assert.Contains("SdkScenetimeline \"" + BaseSingle<LoginManager>.GetInstance().shareUrl, printed);

            // An id that matches no player brings up the NO_PLAYER_ID dialog and leaves the share
            // screen open for another try.
            c.Type(Share + "txt_id", "899999");
            c.Click(Share + "btn_add");
            c.UntilShown(ErrorConst.GetErrorMsg(ErrorConst.NO_PLAYER_ID));
            c.Click(Dialog + "btn_confirm2");

            // A double tap: the first is taken, the second finds the inviter already set (2005).
            c.Type(Share + "txt_id", them.player.uid);
            // Engine.Click, unlike c.Click, does not wait, so both taps land before any reply
            // arrives. The first closes the screen on success, and the second's reply shows error
            // 2005.
            Engine.Click(c.Find(Share + "btn_add"));
            Engine.Click(c.Find(Share + "btn_add"));
            c.Until(() => c.Find(Share) == null);
            c.UntilShown(ErrorConst.GetErrorMsg(2005));
            c.Click(Dialog + "btn_confirm2");

            // Once set, the inviter's uid is kept on the player info. Reopening the screen shows
            // the inviter's name in a locked field, and the add button is disabled.
            c.Until(() => BaseSingle<PlayerManager>.GetInstance().GetPlayerInfo().invited.ToString() == them.player.uid);
            c.Click(Top + "btn_share");
            c.Until(() => c.Find(Share + "txt_id").GetComponent<UnityEngine.UI.InputField>().text == "邀请人");
            Assert.False(c.Find(Share + "txt_id").GetComponent<UnityEngine.UI.InputField>().interactable);
            Assert.False(c.Find(Share + "btn_add").GetComponent<UnityEngine.UI.Button>().interactable);
            c.Click(Share + "btn_close");
        }
    }

    [Fact]
    public void SettingsAreKeptAndGateMusicEffectsAndVoice()
    {
        // These toggles match, in order, the PlayerPrefs keys isMuise, isMEffect, isShock and
        // isSound checked below.
        string[] toggles = { "tog_muise", "tog_effrct", "tog_shock", "tog_sound" };
        // The finally block restores this delay, because the test lowers it for its game.
        int botDelay = c.Server.BotDelayMs;
        try
        {
            c.Login("设置", "j13");
            c.Click(Top + "btn_setting");
            foreach (string t in toggles) Assert.Equal("开", Text(Set + t + "/Label"));
            // Music off stops the background music, and music on plays it again, so music ends up
            // on. After effects are turned off, turning shock and sound off must not play a click
            // sound.
            Assert.Contains("[audio] stop 背景音乐", Client.Printed(() => c.Click(Set + "tog_muise")));
            Assert.Equal("关", Text(Set + "tog_muise/Label"));
            Assert.Contains("[audio] play 背景音乐", Client.Printed(() => c.Click(Set + "tog_muise")));
            c.Click(Set + "tog_effrct");
            Assert.DoesNotContain("[audio] play", Client.Printed(() => { c.Click(Set + "tog_shock"); c.Click(Set + "tog_sound"); }));
            c.Click(Set + "btn_close");

            c.Click(Top + "btn_setting");
            // Reopening shows the saved state, with music on and the other three off, matching the
            // stored values 1, 0, 0, 0.
            Assert.Equal(new[] { "开", "关", "关", "关" }, Array.ConvertAll(toggles, t => Text(Set + t + "/Label")));
            Assert.Equal(new[] { 1, 0, 0, 0 }, Array.ConvertAll(new[] { "isMuise", "isMEffect", "isShock", "isSound" }, k => PlayerPrefs.GetInt(k)));
            Assert.NotNull(c.Find(Set + "btn_writeOff"));
            Assert.Null(c.Find(Set + "btn_dis"));
            c.Click(Set + "btn_close");

            // In a game with effects and voice off nothing sounds, down to the five-card warning.
            c.Server.BotDelayMs = 20;
            string quiet = Client.Printed(() =>
            {
                StartRoundLedByAStandIn();
                PlayUntil(() => Engine.Dump().Contains("txt_num [Text \"5\"]"));
            });
            Assert.DoesNotContain("[audio] play", quiet);

            // The in-room settings screen offers dissolve but not writeOff. Turning effects and
            // voice back on here must make the next turns audible.
            c.Click(View + "btn_setting");
            Assert.NotNull(c.Find(RoomSet + "btn_dis"));
            Assert.Null(c.Find(RoomSet + "btn_writeOff"));
            c.Click(RoomSet + "tog_effrct");
            c.Click(RoomSet + "tog_sound");
            c.Click(RoomSet + "btn_close");
            // Passing until a count reads 4 must play the warning and the card-play sound, plus a
            // voiced card sound whose name matches the pattern: an optional buyao or dani prefix
            // followed by digits.
            string loud = Client.Printed(() => PlayUntil(() => Engine.Dump().Contains("txt_num [Text \"4\"]")));
            Assert.Contains("[audio] play 报牌警报", loud);
            Assert.Contains("[audio] play 打牌", loud);
            Assert.Matches(@"\[audio\] play (buyao|dani)?\d", loud);

            c.Click(View + "btn_setting");
            // Dissolving from the in-room settings returns to the lobby, where the top settings
            // button shows again.
            c.Click(RoomSet + "btn_dis");
            c.Until(() => c.Find(Top + "btn_setting") != null);
        }
        finally
        {
            c.Server.BotDelayMs = botDelay;
            // The sound flags are reset on the singleton even if an assert failed, so later tests
            // run with every sound on.
            GameSettingManager settings = BaseSingle<GameSettingManager>.GetInstance();
            settings.isMuise = settings.isMEffect = settings.isShock = settings.isSound = true;
        }
    }

    /// <summary>
    /// A new room and a round that a stand-in player leads: they lead singles and pass otherwise, so
    /// the round goes on with my passes alone. A round I would lead is dissolved (they agree at once).
    /// </summary>
    void StartRoundLedByAStandIn()
    {
        while (true)
        {
            int turns = 0;
            // turnUid is read only after the first 4005 message has been counted, that is, after
            // the round's first turn has been sent.
            BaseSingle<NetworkManager>.GetInstance().AddListener(4005, e => turns++);
            c.CreateRoom();
            c.Click(View + "readyCon/btn_ready");
            c.Until(() => turns > 0);
            // If the turn is not mine, the round is left running. Otherwise the room is dissolved
            // and a new one is tried.
            if (BaseSingle<GameManager>.GetInstance().turnUid != BaseSingle<LoginManager>.GetInstance().userId) return;
            c.Click(View + "btn_setting");
            c.Click(RoomSet + "btn_dis");
            c.Until(() => c.Find(Top + "btn_setting") != null);
        }
    }

    /// <summary>Passes on each turn of mine until the condition holds.</summary>
    void PlayUntil(Func<bool> done)
    {
        // acted records the turn count at the last pass. Each 4005 message therefore allows at
        // most one click, even while the pass button stays visible for several frames. For
        // example, with turns at 3 and acted at 2 the code clicks and sets acted to 3, and no
        // further click happens until turns reaches 4.
        int turns = 0, acted = 0;
        BaseSingle<NetworkManager>.GetInstance().AddListener(4005, e => turns++);
        c.Until(() =>
        {
            GameObject pass = c.Find(View + "ctrlCon/btn_noSend");
            if (pass != null && turns > acted)
            {
                acted = turns;
                Engine.Click(pass);
            }
            return done();
        });
    }

    [Fact]
    public void MailPagesOnPullAndRefetchesTheLastPageAfterNewMail()
    {
        const string List = "Canvas/PopLayer/MailUI/Scroll View/scrCon/";
        // The finally block puts the original mail.txt back, because the test appends lines and
        // cuts the file.
        string file = Path.Combine(c.DataDir, "mail.txt");
        string original = File.ReadAllText(file);
        try
        {
            c.Login("邮件", "j14");
            // HasNew must be set before the mail screen is opened.
            c.Until(() => BaseSingle<MailManager>.GetInstance().HasNew);
            c.Click(Top + "btn_mail");
            // The first page fills rows 0 to 9, and row 10 is absent until another page is pulled.
            c.Until(() => c.Find(List + "MailItemUI[9]") != null);
            Assert.Equal("2024-01-01 10:00", Text(List + "MailItemUI[0]/txt_date"));
            Assert.Equal("欢迎，新用户赠送10张房卡。", Text(List + "MailItemUI[0]/txt_info"));
            Assert.Null(c.Find(List + "MailItemUI[10]"));

            // A 300 drag is too short to pull the next page; twenty frames confirm that nothing
            // was added. A 1000 drag appends the next page after row 9.
            Engine.Drag(c.Find(List + "MailItemUI[9]"), 300);
            for (int i = 0; i < 20; i++) Engine.Frame();
            Assert.Null(c.Find(List + "MailItemUI[10]"));
            Engine.Drag(c.Find(List + "MailItemUI[9]"), 1000);
            c.Until(() => c.Find(List + "MailItemUI[11]") != null);
            Assert.Equal("第二页的第二封邮件：新版本v2.00已发布。", Text(List + "MailItemUI[11]/txt_info"));
            c.Click("Canvas/PopLayer/MailUI/btn_close");

            // After one mail is added, pulling again refetches the last page, and the new mail
            // appears as row 12 after the two already shown.
            File.AppendAllText(file, "2024-01-13 10:00|新邮件：周末活动开始。\n");
            c.Click(Top + "btn_mail");
            Engine.Drag(c.Find(List + "MailItemUI[9]"), 1000);
            c.Until(() => c.Find(List + "MailItemUI[12]") != null);
            Assert.Equal("新邮件：周末活动开始。", Text(List + "MailItemUI[12]/txt_info"));
            c.Click("Canvas/PopLayer/MailUI/btn_close");

            // Mail taken away: the last page comes back empty and no row is added.
            File.WriteAllText(file, string.Join("\n", original.Split('\n'), 0, 12) + "\n");
            c.Click(Top + "btn_mail");
            Engine.Drag(c.Find(List + "MailItemUI[9]"), 1000);
            // The check waits until totalPage drops to 1 and the loading overlay is gone before
            // asserting that no row was appended.
            c.Until(() => BaseSingle<MailManager>.GetInstance().totalPage == 1 && c.Find("Canvas/PopLayer/LoadUI") == null);
            Assert.Null(c.Find(List + "MailItemUI[10]"));
            c.Click("Canvas/PopLayer/MailUI/btn_close");
        }
        finally { File.WriteAllText(file, original); }
    }

    [Fact]
    public void PlayerInfoShowsMineAndAnotherPlayersWhosePraiseCounts()
    {
        const string Info = "Canvas/PopLayer/PlayerInfoUI/";
        c.Login("我的信息", "j16");
        c.Click(Top + "img_icon/Image");
        // The pop-up can appear before it is filled in, so the check waits for its own name.
        c.Until(() => c.Find(Info + "txt_name") != null && Text(Info + "txt_name") == "我的信息");
        Player.PlayerInfo me = BaseSingle<PlayerManager>.GetInstance().GetPlayerInfo();
        // My own info shows my uid, the loopback IP, my address, and zero for the three counts.
        // The man icon shows and the woman icon does not.
        Assert.Equal(new[] { me.uid, "127.0.0.1", me.address, "0", "0", "0" },
            Array.ConvertAll(new[] { "txt_id", "txt_ip", "txt_address", "txt_count", "txt_score", "txt_good" }, t => Text(Info + t)));
        Assert.NotNull(c.Find(Info + "man"));
        Assert.Null(c.Find(Info + "woman"));
        c.Click(Info.TrimEnd('/'));
        Assert.Null(c.Find(Info));

        using (Peer other = new Peer(c.Server.TcpPort))
        {
            other.Login("另一位", "j16other");
            c.CreateRoom();
            // The other player joins by room number with code 3003. Which seat it gets is not
            // fixed, so the three other seats' name labels are searched.
            other.Send(3003, new Room.HPRoomJoin { roomNo = BaseSingle<GameManager>.GetInstance().roomInfo.roomNo });
            c.UntilShown("另一位");
            string seat = null;
            c.Until(() => (seat = Array.Find(new[] { "playerInfo2", "playerInfo3", "playerInfo4" }, s => Text(View + s + "/txt_name") == "另一位")) != null);
            c.Click(View + seat + "/btn_info");
            c.Until(() => c.Find(Info) != null && Text(Info + "txt_name") == "另一位");
            Assert.Equal("0", Text(Info + "txt_good"));
            // The first praise raises the count to 1. A second praise shows error 2007 and leaves
            // the count at 1.
            c.Click(Info + "btn_good");
            c.Until(() => Text(Info + "txt_good") == "1");
            c.Click(Info + "btn_good");
            c.UntilShown(ErrorConst.GetErrorMsg(2007));
            Assert.Equal("1", Text(Info + "txt_good"));
            c.Click(Info.TrimEnd('/'));
            // Leaving through btn_out returns to the lobby before the Peer is closed.
            c.Click(View + "readyCon/btn_out");
            c.Until(() => c.Find(Top + "btn_setting") != null);
        }
    }

    [Fact]
    public void NoticePushScrollsEachNoticeThenHides()
    {
        const string Notice = "Canvas/PopLayer/NoticeUI/noticeCon/txt_notice";
        string file = Path.Combine(c.DataDir, "notice_push.txt");
        // The finally block restores notice_push.txt, because the test rewrites it.
        string original = File.ReadAllText(file);
        try
        {
            c.Login("公告", "j17");
            c.UntilShown("系统公告");
            // Edited while the pushed notices scroll: the new 7001 clears them (isClear).
            File.WriteAllText(file, "3|甲乙\n3|丙丁\n");
            // seen starts recording at the first new notice, so any old notice still scrolling is
            // skipped. After that, each change of text is added once. The wait ends when the
            // notice label disappears after something has been seen.
            List<string> seen = new List<string>();
            c.Until(() =>
            {
                GameObject t = c.Find(Notice);
                if (t == null) return seen.Count > 0;
                string s = t.GetComponent<UnityEngine.UI.Text>().text;
                if (seen.Count > 0 ? seen[seen.Count - 1] != s : s == "甲乙") seen.Add(s);
                return false;
            });
            // The two lines must alternate and appear three times each before the notice hides.
            Assert.Equal(new[] { "甲乙", "丙丁", "甲乙", "丙丁", "甲乙", "丙丁" }, seen);
        }
        finally { File.WriteAllText(file, original); }
    }

    [Fact]
    public void DebugModeOffersTheLogScreen()
    {
        c.Login("普通", "j18");
        c.Click(Top + "btn_setting");
        c.Until(() => c.Find(Set + "btn_close") != null);
        // An ordinary login gets no log button in settings.
        Assert.Null(c.Find(Set + "btn_log"));
        c.ToLoginScreen();

        // Signing in with the id "debug" adds the log button.
        c.Login("调试", "debug");
        c.Click(Top + "btn_setting");
        // A line logged before the log screen opens shows at once. A line logged afterwards shows
        // only on a later refresh, within 10 s.
        Debug.Log("j18 before");
        c.Click(Set + "btn_log");
        const string Log = "Canvas/PopLayer/OCLogUI/scrView/scrCon/Text";
        Assert.Contains("j18 before", Text(Log));
        Debug.Log("j18 after");
        Assert.DoesNotContain("j18 after", Text(Log));
        c.Until(() => Text(Log).Contains("j18 after"), 10);
        c.Click("Canvas/PopLayer/OCLogUI/btn_close");
        c.Click(Set + "btn_close");
    }
}
