/*
 * Plays back recorded card games from a list of replay files, one at a time. SetData stores the
 * list, and StartLoadReplayerView downloads and parses the current file, fills the room header,
 * then runs RenderPlayerCard to deal every hand onto the four seats. If the file has rounds,
 * gameRunner then calls OmGameRunnerHandle on each tick to replay one player action at a time
 * until the rounds run out. Otherwise the result screen appears as soon as dealing ends. Index i
 * means the same seat in every per-seat list, and seats are matched to players by id through
 * playerInfoList, while dateRunner refreshes the clock, network and battery indicators.
 */
using LitJson;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Player;

public class ReplayViewUI : BaseUI {

    /// <summary>
    /// Assigned at the end of InitUI and used by the static entry point to reach the live view.
    /// </summary>
    static ReplayViewUI Instance = null;

    public static void ShowReplayViewUI(List<PlayerVideo> list) {
        // ShowUI runs first because it clears the view. Calling SetData afterwards keeps the
        // loaded replay from being wiped.
        UIManager.GetInstance().ShowUI(ReplayViewUI.UIName);
        Instance.SetData(list);
    }

    public const string UIName = "ReplayViewUI";


    UnityEngine.UI.Text txt_date;
    UnityEngine.UI.Image img_power;
	UnityEngine.UI.Image img_wifi;
	UnityEngine.UI.Text txt_roomInfo;

    GameObject ctrlCon;
    UnityEngine.UI.Button btn_pre;
    UnityEngine.UI.Button btn_play;
    UnityEngine.UI.Button btn_next;
    UnityEngine.UI.Button btn_stop;
    UnityEngine.UI.Button btn_pause;
	/// <summary>
	/// Seat lists below are filled in seat order 0 to 3, so one index addresses the same seat in
	/// each of them.
	/// </summary>
	List<ReplayViewPlayerInfoUI> playerInfoList;
    List<PokerComboEffrctUI> effConList;
    List<OutputCardConUI> OutputCardConList;
    List<ReplayViewPlayerCardConUI> playerCardConList;
    List<PlayerScoreUI> scoreList;

    UnityEngine.UI.Image img_bombEff;
    UGUIAminatiom anim_bomb;

    public ReplayViewUI(GameObject _assets) : base(_assets) {
    }

    protected override void InitUI() {
        base.InitUI();

        this.txt_date = GetComponentByChild<UnityEngine.UI.Text>("txt_date");
		this.img_wifi = GetComponentByChild<UnityEngine.UI.Image>("img_wifi");
		this.img_power = GetComponentByChild<UnityEngine.UI.Image>("img_power");
		this.txt_roomInfo = GetComponentByChild<UnityEngine.UI.Text>("txt_roomInfo");


        ctrlCon = this.transfrom.Find("ctrlCon").gameObject;
        btn_pre = UIUtility.GetComponentByChild<UnityEngine.UI.Button>(ctrlCon.transform, "btn_pre");
        btn_play = UIUtility.GetComponentByChild<UnityEngine.UI.Button>(ctrlCon.transform, "btn_play");
        btn_next = UIUtility.GetComponentByChild<UnityEngine.UI.Button>(ctrlCon.transform, "btn_next");
        btn_stop = UIUtility.GetComponentByChild<UnityEngine.UI.Button>(ctrlCon.transform, "btn_stop");
        btn_pause = UIUtility.GetComponentByChild<UnityEngine.UI.Button>(ctrlCon.transform, "btn_pause");

		// The player panel, out-pile, hand, effect and score objects are all created per seat in
		// the same order. Reordering one block would send actions to the wrong seat's widgets.
		playerInfoList = new List<ReplayViewPlayerInfoUI> ();
        var prefab = this.transfrom.Find("playerInfo1").gameObject;
		playerInfoList.Add (new ReplayViewPlayerInfoUI(prefab, 0));
		prefab = this.transfrom.Find("playerInfo2").gameObject;
		playerInfoList.Add (new ReplayViewPlayerInfoUI(prefab, 1));
		prefab = this.transfrom.Find("playerInfo3").gameObject;
		playerInfoList.Add (new ReplayViewPlayerInfoUI(prefab, 2));
		prefab = this.transfrom.Find("playerInfo4").gameObject;
		playerInfoList.Add (new ReplayViewPlayerInfoUI(prefab, 3));


        
        OutputCardConList = new List<OutputCardConUI>();
        prefab = this.transfrom.Find("player1OutCardCon").gameObject;
        OutputCardConList.Add(new OutputCardConUI(prefab, 0));
        prefab = this.transfrom.Find("player2OutCardCon").gameObject;
        OutputCardConList.Add(new OutputCardConUI(prefab, 1));
        prefab = this.transfrom.Find("player3OutCardCon").gameObject;
        OutputCardConList.Add(new OutputCardConUI(prefab, 2));
        prefab = this.transfrom.Find("player4OutCardCon").gameObject;
        OutputCardConList.Add(new OutputCardConUI(prefab, 3));

        playerCardConList = new List<ReplayViewPlayerCardConUI>();
        prefab = this.transfrom.Find("player1CardCon").gameObject;
        playerCardConList.Add(new ReplayViewPlayerCardConUI(prefab, 0));
        prefab = this.transfrom.Find("player2CardCon").gameObject;
        playerCardConList.Add(new ReplayViewPlayerCardConUI(prefab, 1));
        prefab = this.transfrom.Find("player3CardCon").gameObject;
        playerCardConList.Add(new ReplayViewPlayerCardConUI(prefab, 2));
        prefab = this.transfrom.Find("player4CardCon").gameObject;
        playerCardConList.Add(new ReplayViewPlayerCardConUI(prefab, 3));

        effConList = new List<PokerComboEffrctUI>();
        prefab = this.transfrom.Find("effCon1").gameObject;
        effConList.Add(new PokerComboEffrctUI(prefab));
        prefab = this.transfrom.Find("effCon2").gameObject;
        effConList.Add(new PokerComboEffrctUI(prefab));
        prefab = this.transfrom.Find("effCon3").gameObject;
        effConList.Add(new PokerComboEffrctUI(prefab));
        prefab = this.transfrom.Find("effCon4").gameObject;
        effConList.Add(new PokerComboEffrctUI(prefab));

        scoreList = new List<PlayerScoreUI>();
        var tscon = transfrom.Find("scoreCon");
        scoreList.Add(new PlayerScoreUI(tscon.Find("con1").gameObject));
        scoreList.Add(new PlayerScoreUI(tscon.Find("con2").gameObject));
        scoreList.Add(new PlayerScoreUI(tscon.Find("con3").gameObject));
        scoreList.Add(new PlayerScoreUI(tscon.Find("con4").gameObject));


        img_bombEff = GetComponentByChild<UnityEngine.UI.Image>("img_bombEff");
        anim_bomb = new UGUIAminatiom(img_bombEff);
        img_bombEff.gameObject.SetActive(false);
        // When the bomb animation finishes, its image is hidden and the animation is stopped, so
        // the next play starts from a hidden state.
        anim_bomb.OnComplete.AddListener((EventData eda) => {
            img_bombEff.gameObject.SetActive(false);
            anim_bomb.Stop();
        });
        dateRunner = new GameRunner(OnDateRunnerHandle, 0, 1);
        gameRunner = new GameRunner(OmGameRunnerHandle, 0, 1);

        // Every coroutine of this view runs on this component, which lets HideUI cancel all
        // pending loads and dealing with one StopAllCoroutines call.
        this.ms = base.gameObject.AddComponent<MonoScript>();
        Instance = this;
    }

    GameRunner dateRunner = null;
    /// <summary>
    /// Rebuilds the status bar. Hour and minute are zero-padded to two digits, and the separator
    /// alternates between a colon on even seconds and a space on odd ones, so the clock blinks. For
    /// example, 9:05 at second 31 shows "09 05".
    /// </summary>
    private void OnDateRunnerHandle(float deltaTime) {

        System.DateTime now = System.DateTime.Now;
        string hourStr;
        if (now.Hour < 10) {
            hourStr = "0" + now.Hour;
        }
        else {
            hourStr = "" + now.Hour;
        }
        string minStr;
        if (now.Minute < 10) {
            minStr = "0" + now.Minute;
        }
        else {
            minStr = "" + now.Minute;
        }

        if (now.Second % 2 == 0) {
            this.txt_date.text = hourStr + ":" + minStr;
        }
        else {
            this.txt_date.text = hourStr + " " + minStr;
        }
        // The wifi icon turns red only when the platform reports no reachability at all.
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            this.img_wifi.color = Color.red;
        }
        else {
            this.img_wifi.color = Color.white;
        }
        Vector3 scale = this.img_power.transform.localScale;
        // The battery bar is drawn by scaling its width with the value the SDK returns, so that
        // value is used directly as the x scale.
        scale.x = BaseSingle<WXSDKManager>.GetInstance()._CallSdkApiReturn<float>("SdkAskBattery");
        this.img_power.transform.localScale = scale;
    }


    public override void ShowUI() {
        base.ShowUI();
        // The view is cleared before listeners are attached, so a reopened view never shows the
        // previous replay.
        CleanView();

        AddListener();
        dateRunner.Start();
    }

    public override void HideUI() {
        base.HideUI();
        // Stopping both runners and all coroutines before CleanView keeps a tick or a dealing step
        // from repainting the view after it is cleared.
        RemoveListener();
        this.dateRunner.Stop();
        this.gameRunner.Stop();
        this.ms.StopAllCoroutines();
        CleanView();
    }

    protected override void AddListener() {
        // Removing first keeps repeated ShowUI calls from stacking duplicate click handlers.
        RemoveListener();
        btn_pre.onClick.AddListener(OnBtnPreClickHandle);
        btn_play.onClick.AddListener(OnBtnPlayClickHandle);
        btn_next.onClick.AddListener(OnBtnNextClickHandle);
        btn_stop.onClick.AddListener(OnBtnStopClickHandle);
        btn_pause.onClick.AddListener(OnBtnPauseClickHandle);
    }
    protected override void RemoveListener() {
        btn_pre.onClick.RemoveListener(OnBtnPreClickHandle);
        btn_play.onClick.RemoveListener(OnBtnPlayClickHandle);
        btn_next.onClick.RemoveListener(OnBtnNextClickHandle);
        btn_stop.onClick.RemoveListener(OnBtnStopClickHandle);
        btn_pause.onClick.RemoveListener(OnBtnPauseClickHandle);
    }

    /// <summary>
    /// dataIndex selects the replay within dataList. Previous, next and the result screen's
    /// continue all move it and reload.
    /// </summary>
    List<PlayerVideo> dataList = null;
    int dataIndex = 0;
    public void SetData(List<PlayerVideo> list) {
        dataList = list;
        dataIndex = 0;
        this.ms.StartCoroutine(StartLoadReplayerView());
    }
    private IEnumerator StartLoadReplayerView() {
        // Previous and next come here while a game plays: its runner stops before the table is cleared.
        this.gameRunner.Stop();
        // The view is cleared before the download, so a failed load leaves an empty table.
        CleanView();
        LoadUI.ShowLoadingUI("加载战报中", -99f);
        // The replay's path is fetched with WWW, and the coroutine resumes only once the request
        // finishes.
        var www = new WWW(dataList[dataIndex].path);
        yield return www;
        LoadUI.HideLoadingUI();

        if (www.error == null) {
            var rstr = www.text;
            // The file is read as three sections: info for the room, players and hands, progress
            // for the rounds, and result for the final screen.
            var json = JsonMapper.ToObject(rstr);
            IDictionary jd = json;

            // 渲染房间信息
            RenderRoomInfo(json["info"]);

            // Dealing runs as its own coroutine. When any card is dealt, its first wait lets this
            // method finish setting gameProgress and overData before dealing reads them.
            this.ms.StartCoroutine(RenderPlayerCard(json["info"]));

            jd = json["progress"];
            // A file without rounds leaves gameProgress null, and RenderPlayerCard then goes
            // straight to the result screen.
            if (jd.Contains("rounds")) {
                gameProgress = json["progress"]["rounds"];
            }
            else {
                gameProgress = null;
            }

            overData = json["result"];

            // Playback controls stay hidden until dealing ends and RenderPlayerCard shows them.
            ctrlCon.gameObject.SetActive(false);
        }
        else {
            // On a download error only a dialog is shown, and the table stays cleared.
            DialogUI.ShowDialog("错误", www.error);
        }
        www.Dispose();
    }

    private void RenderRoomInfo(JsonData data) {
        

        // betType is a bit mask. The four card flags add labels in the order 7, J, K, A, and the
        // win suffix is added only if at least one of them is set. The 510K and 10-bomb labels are
        // then put in front, bomb last, so it ends up first. For example, A plus 510K plus 10-bomb
        // gives "10炸  510K  A 开奖".
        var betType = int.Parse(data["betType"].ToString());
        string str = string.Empty;
        if ((betType & BetType.HAS7) == BetType.HAS7) { str += "7 "; }
        if ((betType & BetType.HASJ) == BetType.HASJ) { str += "J "; }
        if ((betType & BetType.HASK) == BetType.HASK) { str += "K "; }
        if ((betType & BetType.HASA) == BetType.HASA) { str += "A "; }
        if (str != string.Empty) {
            str += "开奖";
        }
        if ((betType & BetType.H510K) == BetType.H510K) {
            str = "510K  " + str;
        }
        if ((betType & BetType.TENBOMB) == BetType.TENBOMB) {
            str = "10炸  " + str;
        }

        var bei = 0;
        // A roundType of 1 means 5 rounds, and any other value means 10. The header shows the
        // current round over that count, for example "3/10局".
        if (int.Parse(data["roundType"].ToString()) == 1) {
            bei = 5;
        }
        else {
            bei = 10;
        }
        txt_roomInfo.text = "房间号：" + data["roomNo"] + "     " + data["currRound"] + "/" + bei + "局     " + str;


        JsonData pd = data["players"];
        foreach (JsonData item in pd) {
            // Positions in the file count from 1, so position 1 maps to seat index 0. The players'
            // panels and score names are set here, which gives playerInfoList the ids that dealing
            // and playback match against.
            var pos = int.Parse(item["position"].ToString()) - 1;
            playerInfoList[pos].SetData(item);
            this.scoreList[pos].Name = item["name"].ToString();
            this.scoreList[pos].InitScore();
        }

    }

    GameRunner gameRunner = null;
    JsonData gameProgress = null;
    JsonData overData = null;
    /// <summary>
    /// Deals the hands in turns: each pass gives the next card to every seat that still has one,
    /// waiting 0.05 s per card, and then the replay or result screen starts.
    /// </summary>
    private IEnumerator RenderPlayerCard(JsonData data) {
        JsonData pData = data["players"];
        var cardDic = new Dictionary<ReplayViewPlayerCardConUI, JsonData>();
        // A player is linked to the hand container of the seat whose panel carries the same id. A
        // player in no seat gets no hand.
        foreach (JsonData item in pData) {
            int id = int.Parse(item["id"].ToString());
            for (int i = 0; i < this.playerInfoList.Count; i++) {
                if (playerInfoList[i].playerId == id) {
                    cardDic.Add(this.playerCardConList[i], item["pokers"]);
                }
            }
        }
        var index = 0;
        var removeList = new List<ReplayViewPlayerCardConUI>();
        // Pass number index deals card index. Seats whose hands are shorter are collected and
        // removed after the pass, since removing keys from a Dictionary while iterating its keys
        // throws. For example, with hands of 27 and 26 cards, pass 26 deals only to the first seat
        // and removes the second, and pass 27 removes the first and ends the loop.
        while (true) {
            foreach (var item in cardDic.Keys) {
                if (cardDic[item].Count > index) {
                    item.AddCard(cardDic[item][index]);
                    yield return new WaitForSeconds(0.05f);
                }
                else {
                    removeList.Add(item);
                }
            }

            foreach (var item in removeList) {
                cardDic.Remove(item);
            }
            if (cardDic.Count <= 0) {
                break;
            }
            index++;
        }

        // With no rounds to replay, the result screen opens right after dealing.
        if (this.gameProgress == null) {
            ReplayViewGameOverUI.ShowReplayViewGameOverUI(this.overData);
            ReplayViewGameOverUI.OnResult.AddListener((EventData e) => {
                // All listeners are cleared as soon as a result arrives, so this handler runs once
                // per result screen and never piles up across replays.
                ReplayViewGameOverUI.OnResult.RemoveAllListener();
                ReplayViewGameOverResult result = e.GetParameter<ReplayViewGameOverResult>("res");
                
                if (result == ReplayViewGameOverResult.Close) {
                    UIManager.GetInstance().HideUI(ReplayViewUI.UIName);
                }
                else {
                    // Continue moves to the next replay, or closes the view when the list is
                    // exhausted.
                    dataIndex++;
                    if (dataIndex >= dataList.Count) {
                        UIManager.GetInstance().HideUI(ReplayViewUI.UIName);
                    }
                    else {
                        GameRunner.CurrMainRunner.StartCoroutine(StartLoadReplayerView());
                    }
                }
            });
        }
        else {
            // Playback starts from the first action of the first round with pause showing. Play is
            // hidden while it runs.
            this.progressIndex = 0;
            this.playerIndex = 0;
            this.gameRunner.Start();
            this.ctrlCon.gameObject.SetActive(true);
            this.btn_pause.gameObject.SetActive(true);
            this.btn_play.gameObject.SetActive(false);
        }
    }

    int progressIndex = 0;
    int playerIndex = 0;
    /// <summary>
    /// Each tick does one step. It either replays the next player's entry in the current round or,
    /// once the round's entries are used up, clears all out-piles and pass marks and moves to the
    /// next round. So a round with 3 entries takes 4 ticks. Once every round has been played, it
    /// shows the result screen and stops the runner.
    /// </summary>
    private void OmGameRunnerHandle(float t) {
        if (this.gameProgress.Count > progressIndex) {
            JsonData progress = this.gameProgress[progressIndex]["players"];
            if (progress.Count > playerIndex) {
                var pData = progress[playerIndex];
                var id = int.Parse(pData["id"].ToString());
                for (int i = 0; i < this.playerInfoList.Count; i++) {
                    if (playerInfoList[i].playerId == id) {
                        // Each part of an entry is optional and applied only when present: a play
                        // or pass, a finishing place, and score updates.
                        IDictionary pd = pData;
                        if (pd.Contains("type")) {
                            var type = int.Parse(pData["type"].ToString());
                            // The seat's previous out-pile is cleared before the new action is
                            // shown.
                            this.OutputCardConList[i].CleanCard();
                            // Type 0 is a pass and only shows the pass mark. Any other type moves
                            // the listed cards from the hand to the out-pile and hides the mark.
                            if (type == 0) {
                                this.effConList[i].ShowNoSend(true);
                            }
                            else {
                                this.playerCardConList[i].RemoveCard(pData["pokers"]);
                                this.OutputCardConList[i].AddCard(pData["pokers"]);
                                this.effConList[i].ShowNoSend(false);
                            }
                        }
                        if (pd.Contains("winLevel")) {
                            this.playerInfoList[i].SetGameWinNo(int.Parse(pData["winLevel"].ToString()));
                        }
                        if (pd.Contains("updates")) {
                            AddScore(pData["updates"]);
                        }
                    }
                }
                // playerIndex advances after every entry, even one whose id matches no seat, so an
                // unknown player never stalls playback.
                this.playerIndex++;
            }
            else {
                this.playerIndex = 0;
                this.progressIndex++;
                foreach (var item in this.OutputCardConList) {
                    item.CleanCard();
                }
                foreach (var item in this.effConList) {
                    item.ShowNoSend(false);
                }
            }
        }
        else {
            ReplayViewGameOverUI.ShowReplayViewGameOverUI(this.overData);
            ReplayViewGameOverUI.OnResult.AddListener((EventData e) => {
                ReplayViewGameOverUI.OnResult.RemoveAllListener();
                ReplayViewGameOverResult result = e.GetParameter<ReplayViewGameOverResult>("res");

                if (result == ReplayViewGameOverResult.Close) {
                    UIManager.GetInstance().HideUI(ReplayViewUI.UIName);
                }
                else {
                    dataIndex++;
                    if (dataIndex >= dataList.Count) {
                        UIManager.GetInstance().HideUI(ReplayViewUI.UIName);
                    }
                    else {
                        GameRunner.CurrMainRunner.StartCoroutine(StartLoadReplayerView());
                    }
                }
            });
            // Stopping the runner keeps the result screen from being opened again on the next
            // tick.
            gameRunner.Stop();
        }
    }


    /// <summary>
    /// Each entry goes to the seat whose player has its uid; an uid in no seat is skipped.
    /// </summary>
    private void AddScore(JsonData jda) {
        for (int i = 0; i < jda.Count; i++) {
            var item = jda[i];
            var id = int.Parse(item["uid"].ToString());
            var seat = playerInfoList.FindIndex(p => p.playerId == id);
            if (seat >= 0) {
                // The update's score is handed to that seat's score widget as given.
                this.scoreList[seat].SetScore(int.Parse(item["addGameScore"].ToString()));
            }
        }
    }


    /// <summary>
    /// Pause and play swap which of the two buttons is visible and stop or restart the same runner.
    /// progressIndex and playerIndex are kept, so play resumes at the next step.
    /// </summary>
    private void OnBtnPauseClickHandle() {
        this.btn_pause.gameObject.SetActive(false);
        this.btn_play.gameObject.SetActive(true);
        gameRunner.Stop();
    }

    /// <summary>
    /// Closing goes through UIManager, so HideUI stops the runners and coroutines and clears the
    /// view.
    /// </summary>
    private void OnBtnStopClickHandle() {
        UIManager.GetInstance().HideUI(ReplayViewUI.UIName);
    }

    /// <summary>
    /// Moving back is ignored at the first replay, and moving forward is ignored at the last. For
    /// example, with 3 replays at index 2, next does nothing.
    /// </summary>
    private void OnBtnPreClickHandle() {
        if (dataIndex > 0) {
            dataIndex--;
            this.ms.StartCoroutine(StartLoadReplayerView());
        }
    }

    private void OnBtnPlayClickHandle() {
        this.btn_pause.gameObject.SetActive(true);
        this.btn_play.gameObject.SetActive(false);
        gameRunner.Start();
    }
    private void OnBtnNextClickHandle() {
        if (dataIndex < dataList.Count - 1) {
            dataIndex++;
            this.ms.StartCoroutine(StartLoadReplayerView());
        }
    }

    /// <summary>
    /// Places 112 cards, one every 0.1 s, cycling through seats 0 to 3 and adding each card to both
    /// that seat's out-pile and hand with a random value from 3 to 17.
    /// </summary>
    private IEnumerator AddOutputCard() {
        var sit = 0;
        var value = 3;
        var color = 1;
        for (int i = 0; i < 112; i++) {
            var card = new Game.BetCard();
            card.color = color;
            card.value = UnityEngine.Random.Range(3, 18);
            OutputCardConList[sit].AddCard(card);
            playerCardConList[sit].AddCard(card);
            sit++;
            if (sit >= 4) {
                sit = 0;
            }
            if (value < 16) {
                color++;
                if (color >= 5) {
                    color = 1;
                    value++;
                }
            }
            else {
                value++;
                if (value <= 3) {
                    value = 3;
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    MonoScript ms = null;


    /// <summary>
    /// Resets every per-seat widget: player panels, out-piles, effects, hands and scores.
    /// </summary>
    private void CleanView() {
        foreach (var item in playerInfoList) {
            item.CleanView();
        }
        foreach (var item in OutputCardConList) {
            item.CleanCard();
        }
        foreach (var item in effConList) {
            item.CleanView();
        }
        foreach (var item in playerCardConList) {
            item.CleanCard();
        }
        foreach (var item in scoreList) {
            item.CleanView();
        }
    }
}
