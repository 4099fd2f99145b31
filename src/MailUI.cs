/*
 * Paged notice list. On show, MailUI asks MailManager for page 1, and each RENDER_MAIL_ITEM event
 * appends one MailItemUI row per MailInfo below the existing rows. A per-update runner checks on
 * mouse release whether the list has been pulled past its bottom and then requests the next page,
 * up to MailManager.totalPage. HideUI destroys the rows and stops the runner, so each showing
 * starts from an empty list.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using Extra;

/// <summary>
/// 公告 信件
/// </summary>
public class MailItemUI : BaseUI
{
    Text txt_info;
    Text txt_date;

    public MailItemUI(GameObject _assets)
        : base(_assets)
    {
    }

    protected override void InitUI()
    {
        base.InitUI();
        txt_date = GetComponentByChild<Text>("txt_date");
        txt_info = GetComponentByChild<Text>("txt_info");
    }

    /// <summary>
    /// Shows the content and time strings as given.
    /// </summary>
    public void SetData(MailInfo info)
    {
        txt_info.text = info.content;
        txt_date.text = info.time;
    }
}

/// <summary>
/// 公告 信件
/// </summary>
public class MailUI : BaseUI
{
    public const String UIName = "MailUI";

    Button btn_close;

    ScrollRect scrView;
    RectTransform scrCon;

    List<MailItemUI> itemList;
    int currPage;
    GameRunner runner;

    public MailUI(GameObject _assets)
        : base(_assets)
    {
    }

    protected override void InitUI()
    {
        base.InitUI();

        btn_close = GetComponentByChild<Button>("btn_close");

        scrView = GetComponentByChild<ScrollRect>("Scroll View");
        scrCon = scrView.transform.GetComponentByChild<RectTransform>("scrCon");

        itemList = new List<MailItemUI>();

        runner = new GameRunner((t) => {
            if (Input.GetMouseButtonUp(0)) {
                // The threshold scales with the row count: 30 rows give -0.1. With no rows, 3 / 0f
                // is infinity and the check cannot pass, so paging starts only after a page has
                // rendered.
                float normalized = 3 / (float)itemList.Count;
                if (scrView.verticalNormalizedPosition < -normalized && currPage < BaseSingle<MailManager>.GetInstance().totalPage) {
                    // 拉到底部 发送信息获得下一页
                    currPage++;
                    BaseSingle<MailManager>.GetInstance().GetMailItemList(currPage);
                }
            }
        }, 0.0f, 0.0f);
    }

    public override void ShowUI() {
        base.ShowUI();
        AddListener();
        // 1 is the top of a vertical ScrollRect.
        scrView.verticalNormalizedPosition = 1;
        currPage = 1;
        BaseSingle<MailManager>.GetInstance().GetMailItemList(currPage);
        runner.Start();
    }

    public override void HideUI()
    {
        base.HideUI();
        RemoveListener();
        CleanItem();
        runner.Stop();
    }

    protected override void AddListener()
    {
        RemoveListener();
        btn_close.onClick.AddListener(OnBtnCloseClick);
        eventMgr.AddListener("RENDER_MAIL_ITEM", OnRenderItemHandle);
    }

    protected override void RemoveListener()
    {
        btn_close.onClick.RemoveListener(OnBtnCloseClick);
        eventMgr.RemoveListener("RENDER_MAIL_ITEM", OnRenderItemHandle);
    }

    void OnRenderItemHandle(EventData e) {
        List<MailInfo> list = e.GetParameter<List<MailInfo>>("list");

        // The prefab is loaded once per event and instantiated once per row.
        GameObject obj = Resources.Load<GameObject>("UI/MailItemUI");

        for (int i = 0; i < list.Count; i++) {
            MailItemUI mailItemUI = new MailItemUI(GameObject.Instantiate(obj));
            mailItemUI.SetParent(scrCon);
            mailItemUI.SetData(list[i]);
            // Rows are 74 units apart: row n sits at y = -74 * n, and the content height below
            // grows to 74 * count so the scroll range covers every row.
            mailItemUI.transfrom.anchoredPosition = new Vector2(0, -74*itemList.Count);
            itemList.Add(mailItemUI);
        }
        scrCon.sizeDelta = new Vector2(0, 74*itemList.Count);
    }

    void OnBtnCloseClick()
    {
        MusicManager.PlayAudio("关闭按钮");
        BaseSingle<UIManager>.GetInstance().HideUI(UIName);
    }

    /// <summary>
    /// Each row is cleaned up before the list is cleared, so the next render starts again at y = 0.
    /// </summary>
    void CleanItem() {
        foreach (var item in itemList) {
            item.CleanUp();
        }
        itemList.Clear();
    }
}
