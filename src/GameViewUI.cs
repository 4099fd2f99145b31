/*
 * Runs the in-game table screen for a four-seat card game: it binds child widgets, keeps four
 * per-seat widget lists, and redraws them when game events arrive or buttons are clicked. ShowUI
 * registers every handler and starts the clock runner, and HideUI undoes both. Round state lives
 * in the GameManager and LoginManager singletons (turnUid, preTurnInfo, baoId, isShowHC3, the card
 * lists), which the handlers read and in places update. A round moves from rendering the players,
 * through dealing in AddMyselfCard, an optional bao phase, StartGame, then turn changes and card
 * syncs, to GameOver, which opens the result screen. A play is checked locally against preTurnInfo
 * before NetworkManager sends it.
 */
using UnityEngine;
using System.Collections;
using Game;
using Room;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using System.Runtime.InteropServices;
using System.Linq;


public class GameViewUI : BaseUI
{
    public const string UIName = "GameViewUI";

    /// <summary>
    /// "__Internal" binds the method to a native function linked into the player build, which is
    /// how Unity reaches iOS plugin code.
    /// </summary>
    [DllImport("__Internal")]
    public static extern float getiOSBatteryLevel();   




    //　座位信息
    List<GameViewPlayerInfoUI> playerInfoList;

    //　输出牌信息
    MyselfCardConUI myselfCardConUI;
    /// <summary>
    /// Index i here, in playerInfoList, effConList and scoreList all mean the same seat, and index
    /// 0 is the local player. Handlers find a seat with playerInfoList.IndexOf and then use that
    /// index in the other lists, so the four lists must stay the same length and order.
    /// </summary>
    List<OutputCardConUI> OutputCardConList;

    // 牌型特效
    List<PokerComboEffrctUI> effConList;

    // 得分

    List<PlayerScoreUI> scoreList;


    Button btn_setting;//　设置按钮
    Text txt_date;//  时间
    Image img_power;// 电量
    Image img_wifi;

    // 聊天
    Button btn_dialog;
    // 语音
    Button btn_mai;
    Image img_maiTip;
    // 理牌
    Button btn_sort;
    // 邀请微信SRO
    GameObject readyCon;
    Button btn_out;
    Button btn_invite;
    Button btn_ready;

    // 游戏中控制
    GameObject ctrlCon;// 包含发给按钮，不出按钮的容器
    Button btn_send;
    Button btn_noSend;
    Button btn_tip;

    // 报牌控制
    GameObject baoCon;// 包含报牌按钮， 下批牌按钮
    Button btn_bao;
    Button btn_noBao;

    Text txt_roomInfo; // 房间信息
    Image img_sendError1;
    Image img_sendError2;

    // 炸弹特效
    Image img_bombEff;
    /// <summary>
    /// Played from OnPlayBombEffectHandle; the OnComplete listener added in InitUI hides the image
    /// and stops the animation again.
    /// </summary>
    UGUIAminatiom anim_bomb;

    Image img_waitBao;
    /// <summary>
    /// Component added in InitUI that hosts the deal and start coroutines.
    /// OnRenserPlayerGameInfoHandle cancels a running deal with ms.StopAllCoroutines without
    /// touching coroutines started on GameRunner.CurrMainRunner.
    /// </summary>
    MonoScript ms;


    public GameViewUI(GameObject _assets)
        : base(_assets)
    {
    }

    /// <summary>
    /// Looks up every widget by child name once. The four seat, card, effect and score entries are
    /// added in the same seat order, which sets up the shared index rule of the per-seat lists.
    /// </summary>
    protected override void InitUI()
    {
        base.InitUI();


        btn_setting = GetComponentByChild<Button>("btn_setting");
        txt_date = GetComponentByChild<Text>("txt_date");
        
        img_wifi = GetComponentByChild<Image>("img_wifi");
        img_power = GetComponentByChild<Image>("img_power");
        btn_dialog = GetComponentByChild<Button>("btn_dialog");

        btn_mai = GetComponentByChild<Button>("btn_mai");
        img_maiTip = GetComponentByChild<Image>("img_maiTip");
        btn_sort = GetComponentByChild<Button>("btn_sort");
        txt_roomInfo = GetComponentByChild<Text>("txt_roomInfo");
        // The ready, control and bao containers are looked up as GameObjects so they can be
        // switched on and off as a group, while their buttons are read from inside them.
        readyCon = transfrom.Find("readyCon").gameObject;
        btn_out = readyCon.transform.GetComponentByChild<Button>("btn_out");
        btn_invite = readyCon.transform.GetComponentByChild<Button>("btn_invite");
        btn_ready = readyCon.transform.GetComponentByChild<Button>("btn_ready");

        ctrlCon = transfrom.Find("ctrlCon").gameObject;
        btn_send = ctrlCon.transform.GetComponentByChild<Button>("btn_send");
        btn_noSend = ctrlCon.transform.GetComponentByChild<Button>("btn_noSend");
        btn_tip = ctrlCon.transform.GetComponentByChild<Button>("btn_tip");

        
        baoCon = transfrom.Find("baoCon").gameObject;
        btn_bao = baoCon.transform.GetComponentByChild<Button>("btn_bao");
        btn_noBao = baoCon.transform.GetComponentByChild<Button>("btn_noBao");

        img_sendError1 = GetComponentByChild<Image>("img_sendError1");
        img_sendError2 = GetComponentByChild<Image>("img_sendError2");

        //　座位信息
        playerInfoList = new List<GameViewPlayerInfoUI>();

        // The seat index passed to each constructor matches its position in playerInfoList;
        // OnRenderPlayerHandle puts the local player at index 0.
        var playerInfo = transfrom.Find("playerInfo1").gameObject;
        playerInfoList.Add(new GameViewPlayerInfoUI(playerInfo, 0));

        playerInfo = transfrom.Find("playerInfo2").gameObject;
        playerInfoList.Add(new GameViewPlayerInfoUI(playerInfo, 1));

        playerInfo = transfrom.Find("playerInfo3").gameObject;
        playerInfoList.Add(new GameViewPlayerInfoUI(playerInfo, 2));

        playerInfo = transfrom.Find("playerInfo4").gameObject;
        playerInfoList.Add(new GameViewPlayerInfoUI(playerInfo, 3));

        //　输出牌信息
        OutputCardConList = new List<OutputCardConUI>();
        // The local hand has its own container. The cards the local player plays go to
        // OutputCardConList[0], the same as any other seat.
        var cardCon = transfrom.Find("myselfCardCon").gameObject;
        myselfCardConUI = new MyselfCardConUI(cardCon);

        cardCon = transfrom.Find("player1CardCon").gameObject;
        OutputCardConList.Add(new OutputCardConUI(cardCon, 0));

        cardCon = transfrom.Find("player2CardCon").gameObject;
        OutputCardConList.Add(new OutputCardConUI(cardCon, 1));

        cardCon = transfrom.Find("player3CardCon").gameObject;
        OutputCardConList.Add(new OutputCardConUI(cardCon, 2));

        cardCon = transfrom.Find("player4CardCon").gameObject;
        OutputCardConList.Add(new OutputCardConUI(cardCon, 3));

        // 牌型特效
        effConList = new List<PokerComboEffrctUI>();
        var effCon = transfrom.Find("effCon1").gameObject;
        effConList.Add(new PokerComboEffrctUI(effCon));
        effCon = transfrom.Find("effCon2").gameObject;
        effConList.Add(new PokerComboEffrctUI(effCon));
        effCon = transfrom.Find("effCon3").gameObject;
        effConList.Add(new PokerComboEffrctUI(effCon));
        effCon = transfrom.Find("effCon4").gameObject;
        effConList.Add(new PokerComboEffrctUI(effCon));

        // 得分
        scoreList = new List<PlayerScoreUI>();
        // The score entries sit under one scoreCon parent, in seat order con1 to con4.
        var scoreCon = transfrom.Find("scoreCon");
        
        scoreList.Add(new PlayerScoreUI(scoreCon.Find("con1").gameObject));
        scoreList.Add(new PlayerScoreUI(scoreCon.Find("con2").gameObject));
        scoreList.Add(new PlayerScoreUI(scoreCon.Find("con3").gameObject));
        scoreList.Add(new PlayerScoreUI(scoreCon.Find("con4").gameObject));

        // 炸弹特效
        img_bombEff = GetComponentByChild<Image>("img_bombEff");
        anim_bomb = new UGUIAminatiom(img_bombEff);
        img_bombEff.gameObject.SetActive(false);
        // When the bomb animation ends it hides the effect image and stops, so each
        // OnPlayBombEffectHandle call starts from a hidden image.
        anim_bomb.OnComplete.AddListener((EventData eda) =>
        {
            img_bombEff.gameObject.SetActive(false);
            anim_bomb.Stop();
        });

        img_waitBao = GetComponentByChild<Image>("img_waitBao");

        ms = this.gameObject.AddComponent<MonoScript>();

        // The runner is only created here. ShowUI starts it and HideUI stops it, and each tick
        // calls OnDateRunnerHandle.
        dateRunner = new GameRunner(OnDateRunnerHandle, 0, 1);

    }
    GameRunner dateRunner;
    /// <summary>
    /// Refreshes the clock, network icon and battery bar on each runner tick. Hour and minute are
    /// padded to two digits, and the separator alternates with the second: at 9:05:14 the text is
    /// "09:05", and at 9:05:15 it is "09 05", so the colon blinks.
    /// </summary>
    void OnDateRunnerHandle(float deltaTime)
    {
        DateTime dateTime = DateTime.Now;
        string hourStr;
        string mimuteStr;
        if(dateTime.Hour < 10)
        {
            hourStr = "0" + dateTime.Hour;
        }
        else
        {
            hourStr = dateTime.Hour + string.Empty;
        }
        
        if (dateTime.Minute < 10)
        {
            mimuteStr = "0" +dateTime.Minute;
        }
        else
        {
            mimuteStr = dateTime.Minute + string.Empty;
        }

        if(dateTime.Second % 2 == 0)
        {
            txt_date.text = hourStr + ":" + mimuteStr;
        }  
        else
        {
            txt_date.text = hourStr + " " + mimuteStr;
        }

        // 检测wifi信号强度
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            // Only reachability is tested: the icon turns red when there is no connection at all,
            // and stays white for any other connection.
            img_wifi.color = Color.red;
        }
        else
        {
            img_wifi.color = Color.white;
        }

        var scale = img_power.transform.localScale;

        // The SDK's battery value is used directly as the x scale of the power image, so the bar's
        // width follows the reported level.
        scale.x = WXSDKManager.GetInstance()._CallSdkApiReturn<float>("SdkAskBattery");
        img_power.transform.localScale = scale;
    }
    /// <summary>
    /// Order matters here: the play controls are hidden before the handlers are registered, and
    /// leftover seats, cards and effects from an earlier show are cleared. The two error tips start
    /// transparent, not inactive, because ShowTip only changes their colour.
    /// </summary>
    public override void ShowUI()
    {
        base.ShowUI();
        SetCtrlConState(0);
        AddListener();
        dateRunner.Start();
        CleanPlayerInfo();
        myselfCardConUI.ShowUI();
        img_sendError1.color = img_sendError2.color = Color.clear;
        img_maiTip.gameObject.SetActive(false);
    }
    /// <summary>
    /// Clears the table and unregisters handlers so that events arriving while the screen is hidden
    /// do not redraw it.
    /// </summary>
    public override void HideUI()
    {
        base.HideUI();
        CleanPlayerInfo();
        RemoveListener();
        dateRunner.Stop();
        myselfCardConUI.HideUI();
    }
    /// <summary>
    /// Calls RemoveListener first so earlier registrations are cleared before the handlers are
    /// added again. btn_sort is not registered here; it is added only after the dealing coroutine
    /// finishes.
    /// </summary>
    protected override void AddListener()
    {
        RemoveListener();

        eventMgr.AddListener(EventConst.ROOM_RENDER_ROOM_DATA, OnRenderRoomDaraHandle);
        eventMgr.AddListener(EventConst.ROOM_RENDER_PLAYER, OnRenderPlayerHandle);
        eventMgr.AddListener(EventConst.ROOM_ADD_PLAYER_DATA, OnAddPlayerHAndle);
        eventMgr.AddListener(EventConst.ROOM_REMOVE_PLAYER_DATA, OnRemovePlayerHAndle);
        eventMgr.AddListener(EventConst.GAME_RENDER_PLAYER_GAME_INFO, OnRenserPlayerGameInfoHandle);
        eventMgr.AddListener(EventConst.GAME_TURN_CHANGE, OnTurnChangeHandle);
        eventMgr.AddListener(EventConst.GAME_SYNC_CARD, OnSyncCardHandle);
        eventMgr.AddListener(EventConst.GAME_SENF_CARD_ERROR, OnSendCardResHandle);
        eventMgr.AddListener(EventConst.GAME_ADD_LAST_PLAYER_CARD, OnAddLastCardHandle);
        eventMgr.AddListener(EventConst.GAME_OVER, OnGameOverHandle);
        eventMgr.AddListener(EventConst.CHAT_GET_MESSAGE, OnChatMsgHandle);
        eventMgr.AddListener(EventConst.REFRESH_READY_STATE, OnRefreshReadyHandle);
        eventMgr.AddListener(EventConst.GAME_CLEAN_PREGAME_INFO, OnCleanPreGameInfoHandle);
        eventMgr.AddListener(EventConst.PLAY_BOMB_EFFECT, OnPlayBombEffectHandle);
        eventMgr.AddListener(EventConst.ROOM_UPDATE_PLAYER_POS, OnUpdatePlayerPosHandle);
        eventMgr.AddListener(EventConst.GAME_BAO_TURN_REFRESH, OnBaoTurnRefreshHandle);



        eventMgr.AddListener(EventConst.GAME_START, OnGameStartHandle);
        eventMgr.AddListener(EventConst.GAME_BAO_RESULT, OnBaoResultHandle);
        




        btn_setting.onClick.AddListener(OnBtnSettingHandle);
        btn_out.onClick.AddListener(OnBtnOutClcik);
        btn_invite.onClick.AddListener(OnBtnInviteClcik);
        
        btn_send.onClick.AddListener(OnBtnSendCilck);
        btn_noSend.onClick.AddListener(OnBtnNoSendCilck);
        btn_tip.onClick.AddListener(OnBtnTipClick);
        btn_dialog.onClick.AddListener(OnBtnDialogClick);
        btn_ready.onClick.AddListener(OnBtnReadyClick);
        // The microphone handlers are assigned, not added, so press and release each drive exactly
        // one handler on this button.
        UIEventListener.Get(btn_mai.gameObject).onDownHandler = OnMaiDownHandle;
        UIEventListener.Get(btn_mai.gameObject).onUpHandler = OnMaiUpHandle;

    }

    /// <summary>
    /// Undoes the registrations made in AddListener, plus the sort button handler added after
    /// dealing.
    /// </summary>
    protected override void RemoveListener()
    {
        btn_setting.onClick.RemoveListener(OnBtnSettingHandle);
        btn_out.onClick.RemoveListener(OnBtnOutClcik);
        btn_invite.onClick.RemoveListener(OnBtnInviteClcik);
        eventMgr.RemoveListener(EventConst.ROOM_RENDER_ROOM_DATA, OnRenderRoomDaraHandle);
        eventMgr.RemoveListener(EventConst.ROOM_RENDER_PLAYER, OnRenderPlayerHandle);
        eventMgr.RemoveListener(EventConst.ROOM_ADD_PLAYER_DATA, OnAddPlayerHAndle);
        eventMgr.RemoveListener(EventConst.ROOM_REMOVE_PLAYER_DATA, OnRemovePlayerHAndle);
        eventMgr.RemoveListener(EventConst.GAME_RENDER_PLAYER_GAME_INFO, OnRenserPlayerGameInfoHandle);
        eventMgr.RemoveListener(EventConst.GAME_TURN_CHANGE, OnTurnChangeHandle);
        eventMgr.RemoveListener(EventConst.GAME_SYNC_CARD, OnSyncCardHandle);

        eventMgr.RemoveListener(EventConst.GAME_SENF_CARD_ERROR, OnSendCardResHandle);
        eventMgr.RemoveListener(EventConst.GAME_ADD_LAST_PLAYER_CARD, OnAddLastCardHandle);
        eventMgr.RemoveListener(EventConst.GAME_OVER, OnGameOverHandle);
        eventMgr.RemoveListener(EventConst.CHAT_GET_MESSAGE, OnChatMsgHandle);
        eventMgr.RemoveListener(EventConst.REFRESH_READY_STATE, OnRefreshReadyHandle);

        eventMgr.RemoveListener(EventConst.GAME_CLEAN_PREGAME_INFO, OnCleanPreGameInfoHandle);

        eventMgr.RemoveListener(EventConst.PLAY_BOMB_EFFECT, OnPlayBombEffectHandle);
        eventMgr.RemoveListener(EventConst.ROOM_UPDATE_PLAYER_POS, OnUpdatePlayerPosHandle);
        eventMgr.RemoveListener(EventConst.GAME_BAO_TURN_REFRESH,OnBaoTurnRefreshHandle);
        eventMgr.RemoveListener(EventConst.GAME_START, OnGameStartHandle);

        eventMgr.RemoveListener(EventConst.GAME_BAO_RESULT, OnBaoResultHandle);

        btn_send.onClick.RemoveListener(OnBtnSendCilck);
        btn_noSend.onClick.RemoveListener(OnBtnNoSendCilck);
        btn_tip.onClick.RemoveListener(OnBtnTipClick);
        btn_dialog.onClick.RemoveListener(OnBtnDialogClick);
        btn_sort.onClick.RemoveListener(OnBtnSortClick);

        btn_ready.onClick.RemoveListener(OnBtnReadyClick);
        
    }

    // 有玩家报牌了
    void OnBaoResultHandle(EventData e)
    { 
        // "uid" names the player who chose, and "boo" says whether they chose bao (true) or
        // declined (false). The choice picks which voice clip plays and what the seat effect
        // shows.
        string uid = e.GetParameter<string>("uid");
        bool isBao = e.GetParameter<bool>("boo");

        var player = BaseSingle<GameManager>.GetInstance().GetRoomPlayerInfo(uid);
        if (player != null)
        {
            if (isBao)
            {
                MusicManager.PlayAudiu(player.sex, "baopai");
            }
            else
            {
                MusicManager.PlayAudiu(player.sex, "bubao");
            }
        }

        // Assumes every seat has roomData; an empty seat would throw here, so this event is
        // expected only once all seats are filled.
        foreach (var pi in playerInfoList)
        {
            if (pi.roomData.uid == uid)
            {
                effConList[playerInfoList.IndexOf(pi)].ShowBao(isBao);
            }
        }
    }


    // 报牌控制容器改变
    void OnBaoTurnRefreshHandle(EventData e)
    {
        RenderBaoCtrlCon();
    }

    // 切换炸弹特效
    void OnPlayBombEffectHandle(EventData e)
    {
        // "eff" is the key of the animation frames in AssetsManager.animDic. The image is shown
        // before Play, and the OnComplete listener hides it again.
        string name = e.GetParameter<string>("eff");
        img_bombEff.gameObject.SetActive(true);

        anim_bomb.SetAnimAtionData(AssetsManager.animDic[name]);
        anim_bomb.Play(10, false);

    }


    // 准备
    void OnBtnReadyClick()
    {
        // Sends the ready request with a 0 payload. The button text changes only when
        // REFRESH_READY_STATE comes back, not on click.
        BaseSingle<NetworkManager>.GetInstance().SendMessage((int)NetAction.READY_RESQ, 0);
    }
    // 切换理牌模式
    void OnBtnSortClick()
    {
        MusicManager.PlayAudio("按钮");
        // Switches between the two sort modes stored on GameManager, then re-sorts the visible
        // hand to match.
        if( BaseSingle<GameManager>.GetInstance().cardSortType == (int)CardSortType.BombFirst)
        {
            BaseSingle<GameManager>.GetInstance().cardSortType = (int)CardSortType.TypeFirst;
        }
        else
        {
            BaseSingle<GameManager>.GetInstance().cardSortType = (int)CardSortType.BombFirst;
        }
        myselfCardConUI.SortCard();
    }

    // 点击了准备 刷新准备状态
    void OnRefreshReadyHandle(EventData e)
    {
        foreach (var item in playerInfoList)
        {
            if (item.roomData != null)
            {
                item.RefreshRedayIcon();
            }
        }


        // The button shows the ready label and accepts clicks only while the local player's room
        // status is DEFAULT. Any other status shows the already-ready label and locks the button.
        // OnRenderRoomDaraHandle uses the same rule.
        if (BaseSingle<GameManager>.GetInstance().GetMySelfRoomInfo().status == (int)PlayerRoomStatus.DEFAULT)
        {
            btn_ready.GetComponentInChildren<Text>().text = "准备";
            btn_ready.interactable = true;

        }
        else
        {
            btn_ready.GetComponentInChildren<Text>().text = "已准备";
            btn_ready.interactable = false;
        }
    }
    void OnGameOverHandle(EventData e)
    {
        HPGameOverRes res = e.GetParameter<HPGameOverRes>("res");

        // Runs on the main runner, not on ms, so cancelling a deal through ms.StopAllCoroutines
        // does not cancel the game-over sequence.
        GameRunner.CurrMainRunner.StartCoroutine(GameOver(res));
    }
    /// <summary>
    /// Hides every play control, clears effects and the local hand, and may briefly reveal every
    /// player's cards before opening GameOverUI and passing res to it. It then clears pJC and sends
    /// GAME_CLEAN_PREGAME_INFO, which empties the output containers again.
    /// </summary>
    IEnumerator GameOver(HPGameOverRes res)
    {

        SetCtrlConState(0);
        baoCon.SetActive(false);
        img_waitBao.gameObject.SetActive(false);


        // 清理牌桌上的牌型
        foreach (var item in effConList)
        {
            item.CleanView();
        }

        foreach (var item in playerInfoList)
        {
            item.SetCtrl(false);
            item.HideJocker();
        }
        // 把自己手牌都展示出去
        myselfCardConUI.CleanCard();

        // Remaining hands are revealed only for these three end types and only when res.cards has
        // entries. The 5 second pause lets the revealed cards be read before the result screen
        // covers them; other end types go straight to the result screen.
        if(res.type == (int)GameOverType.Roundtimeover || res.type == (int)GameOverType.Dismissroom || res.type == (int)GameOverType.OverAllEvent)
        {
            if(res.cards != null && res.cards.Count > 0)
            {
                foreach (var i in res.cards)
                {
                    foreach (var p in playerInfoList)
                    {
                        if (p.roomData.uid == i.uid)
                        {
                            OutputCardConList[playerInfoList.IndexOf(p)].CleanCard();
                            OutputCardConList[playerInfoList.IndexOf(p)].AddCard(i.cards);

                        }
                    }

                }
                yield return new WaitForSeconds(5);
            }
        }

        UIManager.GetInstance().ShowUI(GameOverUI.UIName, UIManager.GetInstance().PopLayer);
        EventData eda = new EventData(EventConst.RENDER_OVER_DATA);
        eda.SetParameter("res",res);
        eda.Send();

        BaseSingle<GameManager>.GetInstance().pJC = null;


        eventMgr.Send(EventConst.GAME_CLEAN_PREGAME_INFO);
    }

    // 点击了聊天
    void OnBtnDialogClick()
    {
        MusicManager.PlayAudio("按钮");

        // Acts as a toggle: shows the chat window when it was never created or is hidden, and
        // hides it otherwise.
        var chatUI = UIManager.GetInstance().GetUIByName(ChatUI.UIName);
        if (chatUI == null || !chatUI.isShow)
        {
            UIManager.GetInstance().ShowUI(ChatUI.UIName, UIManager.GetInstance().PopLayer);
        }
        else
        {
            UIManager.GetInstance().HideUI(ChatUI.UIName);
        }
    }

    // 别玩家把牌收走， 刷新状态
    void OnAddLastCardHandle(EventData e)
    {
        List<PlayerBetCard> list = e.GetParameter<List<PlayerBetCard>>("list");
        // Walks the list from its end. Because preTurnInfo is set only while it is null, the entry
        // that ends up as preTurnInfo is the last non-pass (non-Will) play in the list, unless one
        // was already recorded.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            var item = list[i];
            foreach (var infoUI in playerInfoList)
            {
                if (infoUI.roomData.uid == item.uid)
                {
                    OutputCardConList[playerInfoList.IndexOf(infoUI)].CleanCard();
                    OutputCardConList[playerInfoList.IndexOf(infoUI)].AddCard(item.cards);

                }
            }

            if (BaseSingle<GameManager>.GetInstance().preTurnInfo == null && item.type != (int)PokerCombo.Will)
            {
                BaseSingle<GameManager>.GetInstance().preTurnInfo = item;
            }
        }


    }

    // 发送牌后响应异常
    void OnSendCardResHandle(EventData e)
    {
        // Flashes the error tip and brings back the play controls so the player can try again.
        // With no earlier play to beat, only the send and tip buttons return, using layout 2.
        GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_sendError1));

        if (BaseSingle<GameManager>.GetInstance().preTurnInfo == null)
        {
            btn_noSend.gameObject.SetActive(false);
            SetCtrlConState(2);
        }
        else
        {
            SetCtrlConState(1);
        }


    }
    /// <summary>
    /// Makes the image visible for 2 seconds by switching its colour between white and clear.
    /// Overlapping calls are not merged; each clears the image when its own wait ends.
    /// </summary>
    IEnumerator ShowTip(Image img)
    {
        img.color = Color.white;
        yield return new WaitForSeconds(2);

        img.color = Color.clear;
    }


    // 其它玩家出牌信息
    void OnSyncCardHandle(EventData e)
    {

        PlayerBetCard info = e.GetParameter<PlayerBetCard>("info");
        string uid = info.uid;
        // A pass (Will) never replaces preTurnInfo, so the next player still has to beat the last
        // real play.
        if (info.type != (int)PokerCombo.Will)
        {
            BaseSingle<GameManager>.GetInstance().preTurnInfo = info;
        }
        
        foreach (var playerInfo in playerInfoList)
        {
            if (playerInfo.roomData.uid == uid)
            {
                List<BetCard> cardList = info.cards;
                OutputCardConList[playerInfoList.IndexOf(playerInfo)].CleanCard();
                OutputCardConList[playerInfoList.IndexOf(playerInfo)].AddCard(cardList);
                effConList[playerInfoList.IndexOf(playerInfo)].ShowPokerComboEff( info.type, cardList);

                MusicManager.PlayAudiu(playerInfo.roomData.sex, info.type, cardList);

                playerInfo.ShowBombEff(info.type, info.cards);

                // 不是自己出牌 
                if (uid != BaseSingle<LoginManager>.GetInstance().userId)
                {
                    // Other players' shown card counts are reduced locally by the number of cards
                    // played. The local hand is reduced below, from both the UI and GameManager.
                    playerInfo.SubCardCount(cardList.Count);
                }

                // Only bombs of 7 or more cards shake the whole view: 30 units on each axis for
                // 0.4 seconds.
                if ((PokerCombo)info.type == PokerCombo.Bomb)
                {
                    if(info.cards.Count >= 7)
                    {
                        iTween.ShakePosition(gameObject, Vector3.one * 30, 0.4f);
                    }
                }
            }

        }
        
        // Both the displayed hand and GameManager's copy lose the played cards, so HasCanSendCard
        // and the tip search later see the updated hand.
        if (uid == BaseSingle<LoginManager>.GetInstance().userId)
        {
            myselfCardConUI.RemoveCard(info.cards);
            BaseSingle<GameManager>.GetInstance().RemoveMyCards(info.cards);
        }

        // Always called, even for another seat's play; the extra "打牌" sound plays only when at
        // least one card was put down, so a pass stays silent there.
        MusicManager.PlayMyAudio(info.type,info.cards);

        if (info.cards.Count > 0)
        {
            MusicManager.PlayAudio("打牌");
        }
    }

    // 游戏回合变化
    void OnTurnChangeHandle(EventData e)
    {
        // turnUid and turnCtrl have already been stored on GameManager when this event arrives;
        // the event itself carries no data that is read.
        string uid = BaseSingle<GameManager>.GetInstance().turnUid;
        int ctrl = BaseSingle<GameManager>.GetInstance().turnCtrl;

        if (uid == BaseSingle<LoginManager>.GetInstance().userId)
        {
            // If the play to beat is the local player's own, every other player passed. The record
            // is dropped and the table is wiped, so this turn opens a fresh lead.
            if(BaseSingle<GameManager>.GetInstance().preTurnInfo!=null && BaseSingle<GameManager>.GetInstance().preTurnInfo.uid == BaseSingle<LoginManager>.GetInstance().userId)
            {
                BaseSingle<GameManager>.GetInstance().preTurnInfo = null;
                foreach (var infoUI in OutputCardConList)
                {
                    infoUI.CleanCard();
                    effConList[OutputCardConList.IndexOf(infoUI)].ShowNoSend(false);
                }
            }

            // 清理场上出牌数据
            if (ctrl == (int)TurnCtrlType.Proactive)
            {
                // A proactive turn also starts fresh: clearing preTurnInfo lets any valid combo be
                // sent, and the check below selects layout 2.
                BaseSingle<GameManager>.GetInstance().preTurnInfo = null;
            }
            // While the HC3 markers are on show, the controls stay hidden; StartGame turns them on
            // after its 2 second display.
            if (BaseSingle<GameManager>.GetInstance().isShowHC3==false)
            {
                if (BaseSingle<GameManager>.GetInstance().preTurnInfo == null)
                {
                    SetCtrlConState(2);
                }
                else
                {
                    SetCtrlConState(1);
                }
            }
            

            // Resets the cycling state of OnBtnTipClick so the first tip press of this turn
            // rebuilds its list against the new preTurnInfo.
            tipsList = null;
            tipIndex = 0;



            // Flashes the "cannot beat" tip at the start of the turn when neither a matching combo
            // nor a bomb in the hand beats the last play.
            if (!HasCanSendCard())
            {
                GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_sendError2));
            }
        }
        else
        {
            // On another player's turn the local controls are hidden, and the block below
            // highlights whose turn it is.
            SetCtrlConState(0);
        }

        // 清理场上出牌数据
        if (ctrl == (int)TurnCtrlType.Proactive)
        {
            // Applies to every seat on a proactive turn, whoever's turn it is, so all clients
            // clear the table together.
            foreach (var item in OutputCardConList)
            {
                item.CleanCard();
                effConList[OutputCardConList.IndexOf(item)].ShowNoSend(false);
            }
        }


        // The acting seat's earlier output and "no send" mark are removed as its new turn starts.
        foreach (var playerInfo in playerInfoList)
        {
            if (playerInfo.roomData != null && playerInfo.roomData.uid == uid)
            {
                OutputCardConList[playerInfoList.IndexOf(playerInfo)].CleanCard();
                effConList[playerInfoList.IndexOf(playerInfo)].ShowNoSend(false);
            }
        }

        foreach (var playerInfo in playerInfoList)
        {
            if (playerInfo.roomData != null )
            {
                playerInfo.SetCtrl (playerInfo.roomData.uid == uid);
            }
        }


    }

    // 是否有可以出的牌 主要是用于 给自己出牌时，提示 压不住上家
    bool HasCanSendCard()
    {
        // Returns true when there is no play to beat. Otherwise it asks PokerTipsUtility for hand
        // combos of the same type and length, then for every bomb, and returns true at the first
        // one for which CompareCardList returns 1, which this class treats as beating the previous
        // play.
        PokerCombo preCombo;
        List<BetCard> preCards;

        int comboLenth = 0;
        // 自己的手牌
        List<BetCard> compareCards = BaseSingle<GameManager>.GetInstance().GetMySelfGameInfo().cards;

        if (BaseSingle<GameManager>.GetInstance().preTurnInfo == null)
        {
            return true;
        }
        preCombo = (PokerCombo)BaseSingle<GameManager>.GetInstance().preTurnInfo.type;
        preCards = BaseSingle<GameManager>.GetInstance().preTurnInfo.cards;

        // 连牌特殊处理
        if (preCombo == PokerCombo.Quence)
        {
            comboLenth = preCards.Count;
        }
        else if (preCombo == PokerCombo.QuencePair)
        {
            // A pair sequence's length is counted in pairs: 6 cards give 3.
            comboLenth = (int)(preCards.Count * 0.5f);

        }
        else if (preCombo == PokerCombo.Aircraft)
        {
            // An Aircraft's length is counted in groups of five: 10 cards give 2. Counts that are
            // not a multiple of five are truncated here, while OnBtnSendCilck rounds them up
            // first.
            comboLenth = (int)(preCards.Count * 0.2f);
        }

        // 首先跟普通卡牌比较
        tipIndex = 0;
        List<List<BetCard>> tipsList = PokerTipsUtility.GetCardTips(preCombo, compareCards, comboLenth, true);
        if (tipsList != null)
        {
            foreach (var item in tipsList)
            {
                if (preCards == null)
                {
                    return true;
                }

                if (PokerTipsUtility.CompareCardList(item, preCombo, preCards, preCombo) == 1)
                {
                    return true;
                }
            }
        }


        //之后跟炸弹比较
        tipsList = PokerTipsUtility.FindAllBomb(compareCards);
        // Bombs are tried against the previous play even when its type differs, because
        // CompareCardList receives both combo types.
        if (tipsList != null)
        {
            foreach (var item in tipsList)
            {
                if (preCards == null)
                {
                    return true;
                }

                if (PokerTipsUtility.CompareCardList(item, PokerCombo.Bomb, preCards, preCombo) == 1)
                {
                    return true;
                }
            }
        }



        return false;


    }



    // 角色状态发生变化
    void OnRenserPlayerGameInfoHandle(EventData e)
    {
        // Redraws every seat from gamePlayerDic, resets the score rows, and then deals the local
        // hand again from scratch. The isReLogin parameter picks the instant path instead of the
        // animated one.
        Dictionary<string, GamePlayerInfo> dic = BaseSingle<GameManager>.GetInstance().gamePlayerDic;
        GamePlayerInfo myselfInfo = BaseSingle<GameManager>.GetInstance().GetMySelfGameInfo();

        foreach(var player in dic.Values)
        {
            foreach (var infoUi in playerInfoList)
            {
                if (infoUi.roomData.uid == player.uid)
                {
                    infoUi.SetGameData(player);



                    // The teammate link appears only on other players who share the local player's
                    // team, and only when that team is not Team.None; the local seat is always set
                    // to false.
                    if (player.uid != myselfInfo.uid && player.team == myselfInfo.team && player.team != (int)Team.None)
                    {
                        infoUi.SetTeamWork(true);
                    }
                    else
                    {
                        infoUi.SetTeamWork(false);
                    }

                    // The score row takes the seat's display name here; OnRemovePlayerHAndle later
                    // finds rows by this name.
                    scoreList[playerInfoList.IndexOf(infoUi)].Name = infoUi.roomData.name;
                    scoreList[playerInfoList.IndexOf(infoUi)].InitScore();

                    infoUi.SetGameWinNo(player.winLevel);
                }
            }
        }

        eventMgr.Send(EventConst.GAME_RENDER_SCORE);


        // 先进行预理牌
        List<BetCard> list = new List<BetCard>();

        // The hand is copied into a new list so that DisturbCardList and the deal never change
        // GameManager's own card list.
        foreach (var i in myselfInfo.cards)
        {
            list.Add(i);
        }
        list = PokerRuleUtility.DisturbCardList(list);

        
        // Sorting is disabled during the deal and re-enabled when AddMyselfCard finishes. Stopping
        // ms's coroutines first prevents an older deal from adding cards into the hand that was
        // just cleared.
        btn_sort.onClick.RemoveListener(OnBtnSortClick);
        ms.StopAllCoroutines();
        myselfCardConUI.CleanCard();
        
        // True when this redraw follows a re-login; AddMyselfCard then skips the one-by-one
        // animation.
        bool isPlaying = e.GetParameter<bool>("isReLogin");
        ms.StartCoroutine(AddMyselfCard(list,!isPlaying));
    }


    // 刷新其它玩家座位
    void OnUpdatePlayerPosHandle(EventData eda)
    {
        // Clears every seat and score row before re-rendering, so players whose relative seat
        // changed do not remain in their old spot.
        foreach (var item in playerInfoList)
        {
            item.CleanView();
        }

        foreach (var item in scoreList)
        {
            item.CleanView();
        }


        // The null argument is fine because OnRenderPlayerHandle never reads its event.
        OnRenderPlayerHandle(null);
    }

    // 渲染玩家
    void OnRenderPlayerHandle(EventData eda)
    {
        // 先获取房间玩家列表
        Dictionary<string, RoomPlayerInfo> dic = BaseSingle<GameManager>.GetInstance().roomPlayerDic;

        RoomPlayerInfo my = BaseSingle<GameManager>.GetInstance().GetMySelfRoomInfo();

        // Without the local player's entry no seat offset can be worked out, so an error dialog is
        // shown and nothing is drawn.
        if (my == null)
        {
            DialogUI.ShowDialog("错误", "没有自己的位置");
            return;
        }

        scoreList[0].Name = my.name;
        

        foreach (var item in dic.Values)
        {
            // 不是自己
            if (item.uid != my.uid)
            {
                // Seats are placed relative to the local player, whose seat is index 0. Example:
                // local position 3 and other position 1 give 1 − 3 = −2, plus 4, so index 2. This
                // assumes positions differ by at most 3, so that s ends up in 0..3.
                int s = item.position - my.position;
                if (s < 0)
                {
                    s += 4;
                }
                playerInfoList[s].SetRoomData(item);

                scoreList[s].Name = item.name;
            }
            else
            {
                playerInfoList[0].SetRoomData(item);
            }
        }
        

    }


    void OnAddPlayerHAndle(EventData e)
    {
        List<RoomPlayerInfo> list = e.GetParameter<List<RoomPlayerInfo>>("players");

        for (int i = 0; i < list.Count; i++)
        {
            var item = list[i];
            // Uses the same relative-seat formula as OnRenderPlayerHandle, reading the local
            // position fresh for each added player.
            int s = item.position - BaseSingle<GameManager>.GetInstance().GetMySelfRoomInfo().position;
            if (s < 0)
            {
                s += 4;
            }
            playerInfoList[s].SetRoomData(item);
            scoreList[s].Name = item.name;

        }

    }

    // 玩家离开
    void OnRemovePlayerHAndle(EventData e)
    {
        List<string> ids = e.GetParameter<List<string>>("ids");

        for (int i = 0; i < ids.Count; i++)
        {
            var uid = ids[i];
            foreach (var infoUi in playerInfoList)
            {
                if(infoUi.roomData!=null && infoUi.roomData.uid == uid)
                {
                    foreach (var item in scoreList)
                    {
                        // Score rows carry no uid, so they are matched by display name; every row
                        // with the leaving player's name is cleared.
                        if(item.Name == infoUi.roomData.name)
                        {
                            item.CleanView();
                        }
                    }

                    infoUi.CleanView();
                    // Stops searching after the first matching seat, since a uid fills at most one
                    // seat.
                    break;
                }
            }
        }
    }

    // 出牌按钮被点击
    void OnBtnSendCilck()
    {
        MusicManager.PlayAudio("按钮");
        List<BetCard> combo = myselfCardConUI.GetSelectCardList();
        // True when the selection is the whole hand. This flag is passed to the combo classifier
        // and to the tip search, so a full-hand selection can be judged differently.
        bool isFour = myselfCardConUI.HasCardCount() == combo.Count ? true : false;


        if (combo.Count <= 0)
        {
            GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_sendError1));
            return;
        }

        // An empty selection, or one the classifier types as Will (no valid combo), shows the
        // error tip and sends nothing.
        PokerCombo type = PokerRuleUtility.GetPokerComboType(combo, isFour);
        
        // 非法的组合
        if(type == PokerCombo.Will)
        {
            GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_sendError1));
            return;
        }

        PokerCombo preCombo;
        List<BetCard> preCards=null;

        int comboLenth = 0;
        if (BaseSingle<GameManager>.GetInstance().preTurnInfo==null)
        {
            preCombo = PokerCombo.Will;
        }
        else
        {
            preCombo = (PokerCombo)BaseSingle<GameManager>.GetInstance().preTurnInfo.type;
            preCards = BaseSingle<GameManager>.GetInstance().preTurnInfo.cards;
        }

        // Local matching runs only when there is a play to beat and the selection's type differs
        // from it. A Bomb or K50 selection, or one already of the previous type, is sent as it is.
        if (preCombo != PokerCombo.Will && type != PokerCombo.Bomb && type != PokerCombo.K50 && type != preCombo)
        {
            myselfCardConUI.DeSelectAllCard();
            // 连牌特殊处理
            if (preCombo == PokerCombo.Quence)
            {
                comboLenth = preCards.Count;
            }
            else if (preCombo == PokerCombo.QuencePair)
            {
                comboLenth = (int)(preCards.Count * 0.5f);

            }
            else if (preCombo == PokerCombo.Aircraft)
            {
                // Rounds the card count up to a multiple of five before counting groups: 8 cards
                // become 10, then 2 groups.
                comboLenth = preCards.Count;
                while (comboLenth % 5 != 0)
                {
                    comboLenth++;
                }
                comboLenth = (int)(comboLenth * 0.2f);
            }

            bool isFound = false;
            // Looks inside the selection for a sub-combo that beats the previous play. When one is
            // found it replaces the selection, and its type goes in info.type below.
            List<List<BetCard>> tipsList = PokerTipsUtility.GetCardTips(preCombo, combo, comboLenth, isFour);
            if (tipsList != null && tipsList.Count > 0)
            {
                foreach (var item in tipsList)
                {
                    if (PokerTipsUtility.CompareCardList(item, preCombo, preCards, preCombo) == 1)
                    {
                        combo = item;
                        type = preCombo;
                        isFound = true;
                        break;
                    }
                }
            }
            if (!isFound)
            {
                // If no same-type sub-combo wins, any bomb inside the selection is tried next, and
                // the first one that beats the previous play is sent as a Bomb.
                tipsList = PokerTipsUtility.FindAllBomb(combo);
                if (tipsList.Count > 0)
                {
                    foreach (var item in tipsList)
                    {
                        if (PokerTipsUtility.CompareCardList(item, PokerCombo.Bomb, preCards, preCombo) == 1)
                        {
                            combo = item;
                            type = PokerCombo.Bomb;
                            isFound = true;
                            break;
                        }
                    }
                }
            }
            if (!isFound)
            {
                GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_sendError1));
                return;
            }
            // Marks the chosen sub-combo as selected in the hand, so what is shown selected
            // matches what is sent.
            myselfCardConUI.SetSelectCard(combo);
        }

        // The cards are copied one by one into the request, and the combo type goes with them. The
        // controls hide right away, before any reply comes; OnSendCardResHandle shows them again
        // on error.
        HPGameSend info = new HPGameSend();
        foreach (var item in combo)
        {
            info.cards.Add(item);
        }
        info.type = (int)type;

        BaseSingle<NetworkManager>.GetInstance().SendMessage((int)NetAction.GAME_CARD_SEND, info);
        SetCtrlConState(0);
    }

    /// <summary>
    /// Puts 108 generated cards on the table, turning through seats 0..3 in order; the first 28
    /// also go into the local hand. UnityEngine.Random.Range with ints excludes the upper bound, so
    /// each value falls in 3..17. It waits 0.1 seconds per card and enables the sort button at the
    /// end.
    /// </summary>
    IEnumerator AddOutputCard()
    {
        int sit = 0;
        int value = 3;
        int color = 1;
        for (int i = 0; i < 108; i++)
        {
            BetCard card = new BetCard();

            card.color = color;
            card.value = UnityEngine.Random.Range(3, 18);
            if (i < 28)
            {
                myselfCardConUI.AddCard(card);
            }
            OutputCardConList[sit].AddCard(card);
            sit++;
            if (sit >= 4)
            {
                sit = 0;
            }

            if (value < 16)
            {
                color++;
                if (color >= 5)
                {
                    color = 1;
                    value++;
                }
            }
            else
            {
                value++;
                if (value <= 3)
                {
                    value = 3;
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
        btn_sort.onClick.AddListener(OnBtnSortClick);
    }

    // 添加整理手牌表现
    IEnumerator AddMyselfCard(List<BetCard> list, bool IsPlaying)
    {
        // When animated, each card is added 0.1 seconds apart with a deal sound, and there is a 2
        // second pause before sorting. On re-login the whole list is added and sorted at once.
        if (IsPlaying)
        {
            for (int i = 0; i < list.Count; i++)
            {
                myselfCardConUI.AddCard(list[i]);
                MusicManager.PlayAudio("发牌");
                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(2);

            myselfCardConUI.SortCard();


        }
        else
        {
            myselfCardConUI.AddCard(list);
            myselfCardConUI.SortCard();
        }
        btn_sort.onClick.AddListener(OnBtnSortClick);

        // A non-empty baoId means the bao phase is still going, so the bao controls are shown.
        // Otherwise the round is started right away inside this coroutine.
        if(BaseSingle<GameManager>.GetInstance().baoId!=string.Empty)
        {
            RenderBaoCtrlCon();
        }
        else
        {
            yield return StartGame();
        }

    }

    /// <summary>
    /// The "isBao" value 1 starts play at once: the HC3 display is cancelled and the controls are
    /// shown if it is the local player's turn. Any other value runs StartGame, which shows the HC3
    /// markers first.
    /// </summary>
    void OnGameStartHandle(EventData e)
    {
        int type = e.GetParameter<int>("isBao");

        baoCon.SetActive(false);
        img_waitBao.gameObject.SetActive(false);

        // 先设置队友连线
        var pIdc = BaseSingle<GameManager>.GetInstance().gamePlayerDic;
        var myselfInfo = BaseSingle<GameManager>.GetInstance().GetMySelfGameInfo();
        foreach (var item in pIdc.Values)
        {
            foreach (var infoUi in playerInfoList)
            {
                if (infoUi.roomData.uid == item.uid)
                {
                    if (item.uid != myselfInfo.uid && item.team == myselfInfo.team&& item.team!= (int)Team.None)
                    {

                        infoUi.SetTeamWork(true);
                    }
                    else
                    {
                        infoUi.SetTeamWork(false);
                    }
                }
            }
        }

        // 存在不报，直接开局
        if(type ==1 )
        {
            BaseSingle<GameManager>.GetInstance().isShowHC3 = false;
            string uid = BaseSingle<GameManager>.GetInstance().turnUid;
            if (uid == BaseSingle<LoginManager>.GetInstance().userId)
            {
                if (BaseSingle<GameManager>.GetInstance().preTurnInfo == null)
                {
                    SetCtrlConState(2);
                }
                else
                {
                    SetCtrlConState(1);
                }
            }

        }
        else
        {
            ms.StartCoroutine(StartGame());
        }
        


    }
    /// <summary>
    /// When isShowHC3 is set, it marks the seats listed in HC3Uid for 2 seconds, then clears the
    /// flag and shows the current player's controls. That step is held back from OnTurnChangeHandle
    /// while the flag is set. It then refreshes the jokers and plays back any game-over data that
    /// arrived in the meantime.
    /// </summary>
    IEnumerator StartGame()
    {
        if (BaseSingle<GameManager>.GetInstance().isShowHC3)
        {
            foreach (var item in playerInfoList)
            {
                if (item.roomData!=null && BaseSingle<GameManager>.GetInstance().HC3Uid.IndexOf(item.roomData.uid) != -1)
                {
                    item.c31.gameObject.SetActive(true);
                    // When only one uid is listed, both c31 and c32 are shown on that seat; with
                    // more uids, each listed seat shows only c31.
                    if (BaseSingle<GameManager>.GetInstance().HC3Uid.Count == 1)
                    {
                        item.c32.gameObject.SetActive(true);
                    }
                }
            }
            yield return new WaitForSeconds(2);

            foreach (var item in playerInfoList)
            {
                item.c31.gameObject.SetActive(false);
                item.c32.gameObject.SetActive(false);
            }
            BaseSingle<GameManager>.GetInstance().isShowHC3 = false;
            string uid = BaseSingle<GameManager>.GetInstance().turnUid;
            if (uid == BaseSingle<LoginManager>.GetInstance().userId)
            {
                if (BaseSingle<GameManager>.GetInstance().preTurnInfo == null)
                {
                    SetCtrlConState(2);
                }
                else
                {
                    SetCtrlConState(1);
                }
            }
        }

        eventMgr.Send(EventConst.GAME_REFRESH_JOCKER);
        // overData holds a result stored on GameManager before this point. It is sent on as a
        // GAME_OVER event and then cleared, so it is handled only once.
        if(BaseSingle<GameManager>.GetInstance().overData!=null)
        {
            BaseSingle<MusicController>.GetInstance().Play(BaseSingle<MusicController>.GetInstance().LoadAudioClip("Audio/结束"),Vector3.zero,false);
            UIManager.GetInstance().ShowUI(GameOverUI.UIName, UIManager.GetInstance().PopLayer);
            EventData eda = new EventData(EventConst.GAME_OVER);
            eda.SetParameter("res", BaseSingle<GameManager>.GetInstance().overData);
            eda.Send();
            BaseSingle<GameManager>.GetInstance().overData = null;
        }
    }

    /// <summary>
    /// Only the player whose uid equals baoId gets the bao and no-bao buttons; everyone else sees
    /// the waiting image. The seat highlight marks whoever is deciding.
    /// </summary>
    void RenderBaoCtrlCon()
    {
        if (BaseSingle<GameManager>.GetInstance().baoId  == BaseSingle<LoginManager>.GetInstance().userId)
        {
            baoCon.SetActive(true);
            img_waitBao.gameObject.SetActive(false);
        }
        else
        {
            baoCon.SetActive(false);
            img_waitBao.gameObject.SetActive(true);
        }

        foreach (var item in playerInfoList)
        {
            if (item.roomData != null)
            {
                item.SetCtrl(item.roomData.uid == BaseSingle<GameManager>.GetInstance().baoId);
            }
        }

    }

    // 点击不出按钮
    void OnBtnNoSendCilck()
    {
        MusicManager.PlayAudio("按钮");
        HPGameSend info = new HPGameSend();
        // A pass is sent as a request whose type is Will and whose card list is empty.
        info.type = (int)PokerCombo.Will;

        BaseSingle<NetworkManager>.GetInstance().SendMessage((int)NetAction.GAME_CARD_SEND, info);

        SetCtrlConState(0);
    }

    // 提示按钮被点击
    List<List<BetCard>> tipsList;
    /// <summary>
    /// Position of the next tip to select; it wraps to 0 at the end of tipsList, and
    /// OnTurnChangeHandle resets it together with the list.
    /// </summary>
    int tipIndex;

    /// <summary>
    /// The first press of a turn builds tipsList, and later presses go through it in order.
    /// Example: with 3 tips, presses select tips 0, 1, 2, then 0 again.
    /// </summary>
    void OnBtnTipClick()
    {
        MusicManager.PlayAudio("按钮");
        if (tipsList == null)
        {
            PokerCombo preCombo;
            List<BetCard> preCards;

            int comboLenth = 0;
            List<BetCard> compareCards = BaseSingle<GameManager>.GetInstance().GetMySelfGameInfo().cards;

            if (BaseSingle<GameManager>.GetInstance().preTurnInfo == null)
            {
                // With no play to beat, singles with length 0 are asked for, so every single card
                // is offered, followed by every bomb in the hand.
                preCombo = PokerCombo.Singal;
                preCards = null;
            }
            else
            {
                preCombo = (PokerCombo)BaseSingle<GameManager>.GetInstance().preTurnInfo.type;
                preCards = BaseSingle<GameManager>.GetInstance().preTurnInfo.cards;

                // 连牌特殊处理
                if (preCombo == PokerCombo.Quence)
                {
                    comboLenth = preCards.Count;
                }
                else if (preCombo == PokerCombo.QuencePair)
                {
                    comboLenth = (int)(preCards.Count * 0.5f);

                }
                else if (preCombo == PokerCombo.Aircraft)
                {
                    comboLenth = (int)(preCards.Count * 0.2f);
                }
            }

            myselfCardConUI.DeSelectAllCard();
            tipIndex = 0;

            // 首先跟普通卡牌比较
            List<List<BetCard>> tipss = PokerTipsUtility.GetCardTips(preCombo, compareCards, comboLenth, true);

            // The list is assigned even when it stays empty, so later presses this turn skip the
            // search and only flash the "cannot beat" tip.
            tipsList = new List<List<BetCard>>();

            if (tipss != null)
            foreach (var item in tipss)
            {
                if (preCards == null)
                {
                    tipsList.Add(item);
                    continue;
                }

                if (PokerTipsUtility.CompareCardList(item, preCombo, preCards, preCombo) == 1)
                {
                    tipsList.Add(item);
                }
            }

            
            //之后跟炸弹比较
            tipss = PokerTipsUtility.FindAllBomb(compareCards);
            

            foreach (var item in tipss)
            {
                if (preCards == null)
                {
                    tipsList.Add(item);
                    continue;
                }

                if (PokerTipsUtility.CompareCardList(item, PokerCombo.Bomb, preCards, preCombo) == 1)
                {
                    tipsList.Add(item);
                }
            }

        }

        // The hand selection is replaced, not added to, so a single tip is shown as selected at a
        // time.
        if(tipsList!=null && tipsList.Count > 0)
        {
            myselfCardConUI.DeSelectAllCard();
            myselfCardConUI.SetSelectCard(tipsList[tipIndex]);
            tipIndex++;
            if (tipIndex >= tipsList.Count)
            {
                tipIndex = 0;
            }
        }
        else
        {
            GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_sendError2));

        }

        

    }


    void OnBtnOutClcik()
    {
        MusicManager.PlayAudio("按钮");
        // Leaving is requested only when the local status is not PAY; otherwise the click only
        // plays the sound. The loading screen stays up until other code closes it.
        if (BaseSingle<GameManager>.GetInstance().GetMySelfRoomInfo().status != (int)PlayerRoomStatus.PAY)
        {
            BaseSingle<NetworkManager>.GetInstance().SendMessage((int)NetAction.OUTROOM_REQ, 0);

            LoadUI.ShowLoadingUI("退出房间中", -99);
        }


    }

    void OnBtnInviteClcik()
    {
        MusicManager.PlayAudio("按钮");
        RoomInfo roominfo = BaseSingle<GameManager>.GetInstance().roomInfo;

        // Hands the room number and round count from GameManager's roomInfo to LoginManager's
        // invite call.
        BaseSingle<LoginManager>.GetInstance().InviteWeChat(roominfo.roomNo, roominfo.round);
    }

    // 房间信息被渲染
    void OnRenderRoomDaraHandle(EventData e)
    {
        RoomInfo resInfo = BaseSingle<GameManager>.GetInstance().roomInfo;

        string cardStr = string.Empty;
        // Builds a rule summary from GameManager flags. Example: with is7k, iskk and isK50 set,
        // the text is "510K  7 K 开奖"; the "开奖" suffix is added only when at least one card flag is
        // set, and the two prefixes go in front of it.
        if (BaseSingle<GameManager>.GetInstance().is7k)
        {
            cardStr += "7 ";
        }
        
        if (BaseSingle<GameManager>.GetInstance().isjk)
        {
            cardStr += "J ";
        }
        
        if (BaseSingle<GameManager>.GetInstance().iskk)
        {
            cardStr += "K ";
        }
        
        if (BaseSingle<GameManager>.GetInstance().isak)
        {
            cardStr += "A ";
        }

        if (cardStr != string.Empty)
        {
            cardStr += "开奖";
        }


        if(BaseSingle<GameManager>.GetInstance().isK50)
        {
            cardStr = "510K  " + cardStr;
        }

        if (BaseSingle<GameManager>.GetInstance().is10b)
        {
            cardStr = "10炸  " + cardStr;
        }


        // Shows room number, current round / total rounds, and the rule summary, joined with fixed
        // spacing.
        txt_roomInfo.text = "房间号：" + resInfo.roomNo + "     " + resInfo.curr + "/" + resInfo.round+ "局     "+ cardStr;



        // The text's rect is resized to its preferred size so the surrounding layout follows the
        // length of the summary.
        txt_roomInfo.rectTransform.sizeDelta = new Vector2(txt_roomInfo.preferredWidth, txt_roomInfo.preferredHeight);

        // The ready, invite and leave buttons appear only while the room is in Ready status.
        readyCon.SetActive(resInfo.status == (int)RoomStatus.Ready);
        btn_out.transform.GetComponentByChild<Text>("Text").text = "退出房间";


        if (BaseSingle<GameManager>.GetInstance().GetMySelfRoomInfo().status == (int)PlayerRoomStatus.DEFAULT)
        {
            btn_ready.GetComponentInChildren<Text>().text = "准备";
            btn_ready.interactable = true;

        }
        else
        {
            btn_ready.GetComponentInChildren<Text>().text = "已准备";
            btn_ready.interactable = false;
        }
    }

    

    /// <summary>
    /// Resets every seat widget, output area, effect, score row and the local hand, and turns off
    /// both bao widgets. ShowUI and HideUI both call it so the table starts and ends empty.
    /// </summary>
    void CleanPlayerInfo()
    {
        foreach (var item in playerInfoList)
        {
            item.CleanView();
        }

        foreach (var item in OutputCardConList)
        {
            item.CleanCard();
        }

        foreach (var item in effConList)
        {
            item.CleanView();
        }

        foreach (var item in scoreList)
        {
            item.CleanView();
        }


        myselfCardConUI.CleanCard();

        // 关掉报牌头像
        baoCon.SetActive(false);
        img_waitBao.gameObject.SetActive(false);

    }


    // 点击了设置按钮
    void OnBtnSettingHandle()
    {
        MusicManager.PlayAudio("按钮");
        UIManager.GetInstance().ShowUI(SettingUI.UIName, UIManager.GetInstance().PopLayer);
    }

    // 控制按钮状态 type 0=关闭全部， 1打开不出和发送按钮 2 只打开发送按钮
    void SetCtrlConState(int i)
    {
        // Mode 0 hides the container. Mode 1 shows pass, tip and send at x = −200, 0 and 200. Mode
        // 2 hides pass and centres tip and send at x = −100 and 100. Any other value changes
        // nothing.
        switch (i)
        {
            case 0:
                {
                    ctrlCon.SetActive(false);
                    break;
                }
            case 1:
                {
                    btn_noSend.gameObject.SetActive(true);
                    (btn_noSend.transform as RectTransform).anchoredPosition = new Vector2(-200, -60);
                    (btn_tip.transform as RectTransform).anchoredPosition = new Vector2(0, -60);
                    (btn_send.transform as RectTransform).anchoredPosition = new Vector2(200, -60);

                    ctrlCon.SetActive(true);
                    break;
                }
            case 2:
                {
                    btn_noSend.gameObject.SetActive(false);
                    (btn_tip.transform as RectTransform).anchoredPosition = new Vector2(-100, -60);
                    (btn_send.transform as RectTransform).anchoredPosition = new Vector2(100, -60);
                    ctrlCon.SetActive(true);
                    break;
                }
        }
    }


    /// <summary>
    /// Returns null when no occupied seat has the uid.
    /// </summary>
    GameViewPlayerInfoUI GetPlayerInfoUIWithUID(string uid)
    {
        foreach (var item in playerInfoList)
        {
            if (item.roomData != null && item.roomData.uid == uid)
            {
                return item;
            }
        }

        return null;
    }

    // 收到聊天消息
    void OnChatMsgHandle(EventData e)
    {
        // Only the first seat whose uid matches gets the message; the type and payload are read
        // only after a match is found.
        string uid = e.GetParameter<string>("uid");

        foreach (var item in playerInfoList)
        {
            if (item.roomData != null && item.roomData.uid == uid)
            {
                int type = e.GetParameter<int>("type");
                byte[] msg = e.GetParameter<byte[]>("msg");

                item.RenderChat(type, msg);
                return;
            }
        }

    }

    /// <summary>
    /// Empties every output area, including the local one, and asks for the jokers to be redrawn.
    /// GameOver sends this event as its last step.
    /// </summary>
    void OnCleanPreGameInfoHandle(EventData e)
    {
        foreach (var item in OutputCardConList)
        {

            item.CleanCard();
        }
        eventMgr.Send(EventConst.GAME_REFRESH_JOCKER);
    }

    /// <summary>
    /// Releasing the button hides the recording tip and stops recording, matching OnMaiDownHandle.
    /// </summary>
    void OnMaiUpHandle(UIEventData data)
    {
        img_maiTip.gameObject.SetActive(false);
        BaseSingle<MicroPhoneManager>.GetInstance().StopRecord();
    }
     
    void OnMaiDownHandle(UIEventData data)
    {
        img_maiTip.gameObject.SetActive(true);
        BaseSingle<MicroPhoneManager>.GetInstance().StartRecord();
    }
}
