using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// A round at the table, on a server stand-in of its own whose seed deals the same hands
/// every time: seat 4 holds both heart 3s (alone on its team, so it leads), seat 1 (me) holds
/// 3 3 4 4 4 5 6 6 6 7 7 7 8 8 8 9 10 J J Q Q Q A A A 2 2 (no bomb), seat 2 holds a 510K and
/// five jacks with both jokers.
/// </summary>
[Collection("client")]
public class GameTests : IDisposable
{
    const string View = "Canvas/UILayer/GameViewUI/";
    const string Hand = View + "myselfCardCon/";
    const string Over = "Canvas/PopLayer/GameOverUI/panel/";
    readonly Client c;
    readonly GameServer.Server server;
    readonly TextWriter console = Console.Out;
    readonly StringWriter ear = new StringWriter();

    public GameTests(Client client)
    {
        c = client;
        server = new GameServer.Server(0, 0, c.DataDir) { Seed = 16591, BotDelayMs = 20, Logger = null };
        server.Start();
        c.ToLoginScreen();
        Console.SetOut(ear);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        // Leaves the program as a fresh login finds it, on the shared server, before this one stops.
        c.ToLoginScreen();
        BaseSingle<GameManager>.GetInstance().ClenaUpData();
        BaseSingle<GameManager>.GetInstance().gameState = GameState.Idle;
        c.Login("回", "g-back");
        server.Stop();
    }

    int Heard(string sound) { return ear.ToString().Split('\n').Count(l => l.StartsWith("[audio] play " + sound + " ")); }

    bool Shown(string path)
    {
        GameObject go = c.Find(path);
        Graphic g = go == null ? null : go.GetComponent<Graphic>();
        return go != null && (g == null || g.color.a > 0);
    }

    string Text(string path) { return c.Find(path).GetComponent<Text>().text; }

    /// <summary>The active children, in the order drawn.</summary>
    List<GameObject> Children(string path)
    {
        Transform t = c.Find(path)?.transform;
        return Enumerable.Range(0, t == null ? 0 : t.childCount).Select(i => t.GetChild(i).gameObject).Where(g => g.activeSelf).ToList();
    }

    /// <summary>The hand as drawn, left to right.</summary>
    List<GameObject> Cards() { return Children(View + "myselfCardCon"); }

    static string Face(GameObject card)
    {
        GameObject v = card.transform.Find("img_value").gameObject;
        return v.activeSelf ? v.GetComponent<Image>().sprite.name : card.transform.Find("img_gui1").gameObject.activeSelf ? "joker16" : "joker17";
    }

    string Faces() { return string.Join(" ", Cards().Select(Face)); }

    string Raised() { return string.Join(" ", Cards().Where(g => ((RectTransform)g.transform).anchoredPosition.y == 30).Select(Face)); }

    /// <summary>The path of the (n+1)-th card of that face in the hand, as a user picks it on screen.</summary>
    string Card(string face, int n = 0)
    {
        List<GameObject> cards = Cards();
        GameObject card = cards.Where(g => Face(g) == face).ElementAt(n);
        return Hand + "CardLUI[" + cards.IndexOf(card) + "]/bg";
    }

    int Count(string con) { return Children(View + con).Count; }

    /// <summary>The digits a NumUI shows.</summary>
    string Num(string path)
    {
        return string.Concat(Children(path).Select(g => g.GetComponent<Image>().sprite.name));
    }

    void Enter(string name, string id)
    {
        c.Type("Canvas/UILayer/LoginUI/txt_port", server.TcpPort + "");
        c.Login(name, id);
    }

    void MyTurn() { c.Until(() => c.Find(View + "ctrlCon") != null); }

    /// <summary>Waits for my turn (true) or the round's end, when the table takes my hand (false).</summary>
    bool Turn(Action watch = null)
    {
        c.Until(() =>
        {
            if (watch != null) watch();
            return c.Find(View + "ctrlCon") != null || Cards().Count == 0;
        });
        return Cards().Count > 0;
    }

    void Pass() { MyTurn(); c.Click(View + "ctrlCon/btn_noSend"); }

    int leads;

    /// <summary>Leads the hint's first candidate (the smallest single).</summary>
    void Lead()
    {
        Assert.True(++leads < 300, "no end of the round");
        MyTurn();
        c.Click(View + "ctrlCon/btn_tip");
        c.Click(View + "ctrlCon/btn_send");
    }

    /// <summary>The second player's move when the clock comes to its seat (seat 2).</summary>
    void PeerPlays(Peer peer, int type, List<BetCard> cards)
    {
        c.Until(() => Shown(View + "playerInfo2/img_clock"));
        HPGameSend send = new HPGameSend { type = type };
        send.cards.AddRange(cards);
        peer.Send(4003, send);
        c.Until(() => !Shown(View + "playerInfo2/img_clock"));
    }

    [Fact]
    public void ReadyDealsThenTheTurnButtonsFollowTheClock()
    {
        server.BotDelayMs = 300;
        Enter("甲", "g24");
        c.CreateRoom();
        c.Click(View + "readyCon/btn_ready");
        c.UntilShown("机器人小刚");
        c.Until(() => Cards().Count > 0);
        Assert.InRange(Cards().Count, 1, 20);
        c.Until(() => Cards().Count == 27);
        Assert.Equal(27, Heard("发牌"));

        // Seat 4 holds both heart 3s: both marks for 2 s; my teammates are seats 2 and 3.
        c.Until(() => c.Find(View + "playerInfo4/c31") != null && c.Find(View + "playerInfo4/c32") != null);
        Assert.Null(c.Find(View + "playerInfo1/c31"));
        Assert.True(Shown(View + "playerInfo2/img_team") && Shown(View + "playerInfo3/img_team") && !Shown(View + "playerInfo4/img_team"));
        string sorted = Faces();
        Assert.StartsWith("l15+ l15+ l14+ l14+ l14+ l12-", sorted);
        c.Click(View + "btn_sort");
        Assert.StartsWith("l14+ l14+ l14+ l12- l12- l12+ l8+", Faces());
        c.Click(View + "btn_sort");
        Assert.Equal(sorted, Faces());
        c.Until(() => c.Find(View + "playerInfo4/c31") == null);

        // Seat 4 led its 3: following, I may pass, hint or play; the clock is mine alone.
        MyTurn();
        Assert.Equal(1, Count("player4CardCon"));
        Assert.NotNull(c.Find(View + "ctrlCon/btn_noSend"));
        Assert.True(Shown(View + "playerInfo1/img_clock") && !Shown(View + "playerInfo4/img_clock"));
        Lead();
        c.Until(() => Shown(View + "playerInfo2/img_clock"));
        Assert.False(Shown(View + "playerInfo1/img_clock"));
        // Everyone passed: I lead, with hint and play only.
        MyTurn();
        Assert.Null(c.Find(View + "ctrlCon/btn_noSend"));
        Assert.NotNull(c.Find(View + "ctrlCon/btn_tip"));
        Assert.NotNull(c.Find(View + "ctrlCon/btn_send"));
        Assert.True(Shown(View + "playerInfo1/img_clock"));
    }

    [Fact]
    public void SelectPlayPassHintAndTheErrorMarks()
    {
        Enter("甲", "g25");
        int no = c.CreateRoom();
        using (Peer peer = new Peer(server.TcpPort))
        {
            peer.Login("乙", "g25p");
            peer.Send(3003, new Room.HPRoomJoin { roomNo = no });
            c.UntilShown("乙");
            peer.Send(4002, 0);
            c.Click(View + "readyCon/btn_ready");
            List<BetCard> other = peer.Receive<HPGameRes>(4001).players.First(p => p.cards.Count > 0).cards;
            BetCard[] k50 = { other.First(x => x.value == 5), other.First(x => x.value == 10), other.First(x => x.value == 13) };
            List<BetCard> bomb = other.Where(x => x.value == 11 || x.value > 15).ToList();

            // Out of turn, seat 2's play is refused.
            peer.Send(4003, new HPGameSend { type = (int)PokerCombo.Singal, cards = { other[26] } });
            Assert.Equal(ErrorConst.NO_IN_TURN, peer.Receive<HPGameSendRes>(4003).result);

            // Seat 4 led its 3. The hint cycles through the singles above it, smallest first; a click
            // raises a card 30 or lowers it.
            MyTurn();
            c.Click(View + "ctrlCon/btn_tip");
            Assert.Equal("l4+", Raised());
            c.Click(View + "ctrlCon/btn_tip");
            Assert.Equal("l4-", Raised());
            GameObject hinted = Cards().First(g => ((RectTransform)g.transform).anchoredPosition.y == 30);
            Engine.Click(hinted.transform.Find("bg").gameObject);
            Assert.Equal("", Raised());
            // Two cards of different values are no play.
            c.Click(Card("l15+"));
            c.Click(Card("l3-"));
            Assert.Equal("l15+ l3-", Raised());
            c.Click(View + "ctrlCon/btn_send");
            c.Until(() => Shown(View + "img_sendError1"));
            c.Click(Card("l15+"));
            c.Click(Card("l3-"));
            Pass();
            c.Until(() => Shown(View + "effCon1/img_noSend"));

            // Seat 2 plays a 4; a pair where a single is wanted: the single out of it goes.
            BetCard four = other.First(x => x.value == 4);
            PeerPlays(peer, (int)PokerCombo.Singal, new List<BetCard> { four });
            MyTurn();
            Assert.False(Shown(View + "effCon1/img_noSend"));
            c.Click(Card("l12+"));
            c.Click(Card("l12-"));
            c.Click(View + "ctrlCon/btn_send");
            c.Until(() => Cards().Count == 26);
            Assert.Equal("s12+", Face(Children(View + "player1CardCon")[0]));
            PeerPlays(peer, -1, new List<BetCard>());

            // Leading: press the 7 and move over 6, 5, 4 and 3 with the button held.
            MyTurn();
            Engine.Down(c.Find(Card("l7+")));
            foreach (string face in new[] { "l6-", "l5+", "l4+", "l3-" }) Engine.Enter(c.Find(Card(face)));
            Engine.Up(c.Find(Card("l3-")));
            c.Until(() => Raised() == "l7+ l6- l5+ l4+ l3-");
            c.Click(View + "ctrlCon/btn_send");
            c.Until(() => Cards().Count == 21 && Count("player1CardCon") == 5);
            c.Until(() => Shown(View + "effCon1/img_quence"));
            Assert.True(Heard("顺子") > 0 && Heard("打牌") > 0);

            // Seat 2 beats it with 510K: nothing of mine beats that, hint finds nothing, a single is no play.
            PeerPlays(peer, (int)PokerCombo.K50, k50.ToList());
            MyTurn();
            c.Until(() => Shown(View + "img_sendError2"));
            c.Until(() => !Shown(View + "img_sendError2"));
            c.Click(View + "ctrlCon/btn_tip");
            c.Until(() => Shown(View + "img_sendError2"));
            c.Until(() => !Shown(View + "img_sendError1"));
            c.Click(Card("l15+"));
            c.Click(View + "ctrlCon/btn_send");
            c.Until(() => Shown(View + "img_sendError1"));
            c.Click(View + "ctrlCon/btn_noSend");

            // Seat 2 leads seven cards of bomb: the table shakes and the effect plays.
            PeerPlays(peer, (int)PokerCombo.Bomb, bomb);
            c.Until(() => c.Find("Canvas/UILayer/GameViewUI").GetComponent<iTween>() != null);
            c.Until(() => Engine.Dump().Contains("img_bombEff [Image \"bomb7_") && Shown(View + "effCon2/img_bomb/7"));
            Assert.True(Heard("7炸") > 0);
            Pass();

            // Seat 2 plays singles down to five cards: its count shows with the warning.
            foreach (BetCard single in other.Except(k50).Except(bomb).Where(x => x != four))
            {
                PeerPlays(peer, (int)PokerCombo.Singal, new List<BetCard> { single });
                if (Shown(View + "playerInfo2/txt_num")) break;
                Pass();
            }
            Assert.Equal("5", Text(View + "playerInfo2/txt_num"));
            c.Until(() => c.Find(View + "playerInfo2/img_wram") != null);
            Assert.True(Heard("报牌警报") > 0);
        }
    }

    [Fact]
    public void PointsTakenCountUpAndWhoRunsOutShowsHisRank()
    {
        Enter("甲", "g26");
        c.CreateRoom();
        c.Click(View + "readyCon/btn_ready");
        c.Until(() => Cards().Count == 27);
        // I pass throughout: seat 4 leads its 27 singles and takes its own 5s, 10s and Ks.
        List<string> score = new List<string>();
        bool floated = false;
        while (Turn(() =>
        {
            score.Add(Num(View + "scoreCon/con4/numCon/num"));
            floated |= c.Find(View + "playerInfo4/addScore") != null;
        }))
        {
            c.Click(View + "ctrlCon/btn_noSend");
        }
        Assert.True(floated);
        Assert.Equal(new[] { "0", "1", "2", "3", "4", "5", "6" }, score.Where(n => n != "").Distinct().Take(7));
        Assert.NotNull(c.Find(View + "playerInfo4/img_no1"));
        Assert.Null(c.Find(View + "playerInfo1/img_no1"));
        c.Until(() => Num(View + "scoreCon/con4/numCon/num") == "75");
        Assert.Equal("0", Num(View + "scoreCon/con1/numCon/num"));
    }

    [Fact]
    public void RoundOverShowsTheResultThenTheNextRoundsAndTheLastGoesToTheLobby()
    {
        Enter("甲", "g27");
        int no = c.CreateRoom();
        c.Click(View + "readyCon/btn_ready");
        c.Until(() => Cards().Count == 27);
        // Round 1: I pass until seat 4 is down to five cards, then beat it and lead my hand out. My
        // team went out with fewer points (15 to 75): every hand left is shown before the result.
        while (Turn() && !Shown(View + "playerInfo4/txt_num")) c.Click(View + "ctrlCon/btn_noSend");
        while (Turn()) Lead();
        c.Until(() => Count("player4CardCon") == 5 && Count("player2CardCon") == 27);
        c.Until(() => c.Find("Canvas/PopLayer/ShowCardUI") != null);
        c.Until(() => Text("Canvas/PopLayer/ShowCardUI/txt_name1").EndsWith("底分:0.5"));
        Assert.Null(c.Find(Over));
        c.Until(() => c.Find(Over) != null);
        Assert.Null(c.Find("Canvas/PopLayer/ShowCardUI"));
        Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d   房间号" + no + "   局数：1/5$", Text(Over + "txt_info"));
        Assert.True(Shown(Over + "img_3") && !Shown(Over + "img_1") && !Shown(Over + "img_2"));
        List<GameObject> rows = Children(Over + "con");
        Assert.Equal(4, rows.Count);
        string Row(int i, string part) { return Over + "con/" + rows[i].name + "[" + i + "]/" + part; }
        Assert.Equal(new[] { "甲", "机器人小明", "机器人小红", "机器人小刚" }, Enumerable.Range(0, 4).Select(i => Text(Row(i, "txt_name"))));
        Assert.Equal(new[] { "15", "0", "0", "15", "+15" }, new[] { 1, 2, 3, 4 }.Select(t => Text(Row(0, "txt_" + t))).Append(Num(Row(0, "numCon/num"))));
        Assert.Equal(new[] { "75", "0", "0", "75", "+75" }, new[] { 1, 2, 3, 4 }.Select(t => Text(Row(3, "txt_" + t))).Append(Num(Row(3, "numCon/num"))));
        Assert.True(Shown(Row(0, "img_1")) && !Shown(Row(0, "img_2")) && Shown(Row(0, "img_owner")));
        Assert.True(Enumerable.Range(1, 3).All(i => !Shown(Row(i, "img_1")) && !Shown(Row(i, "img_2")) && !Shown(Row(i, "img_owner"))));
        Assert.Null(c.Find(Over + "btn_shard"));

        // Rounds 2 to 5: "next" readies me; I went out first, so I lead and go out each time.
        for (int round = 2; round <= 5; round++)
        {
            c.Click(Over + "btn_next");
            c.Until(() => Cards().Count == 27);
            while (Turn()) Lead();
            c.Until(() => c.Find(Over) != null);
            Assert.EndsWith("局数：" + round + "/5", Text(Over + "txt_info"));
            Assert.True(Shown(Over + "img_1"));
        }
        Assert.Null(c.Find(Over + "btn_next"));
        c.Click(Over + "btn_shard");
        c.Until(() => ear.ToString().Contains("[phone] SdkScreenshot byte["));
        c.Click(Over + "btn_close");
        c.Until(() => c.Find("Canvas/UILayer/MainMenuUI/topUI/txt_name") != null && c.Find(View) == null);
    }
}

/// <summary>The server stand-in's check of a play (4003), made with the project's own rules.</summary>
public class PlayCheckTests
{
    static BetCard C(int value, int color = 1) { return new BetCard { value = value, color = color }; }

    static PlayerBetCard Last(PokerCombo type, params int[] values)
    {
        PlayerBetCard last = new PlayerBetCard { type = (int)type };
        last.cards.AddRange(values.Select((v, i) => C(v, i % 4 + 1)));
        return last;
    }

    static int Check(List<BetCard> hand, PlayerBetCard last, PokerCombo type, params BetCard[] cards)
    {
        return GameServer.PlayRules.Check(hand, last, (int)type, cards.ToList());
    }

    static readonly BetCard three = C(3), five = C(5), nine = C(9), nine2 = C(9, 2), ten = C(10, 2), king = C(13, 3);
    static readonly List<BetCard> hand = new List<BetCard> { three, five, nine, nine2, ten, king };

    [Fact]
    public void HeldTypeAndSize()
    {
        // Cards not held: one the hand lacks, or one card sent twice.
        Assert.Equal(ErrorConst.NO_HAS_CARD, Check(hand, null, PokerCombo.Singal, C(14)));
        Assert.Equal(ErrorConst.NO_HAS_CARD, Check(hand, null, PokerCombo.Pair, C(5), C(5)));
        // Wrong type: no combo at all, another combo than the type sent, a pass with cards.
        Assert.Equal(ErrorConst.INVALID_TYPE, Check(hand, null, PokerCombo.Pair, three, five));
        Assert.Equal(ErrorConst.INVALID_TYPE, Check(hand, null, PokerCombo.Singal, nine, nine2));
        Assert.Equal(ErrorConst.INVALID_TYPE, Check(hand, Last(PokerCombo.Singal, 4), PokerCombo.Will, three));
        // Leading must play; following may pass.
        Assert.Equal(ErrorConst.MUST_PUSH_CARD, Check(hand, null, PokerCombo.Will));
        Assert.Equal(0, Check(hand, Last(PokerCombo.Singal, 4), PokerCombo.Will));
        // Too small: not higher, or another kind or length.
        Assert.Equal(ErrorConst.NO_LARGE_CARD, Check(hand, Last(PokerCombo.Singal, 9), PokerCombo.Singal, nine));
        Assert.Equal(0, Check(hand, Last(PokerCombo.Singal, 8), PokerCombo.Singal, nine));
        Assert.Equal(ErrorConst.NO_LARGE_CARD, Check(hand, Last(PokerCombo.Singal, 3), PokerCombo.Pair, nine, nine2));
        Assert.Equal(0, Check(hand, Last(PokerCombo.Pair, 8, 8), PokerCombo.Pair, nine, nine2));
        // A whole last hand may be a shorter triple than the one to beat.
        List<BetCard> triple = new List<BetCard> { C(9), C(9, 2), C(9, 3) };
        Assert.Equal(0, Check(triple, Last(PokerCombo.ThreeBandTwo, 8, 8, 8, 3, 4), PokerCombo.ThreeBandTwo, triple.ToArray()));
        triple.Add(C(4));
        Assert.Equal(ErrorConst.INVALID_TYPE, Check(triple, Last(PokerCombo.ThreeBandTwo, 8, 8, 8, 3, 4), PokerCombo.ThreeBandTwo, triple[0], triple[1], triple[2]));
    }

    [Fact]
    public void A510KBeatsAllButABombOrAnother510K()
    {
        Assert.Equal(0, Check(hand, null, PokerCombo.K50, king, five, ten));
        Assert.Equal(0, Check(hand, Last(PokerCombo.Pair, 15, 15), PokerCombo.K50, five, ten, king));
        Assert.Equal(0, Check(hand, Last(PokerCombo.Quence, 3, 4, 5, 6, 7, 8), PokerCombo.K50, five, ten, king));
        Assert.Equal(ErrorConst.NO_LARGE_CARD, Check(hand, Last(PokerCombo.K50, 5, 10, 13), PokerCombo.K50, five, ten, king));
        Assert.Equal(ErrorConst.NO_LARGE_CARD, Check(hand, Last(PokerCombo.Bomb, 4, 4, 4, 4), PokerCombo.K50, five, ten, king));
        // Against a 510K only a bomb goes.
        Assert.Equal(ErrorConst.NO_LARGE_CARD, Check(hand, Last(PokerCombo.K50, 5, 10, 13), PokerCombo.Pair, nine, nine2));
        List<BetCard> bomb = new List<BetCard> { C(6), C(6, 2), C(6, 3), C(6, 4) };
        Assert.Equal(0, Check(bomb, Last(PokerCombo.K50, 5, 10, 13), PokerCombo.Bomb, bomb.ToArray()));
    }
}
