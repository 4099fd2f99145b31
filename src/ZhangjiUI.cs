/*
 * Record list window that loads player records page by page into a scroll view. ShowUI resets the
 * view to the top, requests page 1 from PlayerManager and starts a GameRunner. Records arrive
 * through the RENDER_RECORD_ITEM event and are appended as rows. Each mouse release while the list
 * is pulled past its bottom asks for the next page. HideUI unsubscribes, cleans up the rows and
 * stops the runner.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using Player;

public class ZhangjiUI : BaseUI {

    public const string UIName = "ZhangjiUI";
    private Button btn_close;

    private ScrollRect scrView;
    private RectTransform scrCon;
	private List<ZhangjiItemUI> itemList;
    // 页码
    private int currPage;

    private GameRunner runner;

    public ZhangjiUI(GameObject _assets) : base(_assets) { }

    protected override void InitUI() {
        base.InitUI();
        btn_close = GetComponentByChild<Button>("btn_close");
		scrView = GetComponentByChild<ScrollRect>("Scroll View");
		scrCon = UIUtility.GetComponentByChild<RectTransform>(scrView.transform, "scrCon");
		itemList = new List<ZhangjiItemUI>();

		runner = new GameRunner(RunnerHandle, 0, 0);
    }

	void RunnerHandle(float t)
	{
		if(Input.GetMouseButtonUp(0))
		{
			// The threshold shrinks as rows accumulate: 30 rows give 0.1. A release with the
			// normalized position below -0.1, an overscroll past the bottom, then requests the
			// next page while currPage is below totalPage. With no rows the threshold is infinite
			// and nothing is requested.
			float vertical = 3f / itemList.Count;
			if(scrView.verticalNormalizedPosition < -vertical && currPage < PlayerManager.GetInstance().totalPage)
			{
				currPage += 1;
				PlayerManager.GetInstance().GetRecordItemList(currPage);
			}
		}
	}

    public override void ShowUI() {
        base.ShowUI();
        AddListener();

		scrView.verticalNormalizedPosition = 1;
		currPage = 1;
        PlayerManager.GetInstance().GetRecordItemList(currPage);

		runner.Start();
    }

    public override void HideUI() {
        base.HideUI();
        RemoveListener();
		CleanItem ();

		runner.Stop();
    }

    protected override void AddListener() {
        // Removing the handlers first keeps repeated ShowUI calls from registering them twice.
        RemoveListener();
        btn_close.onClick.AddListener(OnBtnCloseClick);
        // 渲染条目
        eventMgr.AddListener("RENDER_RECORD_ITEM", OnRenderItemHandle);
    }

    protected override void RemoveListener() {
        btn_close.onClick.RemoveListener(OnBtnCloseClick);
        // 渲染条目
		eventMgr.RemoveListener("RENDER_RECORD_ITEM", OnRenderItemHandle);
    }

    private void OnBtnCloseClick() {
		MusicManager.PlayAudio("关闭按钮");
        BaseSingle<UIManager>.GetInstance().HideUI(UIName);
    }

    // 渲染条目
    private void OnRenderItemHandle(EventData e) {
        List<PlayerRecord> list  = e.GetParameter<List<PlayerRecord>>("list");
        GameObject itemResource  = Resources.Load<GameObject>("UI/ZhangjiItemUI");
        for(int i = 0; i < list.Count; i++) {
            ZhangjiItemUI item = new ZhangjiItemUI(GameObject.Instantiate(itemResource));
			item.ShowUI();
			item.SetParent(scrCon);
            item.SetData(list[i]);
			// Rows stack downward 82 units apart, placed by the count before each is added, so the
			// fifth row sits at -328.
			item.transfrom.anchoredPosition = new Vector2(0, (-82) * itemList.Count);
			itemList.Add(item);
        }
		// The content height tracks the total count at the items' spacing. For example, 10 items
		// give 820.
		scrCon.sizeDelta = new Vector2 (0, 82 * itemList.Count);
    }

	void CleanItem(){
		foreach (ZhangjiItemUI ui in itemList) {
			ui.CleanUp ();
		}
		itemList.Clear ();
	}
}
