/*
 * Shows a scrolling list of the player's own rooms, which arrive through the "RENDER_OWN_ROOM"
 * event. Showing the panel and pressing refresh both send network message 2007 with two zero
 * arguments. A GameRunner with an empty callback is used only as a cooldown for the refresh
 * button. Item views are pooled in itemList and reused from one render to the next.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MainMenuLeftUI : BaseUI
{
    private Button btn_refresh;
    private ScrollRect scrView;
    private RectTransform scrCon;
    private List<FriendItemUI> itemList;
    private GameRunner refreshCDRunner;
    public MainMenuLeftUI(GameObject _assets) : base(_assets)
    {
    }
    protected override void InitUI()
    {
        base.InitUI();
        btn_refresh = GetComponentByChild<Button>("btn_refresh");
        scrView = GetComponentByChild<ScrollRect>("Scroll");
        scrCon = UIUtility.GetComponentByChild<RectTransform>(scrView.transform, "scrCon");
        itemList = new List<FriendItemUI>();
        // The callback does nothing. Only IsRunning is read, and while it is true
        // OnBtnRefreshClickHandle blocks another refresh request.
        refreshCDRunner = new GameRunner(delegate (float t) { }, 5);
    }
    public override void ShowUI()
    {
        base.ShowUI();
        AddListener();
        BaseSingle<NetworkManager>.GetInstance().SendMessage(2007, 0, 0);
    }
    public override void HideUI()
    {
        base.HideUI();
        RemoveListener();
        refreshCDRunner.Stop();
    }
    protected override void AddListener()
    {
        // Removing first keeps a single registration of each handler, even if ShowUI runs twice
        // without a HideUI in between.
        RemoveListener();
        eventMgr.AddListener("RENDER_OWN_ROOM", OnRenderOwnRoomHandle);
        btn_refresh.onClick.AddListener(OnBtnRefreshClickHandle);
    }
    protected override void RemoveListener()
    {
        eventMgr.RemoveListener("RENDER_OWN_ROOM", OnRenderOwnRoomHandle);
        btn_refresh.onClick.RemoveListener(OnBtnRefreshClickHandle);
    }
    //刷新
    void OnBtnRefreshClickHandle()
    {
        // While the cooldown runner is running, a click only shows a tip and no request is sent.
        if (!refreshCDRunner.IsRunning)
        {
            BaseSingle<NetworkManager>.GetInstance().SendMessage(2007, 0, 0);
            refreshCDRunner.Start();
        }
        else
        {
            TipsUI.ShowTips("操作太频密");
        }
    }
    void OnRenderOwnRoomHandle(EventData e)
    {
        CleanItem();
        List<Player.OwnRoomInfo> list = e.GetParameter<List<Player.OwnRoomInfo>>("list");
        for (int i = 0; i < list.Count; i++)
        {
            FriendItemUI item;
            // New items are created only when there are more rows than pooled items. For example,
            // with 3 pooled items and 5 rows, rows 0 to 2 reuse pooled items and rows 3 and 4
            // instantiate new ones. Extra pooled items stay hidden after CleanItem.
            if (i + 1 > itemList.Count)
            {
                item = new FriendItemUI(GameObject.Instantiate(Resources.Load<GameObject>("UI/FriendItemUI")));
                item.transfrom.SetParent(scrCon);
                itemList.Add(item);
            }
            else
            {
                item = itemList[i];
            }
            // Each row sits 82 units below the previous one, so row 2 is at y = -164. The content
            // height set afterwards is the row count times 82; for example, 5 rows give 410, which
            // lets the ScrollRect reach the last row.
            item.transfrom.anchoredPosition = new Vector2(0, -i * 82);
            item.transfrom.localScale = Vector3.one;
            item.ShowUI();
            item.SetData(list[i]);
        }
        scrCon.sizeDelta = new Vector2(0, list.Count * 82);
    }

    /// <summary>
    /// Hides every pooled item without destroying it, so the next render can reuse the objects.
    /// </summary>
    void CleanItem()
    {
        foreach (FriendItemUI item in itemList)
        {
            item.HideUI();
        }
    }
}
