/*
 * Drives the running program's chat screen and a second connection (Peer) in the same room to
 * check the four kinds of chat: text, phrase, emoji and voice. Each in-room test goes through
 * InRoomWithPeer, acts on screen, then checks both what the program shows over seat 1 and the 6001
 * message the Peer receives. It also sends a 6002 from the Peer and waits for it to show over seat
 * 2. Message bodies travel as ProtocolCommon strings, which Str and Bytes read and write. The type
 * numbers checked are 1 text, 2 phrase, 3 voice and 4 emoji.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Chat in the room (text, phrase, emoji, voice) between the program and a Peer in its room.</summary>
[Collection("client")]
public class ChatTests
{
    const string View = "Canvas/UILayer/GameViewUI/";
    const string Panel = "Canvas/PopLayer/ChatUI/";
    const string Items = Panel + "Scroll View/scrCon/";
    /// <summary>
    /// The collection shares this Client across tests, so the constructor sends it back to the
    /// login screen before each one.
    /// </summary>
    readonly Client c;

    public ChatTests(Client client) { c = client; c.ToLoginScreen(); }

    /// <summary>Logs the program in, creates a room, seats a Peer in it (seat 2 on the program's screen),
    /// runs the body and leaves the room by its button, so the next test starts from the lobby state.</summary>
    void InRoomWithPeer(string id, Action<Peer> body)
    {
        // The names and logins are built from the test's id, so each test uses accounts of its
        // own.
        c.Login("甲" + id, id);
        c.CreateRoom();
        using (Peer peer = new Peer(c.Server.TcpPort))
        {
            try
            {
                peer.Login("乙" + id, "p" + id);
                // The room number comes from the program's GameManager, so the Peer joins the room
                // the program has just created.
                peer.Send(3003, new Room.HPRoomJoin { roomNo = BaseSingle<GameManager>.GetInstance().roomInfo.roomNo });
                c.Until(() => Text(View + "playerInfo2/txt_name") == "乙" + id);
                body(peer);
            }
            finally
            {
                // Runs even when the body fails, so the panel is closed and the room left before
                // the using block disposes the Peer.
                BaseSingle<UIManager>.GetInstance().HideUI(ChatUI.UIName);
                c.Click(View + "readyCon/btn_out");
                c.Until(() => c.Find("Canvas/UILayer/MainMenuUI/rightUI/btn_create") != null);
            }
        }
    }

    /// <summary>
    /// Returns null while the path is missing, so Until can poll for text that has not appeared
    /// yet.
    /// </summary>
    string Text(string path) { GameObject go = c.Find(path); return go == null ? null : go.GetComponent<Text>().text; }

    static string Str(byte[] msg) { int p = 0; return ProtocolCommon.getString(msg, ref p); }

    /// <summary>
    /// putString appends to the array it is given by ref, so starting from an empty array leaves
    /// just the encoded string.
    /// </summary>
    static byte[] Bytes(string s) { byte[] b = new byte[] { }; ProtocolCommon.putString(ref b, s); return b; }

    [Fact]
    public void TextGoesToBothSeatsAndEmptyTextSendsNothing()
    {
        InRoomWithPeer("c1", peer =>
        {
            c.Click(View + "btn_dialog");
            // Sending with the box empty keeps the panel open; the Peer's first 6001 below
            // carrying the later text shows that nothing went out.
            c.Click(Panel + "btn_send");
            Assert.NotNull(c.Find(Panel + "btn_send"));
            c.Type(Panel + "txt_content", "大家好");
            c.Click(Panel + "btn_send");
            c.Until(() => Text(View + "playerInfo1/txt_chat") == "大家好");
            // A successful send closes the panel.
            Assert.Null(c.Find(Panel + "btn_send"));
            Chat.HPChatRes got = peer.Receive<Chat.HPChatRes>(6001);
            Assert.Equal(1, got.type);
            Assert.Equal("大家好", Str(got.msg));
            Assert.Equal(BaseSingle<LoginManager>.GetInstance().userId, got.uid);

            peer.Send(6002, new Chat.HPChatSend { type = 1, msg = Bytes("来了") });
            c.Until(() => Text(View + "playerInfo2/txt_chat") == "来了");
        });
    }

    [Fact]
    public void PhraseShowsWithoutPrefixAndPlaysItsVoice()
    {
        InRoomWithPeer("c2", peer =>
        {
            c.Click(View + "btn_dialog");
            // The phrase list has exactly four items: the first is checked here and a fifth must
            // not exist.
            Assert.Equal("快点吧，我等到花儿也谢了", Text(Items + "audioCon/ChatItemUI[0]/txt"));
            Assert.Null(c.Find(Items + "audioCon/ChatItemUI[4]"));
            string heard = Client.Printed(() =>
            {
                c.Click(Items + "audioCon/ChatItemUI[0]");
                c.Until(() => Text(View + "playerInfo1/txt_chat") == "快点吧，我等到花儿也谢了");
            });
            // The printed sound name keeps a "01" prefix that the bubble over the seat drops, and
            // the 6001 message body keeps it too.
            Assert.Contains("[audio] play 01快点吧，我等到花儿也谢了", heard);
            Chat.HPChatRes got = peer.Receive<Chat.HPChatRes>(6001);
            Assert.Equal(2, got.type);
            Assert.Equal("01快点吧，我等到花儿也谢了", Str(got.msg));
        });
    }

    [Fact]
    public void EmojiShowsTheFaceOverTheSendersSeat()
    {
        InRoomWithPeer("c3", peer =>
        {
            c.Click(View + "btn_dialog");
            c.Click(Panel + "CTG/tog_face");
            c.Click(Items + "faceCon/item[3]");
            c.Until(() => c.Find(View + "playerInfo1/img_chat3") != null);
            Assert.Equal("face3", c.Find(View + "playerInfo1/img_chat3").GetComponent<Image>().sprite.name);
            Chat.HPChatRes got = peer.Receive<Chat.HPChatRes>(6001);
            Assert.Equal(4, got.type);
            Assert.Equal("face3", Str(got.msg));

            peer.Send(6002, new Chat.HPChatSend { type = 4, msg = Bytes("face5") });
            c.Until(() => c.Find(View + "playerInfo2/img_chat3") != null);
            Assert.Equal("face5", c.Find(View + "playerInfo2/img_chat3").GetComponent<Image>().sprite.name);
        });
    }

    [Fact]
    public void HeldMicSendsTheHeldTimeAndAReceivedClipPlays()
    {
        InRoomWithPeer("c4", peer =>
        {
            GameObject mic = c.Find(View + "btn_mai");
            Engine.Down(mic);
            float from = Time.realtimeSinceStartup;
            // The mic is held for about one second of real time, which is measured as the Peer
            // receives it.
            c.Until(() => Time.realtimeSinceStartup - from >= 1f);
            Engine.Up(mic);
            Chat.HPChatRes got = peer.Receive<Chat.HPChatRes>(6001);
            Assert.Equal(3, got.type);
            // 16-bit samples at 8000 Hz: about one second held, not the ten-second maximum.
            Assert.InRange(got.msg.Length, 16000, 24000);

            string heard = Client.Printed(() =>
            {
                // 8000 bytes are 4000 16-bit samples, and at 8000 Hz that is half a second,
                // matching the printed "(0.5s)".
                peer.Send(6002, new Chat.HPChatSend { type = 3, msg = new byte[8000] });
                c.Until(() => c.Find(View + "playerInfo2/img_chat2") != null);
            });
            Assert.Contains("[audio] play voice (0.5s)", heard);
        });
    }

    [Fact]
    public void SendOutsideARoomIsRefused()
    {
        c.Login("丙", "c5");
        // Shows the chat panel directly, with no room joined, so the send reaches the server from
        // the lobby.
        BaseSingle<UIManager>.GetInstance().ShowUI(ChatUI.UIName, BaseSingle<UIManager>.GetInstance().PopLayer);
        c.Type(Panel + "txt_content", "有人吗");
        c.Click(Panel + "btn_send");
        c.UntilShown(ErrorConst.GetErrorMsg(3001));
        // Closes the error dialog, so the next test finds no pop-up open.
        c.Click("Canvas/PopLayer/DialogUI/panel/btn_confirm2");
    }
}
