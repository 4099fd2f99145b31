/*
 * Drives the client's room screens against the server, with extra Peer connections acting as the
 * other players through raw message codes. Each test signs the client in, usually creates a room
 * with CreateRoom, and then lets peers join by its number through Joined. Most facts are checked
 * from both sides: on the client's scene objects found by path, and in the messages a peer
 * receives. The xUnit "client" collection shares one Client, and the constructor returns it to the
 * login screen before each test. Peers must join after the room exists and are disposed when the
 * test ends.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Own rooms, create, join, the room screen, seats, leave, invite,
/// the dissolve vote and back into a room. The second player is a Peer speaking to the server.</summary>
[Collection("client")]
public class RoomTests
{
    const string Lobby = "Canvas/UILayer/MainMenuUI/";
    const string Row = Lobby + "leftUI/Scroll/scrCon/FriendItemUI/";
    const string Create = "Canvas/UILayer/CreateRoomUI/";
    const string Keys = "Canvas/UILayer/JoinRoomUI/btnCon/";
    const string View = "Canvas/UILayer/GameViewUI/";
    const string Vote = "Canvas/PopLayer/DissolutionUI/";
    const string Dialog = "Canvas/PopLayer/DialogUI/panel/";
    /// <summary>
    /// Shared client fixture. It holds the running scene and the server handle used by every test
    /// here.
    /// </summary>
    readonly Client c;

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from the login screen.
    /// </summary>
    public RoomTests(Client client) { c = client; c.ToLoginScreen(); }

    /// <summary>
    /// Gives null instead of throwing when the object is absent, so Until conditions can poll
    /// before a screen or popup exists and can detect that it has closed.
    /// </summary>
    string Text(string path) { GameObject go = c.Find(path); return go == null ? null : go.GetComponent<Text>().text; }

    /// <summary>
    /// The client's own user id, compared with the uids that peers receive in server messages.
    /// </summary>
    string MyUid { get { return BaseSingle<LoginManager>.GetInstance().userId; } }

    /// <summary>
    /// Opens a new connection, signs in and joins by number (3003), failing the test unless the
    /// result is 0. The caller owns the returned peer and must dispose it.
    /// </summary>
    Peer Joined(string name, string id, int roomNo)
    {
        Peer p = new Peer(c.Server.TcpPort);
        p.Login(name, id);
        p.Send(3003, new Room.HPRoomJoin { roomNo = roomNo });
        Assert.Equal(0, p.Receive<Room.HPRoomJoinRes>(3003).result);
        return p;
    }

    /// <summary>
    /// Never presses a confirm key: the keypad sends the join on its own once the number is
    /// complete, as the six-digit dials below rely on.
    /// </summary>
    void Dial(string digits)
    {
        c.Click(Lobby + "rightUI/btn_join");
        foreach (char d in digits) c.Click(Keys + "btn_" + d);
    }

    [Fact]
    public void OwnRoomsListRefreshesWithItsCooldownAndJoinsFromARow()
    {
        c.Login("七号", "r7");
        int no = c.CreateRoom();
        // Leaving through btn_out returns to the lobby, where the room created by this account is
        // listed as a row.
        c.Click(View + "readyCon/btn_out");
        c.Until(() => Text(Row + "txt_name") == "房间号" + no);
        // A room created with the defaults shows five rounds.
        Assert.Equal("5局", Text(Row + "txt_info"));

        using (Peer other = Joined("七号乙", "r7b", no))
        {
            c.Click(Lobby + "leftUI/btn_refresh");
            // After the peer has joined, a refresh fills the row's first player icon, which is
            // drawn with alpha above 0.
            c.Until(() => c.Find(Row + "img_icon1/Image").GetComponent<Image>().color.a > 0);
            // A second refresh right away falls inside the cooldown and gives the tip instead of a
            // reload.
            c.Click(Lobby + "leftUI/btn_refresh");
            c.UntilShown("操作太频密");

            c.Click(Row + "btn_join");
            // Joining from the row puts the client in view seat 1, and the peer is told of the
            // arrival with message 3004.
            c.Until(() => Text(View + "playerInfo1/txt_name") == "七号");
            Assert.StartsWith("房间号：" + no, Text(View + "txt_roomInfo"));
            Assert.Equal("七号", other.Receive<Room.HPRoomAddRes>(3004).players[0].name);
        }
    }

    [Fact]
    public void CreateRoomChargesItsCostAndTheHeaderShowsTheChosenRules()
    {
        c.Login("八号", "r8");
        c.Click(Lobby + "rightUI/btn_create");
        c.Click("Canvas/UILayer/GameTypeUI/btn5");
        // Five rounds cost one room card and ten rounds cost two.
        Assert.Equal("消耗1张房卡", Text(Create + "txt_cost"));
        c.Click(Create + "countCon/tog_10");
        Assert.Equal("消耗2张房卡", Text(Create + "txt_cost"));
        foreach (string t in new[] { "ruleCon/tog_510k", "playCon/tog_7k", "playCon/tog_jk", "playCon/tog_ak" }) c.Click(Create + t);
        c.Click(Create + "btn_create");

        c.Until(() => c.Find(View + "txt_roomInfo") != null);
        int no = BaseSingle<GameManager>.GetInstance().roomInfo.roomNo;
        // The header shows rounds played over the total (0/10), then the chosen rules.
        Assert.Equal("房间号：" + no + "     0/10局     510K  7 J A 开奖", Text(View + "txt_roomInfo"));
        // The balance update arrives after the room, so the test polls until the account holds
        // StartCards minus the two cards charged.
        c.Until(() => BaseSingle<PlayerManager>.GetInstance().GetPlayerInfo().card == c.Server.StartCards - 2);
        Assert.Equal(MyUid, BaseSingle<GameManager>.GetInstance().roomInfo.isOwner);
    }

    [Fact]
    public void KeypadJoinsByNumberAndRefusalsLeaveItUsable()
    {
        // The owner is a peer, so the client joins a room it does not own.
        using (Peer owner = new Peer(c.Server.TcpPort))
        {
            owner.Login("九号房主", "r9a");
            owner.Send(3002, new Room.HPRoomCreate { roundType = 1, betType = 0 });
            int no = owner.Receive<Room.HPRoomRes>(3001).room.roomNo;
            c.Login("九号", "r9");

            Dial("12");
            // Delete removes only the last digit ("12" becomes "1"), while redo clears the whole
            // number.
            c.Click(Keys + "btn_delete");
            Assert.Equal("1", Text("Canvas/UILayer/JoinRoomUI/txt_num"));
            c.Click(Keys + "btn_redo");
            Assert.Equal("", Text("Canvas/UILayer/JoinRoomUI/txt_num"));
            foreach (char d in "000000") c.Click(Keys + "btn_" + d);
            c.UntilShown("当前房间不存在");
            // Closing the refusal dialog must leave the keypad usable for the next dial.
            c.Click(Dialog + "btn_confirm2");

            // The owner plus three joined peers fill all four seats. A list is not covered by
            // using, so the finally block disposes the peers.
            List<Peer> others = new List<Peer> { Joined("九号乙", "r9b", no), Joined("九号丙", "r9c", no), Joined("九号丁", "r9d", no) };
            try
            {
                Dial(no.ToString());
                c.UntilShown("该房间已经满人");
                c.Click(Dialog + "btn_confirm2");

                // One peer leaving frees a seat, so the same dial now succeeds.
                others[0].Send(3006, 0);
                Assert.Equal(0, others[0].Receive<Room.HPRoomExitRes>(3006).result);
                Dial(no.ToString());
                c.Until(() => Text(View + "playerInfo1/txt_name") == "九号");
                Assert.StartsWith("房间号：" + no + "     0/5局", Text(View + "txt_roomInfo"));
            }
            finally { others.ForEach(p => p.Dispose()); }
        }
    }

    [Fact]
    public void RoomScreenPlacesSeatsFromMineAndShowsJoinLeaveAndReady()
    {
        c.Login("十九", "r19");
        int no = c.CreateRoom();
        using (Peer a = Joined("十九甲", "r19a", no))
        using (Peer b = Joined("十九乙", "r19b", no))
        {
            // b joined last, so the room state it receives lists all three players, with positions
            // given in order of joining.
            Room.HPRoomRes seen = b.Receive<Room.HPRoomRes>(3001);
            Assert.Equal(new[] { "十九:1", "十九甲:2", "十九乙:3" }, seen.roomPlayers.OrderBy(p => p.position).Select(p => p.name + ":" + p.position));
            string aUid = seen.roomPlayers.First(p => p.name == "十九甲").uid;
            c.Until(() => Text(View + "playerInfo2/txt_name") == "十九甲" && Text(View + "playerInfo3/txt_name") == "十九乙");
            // Only the owner's mark is visible (alpha 1), and it sits on the client's own view
            // seat.
            Assert.Equal(new[] { 1f, 0f, 0f }, new[] { 1, 2, 3 }.Select(i => c.Find(View + "playerInfo" + i + "/img_owner").GetComponent<Image>().color.a));

            a.Send(4002, 0);
            c.Until(() => c.Find(View + "playerInfo2/img_ready") != null);
            a.Send(3006, 0);
            // The seat's name and its ready mark both clear once the player leaves, even though
            // that player had readied.
            c.Until(() => Text(View + "playerInfo2/txt_name") == "" && c.Find(View + "playerInfo2/img_ready") == null);
            // b sees the ready (4002) and then the removal (3005) of the same player.
            Assert.Equal(aUid, b.Receive<Game.HPGameReadyRes>(4002).uid);
            Assert.Equal(aUid, b.Receive<Room.HPRoomRemoveRes>(3005).ids[0]);

            c.Click(View + "readyCon/btn_ready");
            c.Until(() => c.Find(View + "playerInfo1/img_ready") != null);
            // Readying also changes the button's label.
            Assert.Equal("已准备", c.Find(View + "readyCon/btn_ready").GetComponentInChildren<Text>().text);
            Game.HPGameReadyRes ready = b.Receive<Game.HPGameReadyRes>(4002);
            Assert.Equal(MyUid + ":1", ready.uid + ":" + ready.ready);
        }
    }

    [Fact]
    public void ChangeSeatMovesBothViewsAndATakenSeatGivesTheTip()
    {
        c.Login("二十", "r20");
        int no = c.CreateRoom();
        using (Peer other = Joined("二十乙", "r20b", no))
        {
            c.Until(() => Text(View + "playerInfo2/txt_name") == "二十乙");
            // Clicking an empty seat's info button asks to move there. The peer is told with 3011
            // that the client now sits at position 3.
            c.Click(View + "playerInfo3/btn_info");
            Room.HPRoomUpdatePosRes moved = other.Receive<Room.HPRoomUpdatePosRes>(3011);
            Assert.Equal(MyUid + ":3", moved.uid + ":" + moved.pos);
            // Views are placed relative to the client's seat. Worked example: the peer at position
            // 2, seen from position 3, lands in view (2-3+4)%4+1 = 4, while the client stays in
            // view 1.
            c.Until(() => Text(View + "playerInfo4/txt_name") == "二十乙" && Text(View + "playerInfo2/txt_name") == "");
            Assert.Equal("二十", Text(View + "playerInfo1/txt_name"));

            // The other takes seat 4 while it still looks empty here (no frame has run since).
            other.Send(3010, new Room.HPRoomChange { pos = 4 });
            Assert.Equal(0, other.Receive<Room.HPRoomChangeRes>(3010).result);
            // From position 3, seat 4 is view (4-3+4)%4+1 = 2. Engine.Click runs no frame first,
            // so the client still shows that seat as empty and asks for it, and the server
            // refuses.
            Engine.Click(c.Find(View + "playerInfo2/btn_info"));
            c.UntilShown("该位置已经有人");
            c.Until(() => Text(View + "playerInfo2/txt_name") == "二十乙");
        }
    }

    [Fact]
    public void LeavingTheRoomGoesToTheLobbyAndEmptiesTheSeatForTheOthers()
    {
        c.Login("二一", "r21");
        int no = c.CreateRoom();
        using (Peer other = Joined("二一乙", "r21b", no))
        {
            c.Until(() => Text(View + "playerInfo2/txt_name") == "二一乙");
            c.Click(View + "readyCon/btn_out");
            c.Until(() => c.Find(Lobby + "rightUI/btn_create") != null && c.Find(View) == null);
            // The remaining peer gets a removal (3005) carrying the leaving client's uid.
            Assert.Equal(MyUid, other.Receive<Room.HPRoomRemoveRes>(3005).ids[0]);
        }
    }

    [Fact]
    public void InviteAsksThePhoneToShareTheRoom()
    {
        c.Login("二二", "r22");
        int no = c.CreateRoom();
        // The static handler is swapped for one that records SdkInvitation calls and still passes
        // every call on. The finally block restores it so later tests see the earlier handler.
        System.Func<string, string, object[], object> phone = AndroidJavaObject.Handler;
        object[] shared = null;
        AndroidJavaObject.Handler = (cls, member, args) =>
        {
            if (member == "SdkInvitation") shared = args;
            return phone == null ? null : phone(cls, member, args);
        };
        try
        {
            c.Click(View + "readyCon/btn_invite");
            c.Until(() => shared != null);
        }
        finally { AndroidJavaObject.Handler = phone; }
        Assert.Equal(BaseSingle<LoginManager>.GetInstance().shareUrl, shared[0]);
        // The share text's third argument ends with the room number and the round count.
        Assert.EndsWith("房间号：" + no + "，5局", (string)shared[2]);
    }

    [Fact]
    public void DissolveVoteCountsDownClosesOnARefusalAndDissolvesWhenAllAgree()
    {
        c.Login("二三", "r23");
        int no = c.CreateRoom();
        using (Peer other = Joined("二三乙", "r23b", no))
        {
            other.Send(4002, 0);
            c.Click(View + "readyCon/btn_ready");
            // The room must be Playing before the dissolve request, since the vote is checked in
            // that state.
            c.Until(() => BaseSingle<GameManager>.GetInstance().roomInfo.status == (int)RoomStatus.Playing);

            c.Click(View + "btn_setting");
            c.Click("Canvas/PopLayer/SettingUI/btn_dis");
            c.Until(() => Text(Vote + "txt") != null);
            // The requester gets no agree button: the server already counts it as agreeing, as the
            // isAgree and dismiss fields below show.
            Assert.Null(c.Find(Vote + "btn_yes"));
            string first = Text(Vote + "txt");
            Assert.Contains("\n二三\n", first);
            Room.HPRoomAskExitRes asked = other.Receive<Room.HPRoomAskExitRes>(3008);
            Assert.True(asked.uid == MyUid && asked.isAgree == 1 && asked.dismiss.Contains(MyUid) && asked.dismissTime > 0);
            // A change of text means the countdown set by dismissTime is running.
            c.Until(() => Text(Vote + "txt") != first);

            other.Send(3008, new Room.HPRoomAskExit { isAgree = 0 });
            Assert.Equal(0, other.Receive<Room.HPRoomAskExitRes>(3008).isAgree);
            // A single refusal closes the vote popup.
            c.Until(() => c.Find(Vote) == null);

            c.Click(View + "btn_setting");
            c.Click("Canvas/PopLayer/SettingUI/btn_dis");
            c.Until(() => c.Find(Vote) != null);
            Assert.Equal(1, other.Receive<Room.HPRoomAskExitRes>(3008).isAgree);
            other.Send(3008, new Room.HPRoomAskExit { isAgree = 1 });
            // Once every player has agreed, the room is dissolved: the client returns to the lobby
            // and the peer is sent its own exit (3006).
            c.Until(() => c.Find(Lobby + "rightUI/btn_create") != null && c.Find(View) == null && c.Find(Vote) == null);
            Assert.Equal(0, other.Receive<Room.HPRoomExitRes>(3006).result);
        }
    }

    [Fact]
    public void SigningInAgainWhileSeatedShowsTheRoomTheHandAndTheLastPlays()
    {
        c.Login("二八", "r28");
        int no = c.CreateRoom();
        using (Peer other = Joined("二八乙", "r28b", no))
        {
            string otherUid = other.Receive<Room.HPRoomRes>(3001).roomPlayers.First(p => p.name == "二八乙").uid;
            other.Send(4002, 0);
            c.Click(View + "readyCon/btn_ready");
            List<Game.BetCard> hand = other.Receive<Game.HPGameRes>(4001).players.First(p => p.uid == otherUid).cards;
            // Whoever leads plays one card; the others pass until a person must answer it.
            Game.HPGameTurnRes turn;
            // Bot turns are skipped. A person's lead is played, the peer leading its smallest card
            // and the client its first tip. The loop stops at the first turn where a person must
            // answer a lead.
            while (true)
            {
                turn = other.Receive<Game.HPGameTurnRes>(4005);
                bool person = turn.uid == otherUid || turn.uid == MyUid;
                if (turn.ctrl == (int)TurnCtrlType.Passive && person) break;
                if (turn.ctrl == (int)TurnCtrlType.Passive || !person) continue;
                if (turn.uid == otherUid)
                {
                    Game.HPGameSend send = new Game.HPGameSend { type = (int)PokerCombo.Singal };
                    send.cards.Add(GameServer.PlayRules.Smallest(hand));
                    other.Send(4003, send);
                }
                else
                {
                    c.Click(View + "ctrlCon/btn_tip");
                    c.Click(View + "ctrlCon/btn_send");
                }
            }
            // The sync names whoever played the card now on the table, and the test later looks
            // for it after the restart.
            string leader = other.Receive<Game.HPGameSyncRes>(4004).card.uid;
            // The client must have reached this same turn before its state is dropped.
            c.Until(() => BaseSingle<GameManager>.GetInstance().turnUid == turn.uid);

            // A restart: the screen and the room state are dropped, then the same id signs in.
            c.ToLoginScreen();
            c.Type("Canvas/UILayer/LoginUI/txt_name", "二八");
            c.Type("Canvas/UILayer/LoginUI/txt_id", "r28");
            c.Click("Canvas/UILayer/LoginUI/btn_login");
            int held = 0;
            // held is taken from the restored hand inside the condition, so the test waits until
            // the last card of that hand has been drawn.
            c.Until(() => c.Find(View + "txt_roomInfo") != null && (held = BaseSingle<GameManager>.GetInstance().GetMySelfGameInfo()?.cards.Count ?? 0) > 0
                && c.Find(View + "myselfCardCon/CardLUI[" + (held - 1) + "]") != null);
            Assert.Equal("房间号：" + no + "     1/5局     ", Text(View + "txt_roomInfo"));
            // No card beyond the hand's count is drawn, so the shown cards match the restored hand
            // exactly.
            Assert.Null(c.Find(View + "myselfCardCon/CardLUI[" + held + "]"));
            Assert.Equal("二八乙", Text(View + "playerInfo2/txt_name"));
            // I sit at 1, so a seat's output area is its own position.
            int seat = BaseSingle<GameManager>.GetInstance().GetRoomPlayerInfo(leader).position;
            // The leader's last play is restored as a small card in its output area.
            c.Until(() => c.Find(View + "player" + seat + "CardCon/CardSUI") != null);
        }
    }
}
