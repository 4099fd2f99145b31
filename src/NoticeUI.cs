/*
 * Shows a popup marquee fed by a static queue of notices. ShowNoticeUI gives each notice three
 * showings, optionally clears the queue, appends the batch and opens this panel on the PopLayer.
 * SetNoticeInfo takes the head of the queue, places it past the right edge and puts it back at the
 * end while showings remain. NoticeRunnerHandle scrolls the text left and pulls the next notice
 * once x is 0 or less, and the panel hides itself when the queue is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

#region 消息盒子

public class NoticeUI : BaseUI
{
    private static NoticeUI Instance;
    public const string UIName = "NoticeUI";
    /// <summary>
    /// 显示公告
    /// </summary>
    /// <param name="list">公告列表</param>
    /// <param name="isClean">显示当前新公告时，是否放弃其他公告</param>
    public static void ShowNoticeUI(List<Extra.NoticeInfo> list, bool isClean = false)
    {
        // The queue changes and the ShowUI call run inside the GameRunner callback, not directly
        // in this method.
        GameRunner runner = new GameRunner((t) =>
        {
            if (isClean)
            {
                noticeList.Clear();
            }
            foreach (Extra.NoticeInfo info in list)
            {
                // times is written onto the caller's own objects, so each notice in this batch
                // shows three times before it leaves the queue.
                info.times = 3;
            }
            noticeList.AddRange(list);
            BaseSingle<UIManager>.GetInstance().ShowUI(UIName, BaseSingle<UIManager>.GetInstance().PopLayer);
        }, 0);
        runner.Start();
    }

    private Text txt_notice;
    private GameRunner noticeRunner;
    private int noticeIndex;
    /// <summary>
    /// The queue is static, so notices queued through the static ShowNoticeUI are shared by every
    /// instance.
    /// </summary>
    private static List<Extra.NoticeInfo> noticeList = new List<Extra.NoticeInfo>();
    public NoticeUI(GameObject _assets) : base(_assets)
    {
    }

    protected override void InitUI()
    {
        base.InitUI();
        Transform notice = GetComponentByChild<Transform>("noticeCon");
        txt_notice = UIUtility.GetComponentByChild<Text>(notice, "txt_notice");
        noticeRunner = new GameRunner(NoticeRunnerHandle, 0, 0);
        Instance = this;
    }

    void NoticeRunnerHandle(float t)
    {
        if (txt_notice.rectTransform.anchoredPosition.x <= 0)
        {
            SetNoticeInfo();
        }
        else
        {
            Vector2 v2 = txt_notice.rectTransform.anchoredPosition;
            v2.x -= t * 100;
            txt_notice.rectTransform.anchoredPosition = v2;
        }
    }

    void SetNoticeInfo()
    {
        if (noticeList.Count > 0)
        {
            Extra.NoticeInfo info = noticeList[0];
            // A notice queued with times 3 shows once, drops to 2 and moves to the back. After its
            // third showing times is 0 and it is not re-added. With two notices A and B, the order
            // is A, B, A, B, A, B.
            info.times--;
            txt_notice.text = info.notice;
            txt_notice.rectTransform.sizeDelta = new Vector2(txt_notice.preferredWidth, 24);
            txt_notice.rectTransform.anchoredPosition = new Vector2((txt_notice.transform.parent as RectTransform).sizeDelta.x + txt_notice.preferredWidth, 0);
            noticeList.RemoveAt(0);
            if (info.times > 0)
            {
                noticeList.Add(info);
            }
        }
        else
        {
            // An empty queue closes the panel, and HideUI then stops noticeRunner.
            BaseSingle<UIManager>.GetInstance().HideUI(UIName);
        }
    }

    public override void ShowUI()
    {
        base.ShowUI();
        noticeRunner.Start();
        // Calling this at once places the first notice before the runner's first tick. With an
        // empty queue, the panel hides immediately.
        SetNoticeInfo();
    }
    public override void HideUI()
    {
        base.HideUI();
        noticeRunner.Stop();
    }

}
#endregion
