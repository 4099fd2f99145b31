/*
 * Drives one player seat on the game table. It shows the avatar, name, score, owner and ready
 * marks, card count, rank badge, penalty cards, chat bubbles, bomb effects and the turn clock.
 * InitUI finds the child widgets once and wires the seat button. SetRoomData and SetGameData then
 * fill the seat from room and game records, and event handlers for game updates, penalty cards and
 * score changes filter by this seat's uid. ShowUI re-registers those handlers and calls CleanView,
 * so a seat starts empty each time it is shown. The avatar loads asynchronously, and iconStr
 * decides whether a finished load still belongs to the seat.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Game;
using Room;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameViewPlayerInfoUI : BaseUI
{
    /// <summary>
    /// Shared placeholder avatar, shown while a remote icon is loading or when its load fails.
    /// </summary>
    public static Sprite DefaultImg = Resources.Load<Sprite>("Image/default");

    #region 组件

    private Image img_icon;
    private Text txt_name;
    private Text txt_score;
    private Text txt_num;
    private Image img_wram;
    private Image img_team;
    private Text txt_chat;
    private Image img_chat;
    private Image img_chat2;
    private Image img_chat3;
    private Image img_bombEff;
    private Image img_clock;

    public GameObject c31;
    public GameObject c32;
    private Image img_owner;
    private Image img_ready;
    private GameObject img_no1;
    private GameObject img_no2;

    #endregion

    /// <summary>
    /// Kept so that a started load stays referenced until HeadIconCallback runs.
    /// </summary>
    private AssetsLoad imgLoad;
    /// <summary>
    /// Icon key the seat currently shows or is loading. HeadIconCallback compares finished loads
    /// against it, and CleanView empties it so the next SetRoomData always reloads the icon.
    /// </summary>
    private string iconStr = string.Empty;

    #region 状态

    /// <summary>
    /// Null means an empty seat. The seat button uses this to choose between viewing a player and
    /// requesting a seat change.
    /// </summary>
    public Room.RoomPlayerInfo roomData;
    public Game.GamePlayerInfo gameData;

    #endregion


    private GameRunner chatRunner;

    private UGUIAminatiom anim_bomb;
    private EventData bombEDA = new EventData("PLAY_BOMB_EFFECT");
    private GameRunner clockRunner;

    private CardUI jc1;
    private CardUI jc2;

    private GameObject addScore;
    /// <summary>
    /// Seat offset relative to the local player's position. The seat-change request adds it to that
    /// position.
    /// </summary>
    public int pos;

    public GameViewPlayerInfoUI(GameObject _assets,int _pos) : base(_assets)
    {
        pos = _pos;
    }

    #region override

    protected override void InitUI()
    {
        base.InitUI();


        
        var form = transfrom.Find("img_icon");

        // The avatar image sits one level below the img_icon node rather than directly under the
        // root.
        img_icon = form.GetComponentByChild<Image>("Image");

        txt_name = GetComponentByChild<Text>("txt_name");
        txt_score = GetComponentByChild<Text>("txt_score");
        txt_num = GetComponentByChild<Text>("txt_num");
        img_team = GetComponentByChild<Image>("img_team");
        img_chat = GetComponentByChild<Image>("img_chat");
        img_chat2 = GetComponentByChild<Image>("img_chat2");
        img_chat3 = GetComponentByChild<Image>("img_chat3");
        txt_chat = GetComponentByChild<Text>("txt_chat");
        img_wram = GetComponentByChild<Image>("img_wram");
        img_bombEff = GetComponentByChild<Image>("img_bombEff");
        img_clock = GetComponentByChild<Image>("img_clock");

        c31 = transfrom.Find("c31").gameObject;
        c32 = transfrom.Find("c32").gameObject;

        img_owner = GetComponentByChild<Image>("img_owner");
        img_ready = GetComponentByChild<Image>("img_ready");
        img_no1 = GetComponentByChild<Image>("img_no1").gameObject;
        img_no2 = GetComponentByChild<Image>("img_no2").gameObject;


        jc1 = new CardUI(transfrom.Find("jc1").gameObject, CardSize.s);
        jc2 = new CardUI(transfrom.Find("jc2").gameObject, CardSize.s);

        addScore = transfrom.Find("addScore").gameObject;
        addScore.SetActive(false);

        #region 点击事件
        GetComponentByChild<Button>("btn_info").onClick.AddListener(() =>
        {
            // An occupied seat opens a profile. Another player's profile is also requested from
            // the server with message 3009, while the local player's own record is shown directly.
            if (roomData!=null)
            {
                //出看玩家信息
                if (roomData.uid!=BaseSingle<PlayerManager>.GetInstance().GetPlayerInfo().uid)
                {
                    HPRoomGetPlayer send_msg = new HPRoomGetPlayer();
                    send_msg.uid = roomData.uid;
                    BaseSingle<NetworkManager>.GetInstance().SendMessage(3009, send_msg, 0);
                    PlayerInfoUI.ShowPlayerInfo(roomData);
                }
                else
                {
                    PlayerInfoUI.ShowPlayerInfo(BaseSingle<PlayerManager>.GetInstance().GetPlayerInfo());
                }
                
            }
            else
            {
                HPRoomChange send_msg = new HPRoomChange();
                // Converts the relative offset into an absolute seat numbered 1 to 4 with one
                // wrap. For example, own position 3 plus pos 2 gives 5, which becomes seat 1.
                send_msg.pos = BaseSingle<GameManager>.GetInstance().GetMySelfRoomInfo().position + pos;
                if (send_msg.pos > 4)
                {
                    send_msg.pos -= 4;
                }
                BaseSingle<NetworkManager>.GetInstance().SendMessage(3010, send_msg, 0);
            }
        });
        #endregion

        if (img_wram != null)
        {
            img_wram.gameObject.SetActive(false);
        }

        anim_bomb = new UGUIAminatiom(img_bombEff);
        img_bombEff.gameObject.SetActive(false);
        // When the local bomb animation finishes, the effect hides itself and the animation stops,
        // so it is ready for the next bomb.
        anim_bomb.OnComplete.AddListener((data)=>
        {
            img_bombEff.gameObject.SetActive(false);
            anim_bomb.Stop();
        });

        // ChatRunnerHandle, which hides every chat widget, is what ends a bubble. ShowChat
        // restarts this runner for each message.
        chatRunner = new GameRunner(ChatRunnerHandle, 5f, 0f);
        txt_chat.gameObject.SetActive(false);
        img_chat.gameObject.SetActive(false);
        img_chat2.gameObject.SetActive(false);
        img_chat3.gameObject.SetActive(false);

        c31.gameObject.SetActive(false);
        c32.gameObject.SetActive(false);

        jc1.gameObject.SetActive(false);
        jc2.gameObject.SetActive(false);

        // The clock runner exists only when the seat has a clock image. SetCtrl and CleanView
        // check img_clock before using it for that reason.
        if (img_clock != null)
        {
            clockRunner = new GameRunner(ClockRunnerHandle, 0f, 0f);
        }

        AddListener();
    }

    public override void ShowUI()
    {
        base.ShowUI();
        // Handlers were removed in HideUI, so they must be registered again. CleanView then clears
        // data left over from the last use of the seat.
        AddListener();
        CleanView();
    }

    public override void HideUI()
    {
        base.HideUI();
        RemoveListener();
    }

    #endregion

    #region Listener

    protected override void AddListener()
    {
        // Removing first means calls from both InitUI and ShowUI do not leave the handlers
        // registered twice.
        RemoveListener();
        eventMgr.AddListener("GAME_UPDATE", OnGameUpdateHandle);
        eventMgr.AddListener("GAME_REFRESH_JOCKER", OnRefreshHandle);
        eventMgr.AddListener("GAME_REFRESH_SCORE", OnScoreRefreshHandle);
    }

    protected override void RemoveListener()
    {
        eventMgr.RemoveListener("GAME_UPDATE", OnGameUpdateHandle);
        eventMgr.RemoveListener("GAME_REFRESH_JOCKER", OnRefreshHandle);
        eventMgr.RemoveListener("GAME_REFRESH_SCORE", OnScoreRefreshHandle);
    }

    private void OnScoreRefreshHandle(EventData eda)
    {
        var score = eda.GetParameter<HPGameScoreRes>("res");
        // Score results cover several players, so only the entry matching this seat's uid produces
        // a popup.
        foreach (var player in score.players)
        {
            if (roomData != null && player.uid ==roomData.uid)
            {
                // The hidden addScore object acts as a template. Each score change clones it at
                // the template's position under the same parent, and the template itself stays
                // inactive.
                GameObject obj = GameObject.Instantiate(addScore);
                obj.SetActive(true);
                AddScoreUI ui = new AddScoreUI(obj);
                ui.SetParent(addScore.transform.parent);
                ui.transfrom.anchoredPosition = (addScore.transform as RectTransform).anchoredPosition;
                ui.SetScore(player.addScore);
            }
            
        }
       
    }
    private void OnRefreshHandle(EventData e)
    {
        if (gameData==null)
        {
            return;
        }
        List<PunishJokerCard> list = BaseSingle<GameManager>.GetInstance().pJC;
        // Both penalty cards are hidden first, so a seat missing from the list or holding fewer
        // cards shows no stale cards. At most the first two cards of the matching entry are
        // displayed.
        jc1.gameObject.SetActive(false);
        jc2.gameObject.SetActive(false);
        if (list == null || list.Count <= 0) return;
        foreach (var value in list)
        {
            if (value.uid == gameData.uid)
            {
                if (value.cards.Count > 0)
                {
                    jc1.gameObject.SetActive(true);
                    jc1.SetData(value.cards[0]);
                    if (value.cards.Count>1)
                    {
                        jc2.gameObject.SetActive(true);
                        jc2.SetData(value.cards[1]);
                    }
                }
            }
        }

    }
    public void HideJocker()
    {
        jc1.gameObject.SetActive(false);
        jc2.gameObject.SetActive(false);
    }

    //游戏结束
    private void OnGameUpdateHandle(EventData eda)
    {
        var msg = eda.GetParameter<HPGameUpdateRes>("res");
     
        // The update carries one player's uid, so every seat receives it and only the matching
        // seat shows the rank badge.
        if (roomData != null && roomData.uid == msg.uid)
        {
            SetGameWinNo(msg.winLevel);
        }
    }

    #endregion

    #region RUnner

    private void ClockRunnerHandle(float t)
    {
        Vector3 euler = img_clock.transform.localEulerAngles;

        // Negative z turns the clock hand clockwise at 180 degrees per unit of t. For example, t =
        // 0.5 turns it 90 degrees.
        euler.z -= t * 180f;

        img_clock.transform.localEulerAngles = euler;
    }

    #endregion

    public void SetRoomData(RoomPlayerInfo info)
    {
        roomData = info;

        // The icon is reloaded only when the key changes. Repeated refreshes of the same player
        // keep the current image.
        if (iconStr != info.icon)
        {
            Sprite sprite;
            if (AssetsManager.TrytoGetIcon(info.icon, out sprite))
            {
                img_icon.sprite = sprite;
                img_icon.color = Color.white;
            }
            else
            {
                // The image stays transparent while loading. HeadIconCallback makes it visible
                // again once the load completes, whether or not it succeeded.
                GameRunner.AddMainThreadRunner(()=>
                {

                    img_icon.sprite = DefaultImg;
                    imgLoad = new AssetsLoad(info.icon, HeadIconCallback);
                    imgLoad.StartLoad();
                    img_icon.color = Color.clear;
                });

            
            }

            // Set before the load finishes, so a callback for an older key can see it no longer
            // matches.
            iconStr = info.icon;
        }

        txt_name.text = info.name;
        txt_score.text = info.score + string.Empty;

        img_owner.color = Color.white;
        // roomInfo.isOwner holds a uid, so the crown stays visible only for the seat whose uid
        // equals it.
        if (BaseSingle<GameManager>.GetInstance().roomInfo.isOwner != info.uid)
        {
            img_owner.color = Color.clear;
        }

        RefreshRedayIcon();
    }

    public void SetGameData(GamePlayerInfo info)
    {
        gameData = info;
        if (txt_num!=null)
        {
            // The count is made visible only at five cards or fewer. Above that the text is hidden
            // by a clear colour and not cleared.
            if (info.cardNum <= 5)
            {
                txt_num.color = Color.white;
                txt_num.text = info.cardNum + string.Empty;
            }
            else
            {
                txt_num.color = Color.clear;
            }
        }
    }

    public void SubCardCount(int num)
    {
        // Zero or negative amounts change nothing. Otherwise the count is decremented locally
        // rather than waiting for a new GamePlayerInfo.
        if (num > 0)
        {
            gameData.cardNum -= num;

            if (txt_num != null)
            {
                // The alarm sound and blinking start on every decrement that leaves five or fewer
                // cards, not only the first one. Both depend on the seat having txt_num and
                // img_wram.
                if (gameData.cardNum <= 5)
                {
                    if (img_wram != null)
                    {
                        MusicController music = BaseSingle<MusicController>.GetInstance();
                        music.Play(music.LoadAudioClip("Audio/报牌警报"), Vector3.zero, false);
                        GameRunner.CurrMainRunner.StartCoroutine(ShowWarm());
                    }

                    txt_num.color = Color.white;
                    txt_num.text = gameData.cardNum + string.Empty;
                }
                else
                {
                    txt_num.color = Color.clear;
                }
            }
        }
    }
    
    private IEnumerator ShowWarm()
    {
        img_wram.gameObject.SetActive(true);
        Image img = img_wram.transform.GetComponentByChild<Image>("Image");
        img.color = Color.white;
        float t = 0f;
        // The loop toggles six times at half-second steps, about three seconds, and then the
        // warning is hidden. ShowWarm resets the colour to white on each start.
        while (t < 3f)
        {
            yield return new WaitForSeconds(.5f);

            if (img.color == Color.white)
            {
                img.color = Color.clear;
            }
            else
            {
                img.color = Color.white;
            }

            t += 0.5f;
        }

        img_wram.gameObject.SetActive(false);
    }

    public void SetTeamWork(bool boo)
    {
        if (img_team != null)
        {
            if (boo)
            {
                img_team.color = Color.white;
            }
            else
            {
                img_team.color = Color.clear;
            }
        }
    }

    public void SetGameWinNo(int i)
    {
        img_no1.SetActive(false);
        img_no2.SetActive(false);
        // Any value other than 1 or 2 leaves both badges hidden, which is how a badge is cleared.
        if (i==1)
        {
            img_no1.SetActive(true);
        }
        else if (i==2)
        {
            img_no2.SetActive(true);
        }
    }

    public void RefreshRedayIcon()
    {
        // This needs roomData set, so it only works after SetRoomData.
        if (roomData.status == (int)PlayerRoomStatus.READY)
        {
            img_ready.gameObject.SetActive(true);
        }
        else
        {
            img_ready.gameObject.SetActive(false);
        }
    }

    public void SetCtrl(bool boo)
    {
        if (img_clock != null)
        {
            if (boo)
            {
                img_clock.color = Color.white;
                clockRunner.Start();
            }
            else
            {
                img_clock.color = Color.clear;
                clockRunner.Stop();
            }
        }
    }


    private void HeadIconCallback(AssetsLoad obj)
    {
      
        
        // A load for an icon this seat no longer shows is dropped, so its image is neither shown nor
        // cached under the newer key.
        if (obj.url != iconStr)
        {
            obj.CleanUp();
            return;
        }
        img_icon.color = Color.white;
        Sprite sprite;
        // Another seat may have cached the same icon meanwhile, so the cache is checked before
        // decoding.
        if (AssetsManager.TrytoGetIcon(iconStr, out sprite))
        {
            img_icon.sprite = sprite;
        }
        else if (string.IsNullOrEmpty(obj.ErrorMsg))
        {
  

            // Without an error, the texture is resampled to 100×100 by nearest pixel. For a
            // 200×200 source, target column 50 reads source column 100.
            Texture2D tx2d = obj.GetTexture2D();

            Texture2D newtx2d = new Texture2D(100, 100);

            for (int i = 0; i < 100; i++)
            {
                for (int j = 0; j < 100; j++)
                {
                    newtx2d.SetPixel(i, j, tx2d.GetPixel((int)(tx2d.width * (i / 100f)), (int)(tx2d.height * (j / 100f))));
                }
            }
            newtx2d.Apply();
            // A zero pivot puts the sprite origin at its bottom-left corner.
            sprite = Sprite.Create(newtx2d, new Rect(0, 0, newtx2d.width, newtx2d.height), Vector2.zero);
            // The sprite is cached under the key, so later seats with this icon skip loading
            // through AssetsManager.TrytoGetIcon.
            AssetsManager.PutIcon(iconStr, sprite);
            img_icon.sprite = sprite;
            Resources.UnloadUnusedAssets();
        }

        obj.CleanUp();
    }


    public void RenderChat(int type, byte[] msg)
    {
        // Every message first hides all bubble parts, so each type shows only its own widget. An
        // unknown type therefore just clears the old bubble.
        txt_chat.gameObject.SetActive(false);
        img_chat.gameObject.SetActive(false);
        img_chat2.gameObject.SetActive(false);
        img_chat3.gameObject.SetActive(false);

        // Read cursor for ProtocolCommon.getString, which advances it through msg.
        int p = 0;
        switch (type)
        {
            case 1:
                txt_chat.text = ProtocolCommon.getString(msg, ref p);

                // The text is sized to its preferred size, and the bubble background is 10 units
                // wider than the text at a fixed height of 80.
                txt_chat.rectTransform.sizeDelta = new Vector2(txt_chat.preferredWidth, txt_chat.preferredHeight);
                img_chat.rectTransform.sizeDelta = new Vector2(txt_chat.preferredWidth + 10, 80);

                txt_chat.gameObject.SetActive(true);

                break;

            case 2:
                string s = ProtocolCommon.getString(msg, ref p);
                // The full string selects the voice line by the player's sex, and the first two
                // characters are dropped before display.
                MusicManager.PlayChat(roomData.sex, s);
                txt_chat.text = s.Remove(0, 2);
                txt_chat.rectTransform.sizeDelta = new Vector2(txt_chat.preferredWidth, txt_chat.preferredHeight);
                img_chat.rectTransform.sizeDelta = new Vector2(txt_chat.preferredWidth+10, 80);
                txt_chat.gameObject.SetActive(true);
                break;
            case 3:
                // Voice chat plays the raw bytes and shows only a fixed 80×80 bubble with its
                // icon.
                BaseSingle<MicroPhoneManager>.GetInstance().PlayClipData(msg);

                img_chat.rectTransform.sizeDelta = new Vector2(80, 80);
                img_chat2.gameObject.SetActive(true);
                break;

            case 4:
                // The decoded string names the face sprite to show.
                img_chat3.sprite = AssetsManager.GetFaceSprite(ProtocolCommon.getString(msg, ref p));
                img_chat.rectTransform.sizeDelta = new Vector2(100, 100);
                img_chat3.gameObject.SetActive(true);
                break;

            default:
                return;
        }

        ShowChat();
    }

    private void ShowChat()
    {
        // Stopping before starting restarts the hide timer, so a new message gets the full display
        // time instead of ending with the previous one.
        chatRunner.Stop();
        chatRunner.Start();
        img_chat.gameObject.SetActive(true);
    }

    private void ChatRunnerHandle(float t)
    {
        txt_chat.gameObject.SetActive(false);
        img_chat.gameObject.SetActive(false);
        img_chat2.gameObject.SetActive(false);
        img_chat3.gameObject.SetActive(false);
    }

    public void ShowBombEff(int type, List<BetCard> list)
    {
        // Only a Bomb combo with at least one card shows an effect. Every other combo returns with
        // no visual.
        if (list.Count <= 0)
        {
            return;
        }

        PokerCombo pcType = (PokerCombo)type;

        if (pcType != PokerCombo.Bomb)
        {
            return;
        }

        int cardligth = list.Count;

        // Bombs of six or more cards are announced through the shared PLAY_BOMB_EFFECT event with
        // an effect name. The same EventData instance is reused, with its eff parameter
        // overwritten on each send.
        if (cardligth >= 8)
        {
            bombEDA.SetParameter("eff", "bomb8");
            bombEDA.Send();
            return;
        }

        if (cardligth == 7)
        {
            bombEDA.SetParameter("eff", "bomb7");
            bombEDA.Send();
            return;
        }

        if (cardligth == 6)
        {
            bombEDA.SetParameter("eff", "bomb6");
            bombEDA.Send();
            return;
        }

        // Bombs of five cards or fewer play the bomb4 animation locally on this seat.
        if (cardligth == 5)
        {
            img_bombEff.gameObject.SetActive(true);
            anim_bomb.SetAnimAtionData(AssetsManager.animDic["bomb4"]);
            anim_bomb.Play(10, false, false, 0f);
        }
        else
        {
            img_bombEff.gameObject.SetActive(true);
            anim_bomb.SetAnimAtionData(AssetsManager.animDic["bomb4"]);
            anim_bomb.Play(10, false, false, 0f);
        }
    }

    public void CleanView()
    {
        // Clearing both records makes the button send a seat-change request and makes the
        // uid-filtered handlers ignore this seat.
        roomData = null;
        gameData = null;
        img_ready .gameObject.SetActive(false);
        img_owner .color = img_icon.color = Color.clear;
        txt_name .text = txt_score.text = string.Empty;
        img_no1.SetActive(false);
        img_no2.SetActive(false);

        if (txt_num != null)
        {
            txt_num.text = string.Empty;
        }

        if (img_team != null)
        {
            img_team.color = Color.clear;
        }

        if (img_clock != null)
        {
            clockRunner.Stop();
            img_clock.color = Color.clear;
        }

        jc1.gameObject.SetActive(false);
        jc2.gameObject.SetActive(false);
        // Emptying the key forces the next SetRoomData to reload the icon. Any load still running
        // is dropped when it finishes, because its key no longer matches.
        iconStr = string.Empty;
    }
}
