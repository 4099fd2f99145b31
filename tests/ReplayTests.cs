using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The records list (2002) and the replay of a played room (2006 and its JSON).</summary>
[Collection("client")]
public class ReplayTests
{
    const string Rows = "Canvas/UILayer/ZhangjiUI/Scroll View/scrCon/";
    const string Replay = "Canvas/UILayer/ReplayViewUI/";
    const string Result = "Canvas/UILayer/GameOverUI/panel/";
    readonly Client c;

    public ReplayTests(Client client) { c = client; c.ToLoginScreen(); }

    List<GameObject> Children(string path)
    {
        List<GameObject> list = new List<GameObject>();
        GameObject go = c.Find(path);
        for (int i = 0; go != null && i < go.transform.childCount; i++)
            if (go.transform.GetChild(i).gameObject.activeSelf) list.Add(go.transform.GetChild(i).gameObject);
        return list;
    }

    string Text(string path) { return c.Find(path).GetComponent<Text>().text; }

    bool Shown(string path) { return c.Find(path) != null && c.Find(path).GetComponent<Image>().color.a > 0; }

    /// <summary>The number a NumUI draws, from its digit sprites.</summary>
    string Num(string path) { return string.Concat(Children(path).Select(g => g.GetComponent<Image>().sprite.name)); }

    /// <summary>Per seat: cards in hand, cards played on the table, the pass mark.</summary>
    string Table()
    {
        return string.Join(" ", Enumerable.Range(1, 4).Select(s => Children(Replay + "player" + s + "CardCon").Count + "/"
            + Children(Replay + "player" + s + "OutCardCon").Count + "/" + Shown(Replay + "effCon" + s + "/img_noSend")));
    }

    bool Drawn()
    {
        return Enumerable.Range(1, 4).Any(s => Children(Replay + "player" + s + "OutCardCon").Count > 0 || Shown(Replay + "effCon" + s + "/img_noSend"));
    }

    /// <summary>Waits for a game to load (the controls hide) and be dealt (they come back); true if
    /// the table showed a play or a pass meanwhile.</summary>
    bool UntilDealt()
    {
        bool drawn = false;
        c.Until(() => { drawn |= Drawn(); return c.Find(Replay) != null && c.Find(Replay + "ctrlCon") == null; });
        c.Until(() => { drawn |= Drawn(); return c.Find(Replay + "ctrlCon/btn_pause") != null; });
        return drawn;
    }

    /// <summary>
    /// One round of the peer with stand-in players: it leads its smallest card and answers a lead
    /// with its largest, else passes, so it takes every trick after the first and goes out first.
    /// Gives its room total.
    /// </summary>
    static int PlayRound(Peer p, string me)
    {
        p.Send(4002, 0);
        p.Receive<Room.HPRoomRes>(3001);
        List<BetCard> hand = p.Receive<HPGameRes>(4001).players.Find(g => g.uid == me).cards.ToList();
        hand.Sort(PokerRuleUtility.CompareCard);
        while (hand.Count > 0)
        {
            HPGameTurnRes turn = p.Receive<HPGameTurnRes>(4005);
            if (turn.uid != me) continue;
            BetCard card = turn.ctrl == (int)TurnCtrlType.Proactive ? hand[0] : hand[hand.Count - 1];
            HPGameSend send = new HPGameSend { type = (int)PokerCombo.Singal };
            send.cards.Add(card);
            p.Send(4003, send);
            if (p.Receive<HPGameSendRes>(4003).result == 0) { hand.Remove(card); continue; }
            p.Send(4003, new HPGameSend { type = (int)PokerCombo.Will });
            p.Receive<HPGameSendRes>(4003);
        }
        return p.Receive<HPGameOverRes>(4007).players.Find(r => r.uid == me).totalScore;
    }

    [Fact]
    public void RecordsPageAndReplayDealsPlaysPausesAndMovesBetweenTheGamesOfARoom()
    {
        int delay = c.Server.BotDelayMs, startCards = c.Server.StartCards, roomNo = 0, first = 0, total = 0;
        c.Server.BotDelayMs = 1;
        c.Server.StartCards = 12;
        try
        {
            // Eleven rooms (one more than a page), the last one with two games.
            using (Peer p = new Peer(c.Server.TcpPort))
            {
                string me = p.Login("甲", "j15").player.uid;
                for (int room = 1; room <= 11; room++)
                {
                    p.Send(3002, new Room.HPRoomCreate { roundType = 1 });
                    roomNo = p.Receive<Room.HPRoomRes>(3001).room.roomNo;
                    first = total = PlayRound(p, me);
                    if (room == 11) total = PlayRound(p, me);
                    p.Send(3006, 0);
                    Assert.Equal(0, p.Receive<Room.HPRoomExitRes>(3006).result);
                }
            }
        }
        finally { c.Server.BotDelayMs = delay; c.Server.StartCards = startCards; }

        c.Login("甲", "j15");
        c.Click("Canvas/UILayer/MainMenuUI/topUI/btn_zhanji");
        c.Until(() => Children(Rows).Count == 10);
        string row = Rows + "ZhangjiItemUI[0]/";
        Assert.Equal(roomNo + "", Text(row + "txt_room"));
        Assert.Equal("甲", Text(row + "txt_name1"));
        Assert.Equal((total > 0 ? "+" : "") + total, Text(row + "txt_score1"));
        Assert.StartsWith("机器人", Text(row + "txt_name4"));
        Assert.Matches(@"^\d{4}-\d\d-\d\d\n\d\d:\d\d$", Text(row + "txt_date"));
        // Pulled past the bottom and let go: page 2.
        c.Find("Canvas/UILayer/ZhangjiUI/Scroll View").GetComponent<ScrollRect>().verticalNormalizedPosition = -1;
        Engine.Down(c.Find(Rows + "ZhangjiItemUI[9]"));
        Engine.Up(c.Find(Rows + "ZhangjiItemUI[9]"));
        c.Until(() => Children(Rows).Count == 11);
        // The content is as tall as the rows at their spacing, so the last row can be scrolled to.
        float step = c.Find(Rows + "ZhangjiItemUI[0]").GetComponent<RectTransform>().anchoredPosition.y - c.Find(Rows + "ZhangjiItemUI[1]").GetComponent<RectTransform>().anchoredPosition.y;
        Assert.Equal(11 * step, c.Find(Rows.TrimEnd('/')).GetComponent<RectTransform>().sizeDelta.y);

        c.Click(row + "btn_replay");
        UntilDealt();
        Assert.Equal("27/0/False 27/0/False 27/0/False 27/0/False", Table());
        Assert.Equal("房间号：" + roomNo + "     1/5局     ", Text(Replay + "txt_roomInfo"));
        Assert.Equal("甲", Text(Replay + "playerInfo1/txt_name"));
        Assert.Equal("0", Text(Replay + "playerInfo1/txt_score"));
        c.Until(() => Enumerable.Range(1, 4).Any(s => Children(Replay + "player" + s + "OutCardCon").Count == 1));
        c.Until(() => Enumerable.Range(1, 4).Any(s => Shown(Replay + "effCon" + s + "/img_noSend")));

        c.Click(Replay + "ctrlCon/btn_pause");
        string table = Table();
        Stopwatch paused = Stopwatch.StartNew();
        c.Until(() => paused.Elapsed.TotalSeconds > 1.5);
        Assert.Equal(table, Table());
        c.Click(Replay + "ctrlCon/btn_play");
        c.Until(() => Table() != table);

        // Next while playing: the second game is dealt on a table the first one no longer draws on.
        c.Click(Replay + "ctrlCon/btn_next");
        Assert.False(UntilDealt());
        Assert.Equal(first + "", Text(Replay + "playerInfo1/txt_score"));

        c.Click(Replay + "ctrlCon/btn_pre");
        UntilDealt();
        Assert.Equal("0", Text(Replay + "playerInfo1/txt_score"));
        c.Click(Replay + "ctrlCon/btn_stop");
        c.Until(() => c.Find(Replay) == null);

        // The replay's small cards went back to their own pool: a game dealt now shows large ones.
        c.Click("Canvas/UILayer/ZhangjiUI/btn_close");
        c.CreateRoom();
        c.Click("Canvas/UILayer/GameViewUI/readyCon/btn_ready");
        c.Until(() => Children("Canvas/UILayer/GameViewUI/myselfCardCon").Count > 0);
        Assert.All(Children("Canvas/UILayer/GameViewUI/myselfCardCon"), g => Assert.Equal("CardLUI", g.name));
        c.Click("Canvas/UILayer/GameViewUI/btn_setting");
        c.Click("Canvas/PopLayer/SettingUI/btn_dis");
        c.Until(() => c.Find("Canvas/UILayer/MainMenuUI/rightUI/btn_create") != null);
    }

    [Fact]
    public void ReplayShowsPassScoreAndRankThenTheResultWhoseNextClosesAfterTheLastGame()
    {
        c.Login("乙", "j15b");
        BaseSingle<NetworkManager>.GetInstance().SendMessage(2006, new Player.HPPlayerVideo { roomId = -1 });
        c.UntilShown("没有数据");
        Assert.Null(c.Find("Canvas/PopLayer/LoadUI"));
        c.Click("Canvas/PopLayer/DialogUI/panel/btn_confirm2");

        // Seat 2 leads a 5, the others pass and the trick's points go to seat 2; then it goes out.
        string icon = c.Server.BaseUrl + "/avatar/1.png";
        string players = string.Join(",", new[] { "东", "南", "西", "北" }.Select((n, i) =>
            "{'id':" + (i + 1) + ",'name':'" + n + "','icon':'" + icon + "','position':" + (i + 1) + ",'score':0,'pokers':"
            + (i == 1 ? "[{'value':5,'color':1},{'value':10,'color':2}]" : "[{'value':" + (i + 3) + ",'color':1}]") + "}"));
        string result = "'result':{'end':1,'win':1,'time':'2026-01-02 03:04','players':[{'id':2,'name':'南','icon':'" + icon
            + "','base':15,'bomb':0,'joker':0,'total':15,'win':0}]}";
        string game1 = "{'info':{'roomNo':1,'currRound':1,'betType':0,'roundType':1,'players':[" + players + "]},'progress':{'rounds':["
            + "{'players':[{'id':2,'type':1,'pokers':[{'value':5,'color':1}]},{'id':3,'type':0,'pokers':[]},{'id':4,'type':0,'pokers':[]},"
            + "{'id':1,'type':0,'pokers':[],'updates':[{'uid':2,'addScore':5,'addGameScore':5}]}]},"
            + "{'players':[{'id':2,'type':1,'pokers':[{'value':10,'color':2}],'winLevel':1,'updates':[{'uid':2,'addScore':10,'addGameScore':15}]}]}]},"
            + result + "}";
        string game2 = "{'info':{'roomNo':1,'currRound':1,'betType':0,'roundType':1,'players':[" + players + "]},'progress':{}," + result + "}";
        List<Player.PlayerVideo> videos = new List<Player.PlayerVideo>();
        foreach (string game in new[] { game1, game2 })
        {
            string file = Path.Combine(c.DataDir, "replay" + videos.Count + ".json");
            File.WriteAllText(file, game.Replace('\'', '"'));
            videos.Add(new Player.PlayerVideo { path = "file://" + file });
        }
        ReplayViewUI.ShowReplayViewUI(videos);

        c.Until(() => Shown(Replay + "effCon3/img_noSend"));
        Assert.Equal("1/0/False 1/1/False 1/0/True 1/0/False", Table());
        c.Until(() => Num(Replay + "scoreCon/con2/numCon/num") == "5");
        c.Until(() => c.Find(Replay + "playerInfo2/img_no1") != null);
        Assert.Null(c.Find(Replay + "playerInfo1/img_no1"));
        c.Until(() => Num(Replay + "scoreCon/con2/numCon/num") == "15");
        Assert.Equal("0", Num(Replay + "scoreCon/con1/numCon/num"));

        c.Until(() => c.Find(Result + "btn_next") != null);
        Assert.Equal("2026-01-02 03:04", Text(Result + "txt_info"));
        Assert.Equal("南", Text(Result + "con/GameOverPlayerItemUI[0]/txt_name"));
        Assert.True(Shown(Result + "img_1"));
        c.Click(Result + "btn_next");
        // The second game has no plays: its result follows the deal, its bars start at 0 and its next
        // closes the replay.
        c.Until(() => c.Find(Result + "btn_next") != null);
        Assert.Equal("0", Num(Replay + "scoreCon/con2/numCon/num"));
        c.Click(Result + "btn_next");
        c.Until(() => c.Find(Replay) == null);
        Assert.NotNull(c.Find("Canvas/UILayer/MainMenuUI/topUI/btn_zhanji"));
    }
}
