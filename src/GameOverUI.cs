/*
 * Builds the end-of-round results screen. GameOverUI creates four GameOverPlayerItemUI rows once.
 * On each "RENDER_OVER_DATA" event it clears them, then fills the header, a result-type badge and
 * one row per player from an HPGameOverRes, writing new scores and win levels back into
 * GameManager. The close button either moves to the next round or returns to the main menu,
 * depending on whether rounds remain. When the result carries cards for certain end types, the
 * panel stays hidden until ShowCardUI finishes.
 */
using System;
using System.Collections.Generic;
using Game;
using LitJson;
using Room;
using UnityEngine;
using UnityEngine.UI;

public class GameOverPlayerItemUI : BaseUI
{
    private Image img_icon;

    private Text txt_name;

    private Text txt;

    private Text txt_id;

    private Text txt_1;

    private Text txt_2;

    private Text txt_3;

    private Text txt_4;

    private NumUI num;

    private Image img_1;

    private Image img_2;

    private Image img_owner;

    /// <summary>
    /// Holds only the latest icon load. Earlier loads still call back and are filtered out by
    /// iconStr.
    /// </summary>
    private AssetsLoad imgLoad;

    private string iconStr = string.Empty;

    public GameOverPlayerItemUI(GameObject _assets)
        : base(_assets)
    {
    }

    protected override void InitUI()
    {
        base.InitUI();
        Transform child = transfrom.Find("img_icon");
        img_icon = UIUtility.GetComponentByChild<Image>(child, "Image");
        txt_name = GetComponentByChild<Text>("txt_name");
        txt = GetComponentByChild<Text>("txt");
        txt_id = GetComponentByChild<Text>("txt_id");
        txt_1 = GetComponentByChild<Text>("txt_1");
        txt_2 = GetComponentByChild<Text>("txt_2");
        txt_3 = GetComponentByChild<Text>("txt_3");
        txt_4 = GetComponentByChild<Text>("txt_4");
        img_1 = GetComponentByChild<Image>("img_1");
        img_2 = GetComponentByChild<Image>("img_2");
        img_owner = GetComponentByChild<Image>("img_owner");
        child = transfrom.Find("numCon");
        child = child.Find("num");
        num = new NumUI(child.gameObject);
        num.SetAssets(AssetsManager.animDic["num1"]);
        // Marks are hidden by a clear colour rather than by deactivation, and the whole class
        // toggles them this way.
        img_2.color = (img_1.color = Color.clear);
    }

    public override void ShowUI()
    {
        base.ShowUI();
    }

    /// <summary>
    /// The index i picks which rank mark is lit. 0 lights img_1, 1 lights img_2, and any other
    /// value leaves both hidden. The caller passes winLevel - 1, not the row index.
    /// </summary>
    public void RenderView(PlayerResultInfo info, int i)
    {
        Sprite sprite;
        if (AssetsManager.TrytoGetIcon(info.icon, out sprite))
        {
            img_icon.sprite = sprite;
            img_icon.color = Color.white;
        }
        else
        {
            img_icon.sprite = GameViewPlayerInfoUI.DefaultImg;
            imgLoad = new AssetsLoad(info.icon, HeadIconCallback);
            imgLoad.StartLoad();
            // The default sprite is set but kept transparent. HeadIconCallback makes the icon
            // white once the load for this icon returns.
            img_icon.color = Color.clear;
        }
        // Stored so the async callback keeps only the load of the icon this row shows last.
        iconStr = info.icon;
        txt_name.text = info.name;
        txt_id.text = info.uid + string.Empty;
        txt_1.text = info.baseScore + string.Empty;
        txt_2.text = info.bombScore + string.Empty;
        txt_3.text = info.punishScore + string.Empty;
        // The fourth column is computed from the three parts, while totalScore goes to num.
        // Example: base 10, bomb 5, punish -3 shows "12".
        txt_4.text = info.baseScore + info.bombScore + info.punishScore + string.Empty;
        num.RenderNum(info.totalScore, true);
        img_2.color = (img_1.color = Color.clear);
        if (i == 0)
        {
            img_1.color = Color.white;
        }
        else if (i == 1)
        {
            img_2.color = Color.white;
        }
        // isOwner is compared against the player's uid, so it holds the owner's uid.
        if (BaseSingle<GameManager>.GetInstance().roomInfo.isOwner == info.uid)
        {
            img_owner.color = Color.white;
        }
        else
        {
            img_owner.color = Color.clear;
        }
    }

    /// <summary>
    /// Reads "icon", "name", "id", "base", "bomb", "joker", "total" and "win". int.Parse throws if
    /// any of the five numeric fields is not an integer string. The joker score fills the third
    /// column here, and the owner mark is not touched.
    /// </summary>
    public void RenderView(JsonData info, int type)
    {
        iconStr = info["icon"].ToString();
        Sprite sprite;
        if (AssetsManager.TrytoGetIcon(iconStr, out sprite))
        {
            img_icon.sprite = sprite;
            img_icon.color = Color.white;
        }
        else
        {
            img_icon.sprite = GameViewPlayerInfoUI.DefaultImg;
            imgLoad = new AssetsLoad(iconStr, HeadIconCallback);
            imgLoad.StartLoad();
            img_icon.color = Color.clear;
        }
        txt_name.text = info["name"].ToString();
        txt_id.text = info["id"].ToString();
        txt_1.text = info["base"].ToString();
        txt_2.text = info["bomb"].ToString();
        txt_3.text = info["joker"].ToString();
        txt_4.text = int.Parse(info["base"].ToString()) + int.Parse(info["bomb"].ToString()) + int.Parse(info["joker"].ToString()) + string.Empty;
        num.RenderNum(int.Parse(info["total"].ToString()), true);
        img_2.color = (img_1.color = Color.clear);
        // Unlike the other overload, win is used directly: 0 lights img_1, and 1 lights img_2.
        int win = int.Parse(info["win"].ToString());
        if (win == 0)
        {
            img_1.color = Color.white;
        }
        else if (win == 1)
        {
            img_2.color = Color.white;
        }
    }

    public void CleanView()
    {
        txt_name.text = string.Empty;
        txt_id.text = string.Empty;
        txt_1.text = string.Empty;
        txt_2.text = string.Empty;
        txt_3.text = string.Empty;
        txt_4.text = string.Empty;
        // The sprite is kept but hidden by colour, and the number is reset to 0.
        num.RenderNum(0, true);
        img_2.color = (img_1.color = Color.clear);
        img_owner.color = Color.clear;
        img_icon.color = Color.clear;
    }

    private void HeadIconCallback(AssetsLoad obj)
    {
        // A load for an icon this row no longer shows is dropped, so its image is neither shown nor
        // cached under the newer key.
        if (obj.url != iconStr)
        {
            obj.CleanUp();
            return;
        }
        img_icon.color = Color.white;
        Sprite sprite;
        // Another row may already have cached this icon, so the downloaded texture is only
        // processed when it is missing from the cache.
        if (AssetsManager.TrytoGetIcon(iconStr, out sprite))
        {
            img_icon.sprite = sprite;
        }
        else if (string.IsNullOrEmpty(obj.ErrorMsg))
        {
            // Nearest-neighbour resample to 100×100. Target pixel (i, j) reads source
            // (width·i/100, height·j/100), so with a 200×200 source, (50, 50) reads (100, 100).
            Texture2D texture = obj.GetTexture2D();
            Texture2D resized = new Texture2D(100, 100);
            for (int i = 0; i < 100; i++)
            {
                for (int j = 0; j < 100; j++)
                {
                    resized.SetPixel(i, j, texture.GetPixel((int)(texture.width * (i / 100f)), (int)(texture.height * (j / 100f))));
                }
            }
            resized.Apply();
            sprite = Sprite.Create(resized, new Rect(0f, 0f, resized.width, resized.height), Vector2.zero);
            // Cached so that later rows showing the same icon find it through TrytoGetIcon without
            // loading.
            AssetsManager.PutIcon(iconStr, sprite);
            img_icon.sprite = sprite;
            Resources.UnloadUnusedAssets();
        }
        // The load object is cleaned up on every path, including failed loads, which leave the
        // icon transparent.
        obj.CleanUp();
    }
}
public class GameOverUI : BaseUI
{
    public const string UIName = "GameOverUI";

    private RectTransform panel;

    private Button btn_close;

    private Button btn_shard;

    private Button btn_next;

    private Text txt_info;

    private Image img_1;

    private Image img_2;

    private Image img_3;

    private Image img_4;

    private RectTransform con;

    /// <summary>
    /// Always holds exactly four rows, created once in InitUI and reused for every result.
    /// </summary>
    private List<GameOverPlayerItemUI> itemList;

    /// <summary>
    /// Real time of the last accepted share press, used for the one-second throttle.
    /// </summary>
    private float shardTime;

    public GameOverUI(GameObject _assets)
        : base(_assets)
    {
    }

    protected override void InitUI()
    {
        base.InitUI();
        panel = GetComponentByChild<RectTransform>("panel");
        btn_close = UIUtility.GetComponentByChild<Button>(panel, "btn_close");
        btn_shard = UIUtility.GetComponentByChild<Button>(panel, "btn_shard");
        txt_info = UIUtility.GetComponentByChild<Text>(panel, "txt_info");
        img_1 = UIUtility.GetComponentByChild<Image>(panel, "img_1");
        img_2 = UIUtility.GetComponentByChild<Image>(panel, "img_2");
        img_3 = UIUtility.GetComponentByChild<Image>(panel, "img_3");
        img_4 = UIUtility.GetComponentByChild<Image>(panel, "img_4");
        con = UIUtility.GetComponentByChild<RectTransform>(panel, "con");
        btn_next = UIUtility.GetComponentByChild<Button>(panel, "btn_next");
        CreateItem();
    }

    private void CreateItem()
    {
        itemList = new List<GameOverPlayerItemUI>();
        GameObject original = Resources.Load<GameObject>("UI/GameOverPlayerItemUI");
        for (int i = 0; i < 4; i++)
        {
            GameOverPlayerItemUI gameOverPlayerItemUI = new GameOverPlayerItemUI(UnityEngine.Object.Instantiate(original));
            gameOverPlayerItemUI.SetParent(con);
            // Rows stack 80 units apart: row 0 sits at 0 and row 3 at -240.
            gameOverPlayerItemUI.transfrom.anchoredPosition = new Vector2(0f, i * -80);
            itemList.Add(gameOverPlayerItemUI);
        }
    }

    public override void ShowUI()
    {
        base.ShowUI();
        AddListener();
        // All badges and the panel stay hidden until result data arrives.
        img_4.color = (img_3.color = (img_2.color = (img_1.color = Color.clear)));
        panel.gameObject.SetActive(false);
    }

    public override void HideUI()
    {
        base.HideUI();
        RemoveListener();
    }

    protected override void AddListener()
    {
        // Removing first keeps repeated ShowUI calls from registering the handlers twice.
        RemoveListener();
        eventMgr.AddListener("RENDER_OVER_DATA", OnRenderOverDataHandle);
        btn_next.onClick.AddListener(OnBtnNextClick);
        btn_shard.onClick.AddListener(OnBtnShareClick);
    }

    protected override void RemoveListener()
    {
        eventMgr.RemoveListener("RENDER_OVER_DATA", OnRenderOverDataHandle);
        // btn_close has all its listeners cleared because its handler, NextRound or OverGame, is
        // added anew for each result.
        btn_close.onClick.RemoveAllListeners();
        btn_next.onClick.RemoveListener(OnBtnNextClick);
        btn_shard.onClick.RemoveListener(OnBtnShareClick);
    }

    private void OnBtnNextClick()
    {
        // Does the same as NextRound, without the forced garbage collection.
        MusicManager.PlayAudio("按钮");
        BaseSingle<UIManager>.GetInstance().HideUI("GameOverUI");
        BaseSingle<NetworkManager>.GetInstance().SendMessage(4002, 0, 0);
        eventMgr.Send("ROOM_RENDER_PLAYER");
    }

    public void OnBtnShareClick()
    {
        // Presses within one second of the last accepted share, measured in unscaled real time,
        // are ignored.
        if (Time.realtimeSinceStartup - shardTime < 1f)
        {
            return;
        }
        shardTime = Time.realtimeSinceStartup;
        MusicManager.PlayAudio("按钮");
        GameRunner.CurrMainRunner.StartCoroutine(BaseSingle<LoginManager>.GetInstance().ShareOverChat());
    }

    private void OnRenderOverDataHandle(EventData e)
    {
        // All four rows are cleared first, so rows beyond the player count stay blank.
        CleanItem();
        HPGameOverRes hPGameOverRes = e.GetParameter<HPGameOverRes>("res");
        BaseSingle<GameManager>.GetInstance().GetMySelfGameInfo().cards.Clear();
        string text = string.Empty;


        // The header shows the date, the room number, and the current and total rounds.
        text += string.Format("{0}   房间号{1}   局数：{2}/{3}", new object[]
        {
            hPGameOverRes.date,
            hPGameOverRes.roomNo,
            hPGameOverRes.currRound,
            hPGameOverRes.totalRound
        });
        txt_info.text = text;
        // While rounds remain, close and next lead to the next round. After the last round, close
        // returns to the menu and share is offered.
        if (hPGameOverRes.currRound < hPGameOverRes.totalRound)
        {
            btn_close.onClick.AddListener(NextRound);
            btn_shard.gameObject.SetActive(false);
            btn_next.gameObject.SetActive(true);
        }
        else
        {
            btn_close.onClick.AddListener(OverGame);
            btn_shard.gameObject.SetActive(true);
            btn_next.gameObject.SetActive(false);
        }
        // Types 1 and 2 light img_1 and img_2, type 6 lights img_4, and types 3 to 5 or any other
        // value light img_3.
        switch (hPGameOverRes.type)
        {
            case 1:
                img_1.color = Color.white;
                break;
            case 2:
                img_2.color = Color.white;
                break;
            case 3:
            case 4:
            case 5:
                img_3.color = Color.white;
                break;
            case 6:
                img_4.color = Color.white;
                break;
            default:
                img_3.color = Color.white;
                break;
        }
        List<PlayerResultInfo> players = hPGameOverRes.players;
        for (int i = 0; i < players.Count; i++)
        {
            RoomPlayerInfo roomPlayerInfo = BaseSingle<GameManager>.GetInstance().GetRoomPlayerInfo(players[i].uid);
            GamePlayerInfo gamePlayerInfo = BaseSingle<GameManager>.GetInstance().GetGamePlayerInfo(players[i].uid);
            // Only players found in the room get their score and winLevel updated. The row is
            // still drawn from the stored winLevel.
            if (roomPlayerInfo != null)
            {
                roomPlayerInfo.score = players[i].totalScore;
                gamePlayerInfo.winLevel = players[i].winLevel;
            }
            itemList[i].RenderView(players[i], gamePlayerInfo.winLevel - 1);
            // Stopping after the fourth row keeps i within itemList, so any further players are
            // not shown.
            if (i >= 3)
            {
                break;
            }
        }
        // For these end types the revealed cards are shown first on the pop layer. The results
        // panel stays hidden until "TAN_PAI_OVER".
        if (hPGameOverRes.cards.Count > 0 && (hPGameOverRes.type == (int)GameOverType.Roundtimeover || hPGameOverRes.type == (int)GameOverType.OverAllEvent))
        {
            BaseSingle<UIManager>.GetInstance().ShowUI("ShowCardUI", BaseSingle<UIManager>.GetInstance().PopLayer);
            EventData eventData = new EventData("RENDER_TAN_PAI");
            eventData.SetParameter("list", hPGameOverRes.cards);
            eventData.SetParameter("type", hPGameOverRes.type);
            eventData.Send();
            // The handler removes itself, so it runs once for each result.
            eventMgr.AddListener("TAN_PAI_OVER", OnTanPaiOverHandle);
        }
        else
        {
            panel.gameObject.SetActive(true);
        }
    }

    private void NextRound()
    {
        BaseSingle<UIManager>.GetInstance().HideUI("GameOverUI");
        BaseSingle<NetworkManager>.GetInstance().SendMessage(4002, 0, 0);
        eventMgr.Send("ROOM_RENDER_PLAYER");
        GC.Collect();
    }

    private void OverGame()
    {
        // Clears the game data, closes every UI, opens the main menu and sets the state to Idle.
        BaseSingle<GameManager>.GetInstance().ClenaUpData();
        BaseSingle<UIManager>.GetInstance().HideAllUI();
        BaseSingle<UIManager>.GetInstance().ShowUI("MainMenuUI");
        BaseSingle<GameManager>.GetInstance().gameState = GameState.Idle;
        GC.Collect();
    }

    private void OnTanPaiOverHandle(EventData e)
    {
        eventMgr.RemoveListener("TAN_PAI_OVER", OnTanPaiOverHandle);
        BaseSingle<UIManager>.GetInstance().HideUI("ShowCardUI");
        panel.gameObject.SetActive(true);
    }

    private void CleanItem()
    {
        foreach (GameOverPlayerItemUI item in itemList)
        {
            item.CleanView();
        }
    }
}
