/*
 * Builds the replay's game-over panel from JSON: a time line, one of four result images chosen by
 * the win code, and up to four player rows. The static ShowReplayViewGameOverUI instantiates the
 * panel prefab, parents it to UIManager's UI layer, shows it and renders the data. The close and
 * next buttons each dispatch an EventData carrying a ReplayViewGameOverResult through the shared
 * OnResult dispatcher and then hide the panel. Button listeners are attached on show and detached
 * on hide.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>
/// 游戏结束回放界面
/// </summary>
public class ReplayViewGameOverUI : BaseUI{
    private static ReplayViewGameOverUI Instance;
    private static EventDispatcher<EventData> onResultDispatcher;
    /// <summary>
    /// 面板
    /// </summary>
    private RectTransform panel;
    /// <summary>
    /// 分享按钮
    /// </summary>
    private Button btn_shard;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private Button btn_close;
    /// <summary>
    /// 下一局按钮
    /// </summary>
    private Button btn_next;
    /// <summary>
    /// 内容文本
    /// </summary>
    private Text txt_info;

    private Image img_1;
    private Image img_2;
    private Image img_3;
    private Image img_4;
    private RectTransform con;
    private List<GameOverPlayerItemUI> itemList;
    public ReplayViewGameOverUI(GameObject _assets)
        : base(_assets)
    {
    }

    public static void ShowReplayViewGameOverUI(LitJson.JsonData data) {
        var obj = new ReplayViewGameOverUI(GameObject.Instantiate(Resources.Load<GameObject>("UI/GameOverUI")));
        // These lines go through the static Instance, which InitUI assigns, rather than through
        // obj, so they reach the new panel only when InitUI has run during construction.
        Instance.transfrom.SetParent(BaseSingle<UIManager>.GetInstance().UILayer, false);
        Instance.ShowUI();
        Instance.RenderPanel(data);
    }

    public static EventDispatcher<EventData> OnResult
    {
        get
        {
            // The dispatcher is created on first access and is shared by every panel.
            if (onResultDispatcher == null)
            {
                onResultDispatcher = new EventDispatcher<EventData>();
            }
            return onResultDispatcher;
        }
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
        panel.gameObject.SetActive(true);
        
        // The share button is hidden and gets no listener.
        btn_shard.gameObject.SetActive(false);

        Instance = this;
    }
    private void CreateItem()
    {
        itemList = new List<GameOverPlayerItemUI>();
        GameOverPlayerItemUI item;
        GameObject obj = Resources.Load<GameObject>("UI/GameOverPlayerItemUI");
        for (int i = 0; i < 4; i++)
        {
            item = new GameOverPlayerItemUI(GameObject.Instantiate(obj));
            item.SetParent(con);
            // Rows are stacked 80 units apart going down: y = 0, -80, -160 and -240.
            item.transfrom.anchoredPosition = new Vector2(0, i * -80f);
            itemList.Add(item);
        }
    }

    public override void ShowUI()
    {
        base.ShowUI();
        AddListener();
        // All result images are made transparent on each show, so only the one RenderPanel lights
        // stays visible.
        img_1.color = img_2.color = img_3.color = img_4.color = Color.clear;
    }

    public override void HideUI()
    {
        base.HideUI();
        RemoveListener();
    }

    protected override void AddListener()
    {
        // Removing first keeps repeated ShowUI calls from registering each handler more than once.
        RemoveListener();
        btn_next.onClick.AddListener(OnBtnNextClick);
        btn_close.onClick.AddListener(OnBtnCloseClickHandle);
    }

    protected override void RemoveListener()
    {
        btn_next.onClick.RemoveListener(OnBtnNextClick);
        btn_close.onClick.RemoveListener(OnBtnCloseClickHandle);
    }

    private void OnBtnCloseClickHandle()
    {
        MusicManager.PlayAudio("按钮");
        //分发事件
        EventData data = new EventData();
        // Listeners get the result under the key "res" before the panel hides.
        data.SetParameter("res", ReplayViewGameOverResult.Close);
        onResultDispatcher.Dispatcher(data);
        data.CleanUp();
        HideUI();
    }

    private void OnBtnNextClick() {
        MusicManager.PlayAudio("按钮");
        //分发事件
        EventData data = new EventData();
        data.SetParameter("res", ReplayViewGameOverResult.Next);
        onResultDispatcher.Dispatcher(data);
        data.CleanUp();
        HideUI();
    }

    public void RenderPanel(LitJson.JsonData data)
    {
        string info = string.Empty;
        info += data["time"].ToString();
        txt_info.text = info;

        //结果
        int win = int.Parse(data["win"].ToString());
        // Win code mapping: 1 lights img_1, 2 lights img_2 and 6 lights img_4; 3, 4, 5 or any
        // other value lights img_3.
        switch (win)
        {
            case 1:
                this.img_1.color = Color.white;
                break;
            case 2:
                this.img_2.color = Color.white;
                break;
            case 3:
            case 4:
            case 5:
                this.img_3.color = Color.white;
                break;
            case 6:
                this.img_4.color = Color.white;
                break;
            default:
                this.img_3.color = Color.white;
                break;
        }

        //玩家
        LitJson.JsonData players = data["players"];
        // Every row is cleared first, so rows beyond the player count stay empty.
        CleanItem();

        for (int i = 0; i < players.Count; i++)
        {
            itemList[i].RenderView(players[i],win);
            // The break after index 3 caps rendering at the four rows: with six players, indices 0
            // to 3 are drawn; with two, only rows 0 and 1 are.
            if (i >= 3) break;
        }
    }

    private void CleanItem()
    {
        foreach (GameOverPlayerItemUI item in itemList)
        {
            item.CleanView();
        }
    }
}
