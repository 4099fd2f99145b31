/*
 * Caches mail list pages by page number and shows them through RENDER_MAIL_ITEM events.
 * GetMailItemList answers from the cache or requests the page from the server with protocol 8002.
 * FillMail takes the response, replaces that page in the cache, updates totalPage and renders the
 * page.
 */
using System.Collections.Generic;
using UnityEngine;
using Extra;

public class  MailManager: BaseSingle<MailManager>
{

    /// <summary>
    /// The shown code only reads this flag: when it is true, the page equal to totalPage is fetched
    /// again even if it is cached.
    /// </summary>
    public bool HasNew = false;
    /// <summary>
    /// 页码数决定分页数量
    /// </summary>
    public int totalPage = 0;

    //保存本地数据
    public Dictionary<int, List<MailInfo>> mailDic = new Dictionary<int, List<MailInfo>>();

    public void FillMail(HPMailGetRes res)
    {
        // A result of 0 counts as success; any other result leaves the cache and totalPage
        // untouched and only hides the loading overlay.
        if (0 == res.result)
        {
            List<MailInfo> list;
            if (mailDic.TryGetValue(res.page, out list))
            {
                list.Clear();
                mailDic.Remove(res.page);
            }

            mailDic.Add(res.page, res.list);
            totalPage = res.total;
            var eData = new EventData("RENDER_MAIL_ITEM");
            eData.SetParameter("list", res.list);
            eData.Send();
        }

        LoadUI.HideLoadingUI();
    }

    /// <summary>
    /// 获取邮件列表
    /// </summary>
    public void GetMailItemList(int page)
    {
        List<MailInfo> list;
        if (mailDic.TryGetValue(page, out list))
        {
            // Pages below the last one are served from the cache for as long as they stay cached,
            // even while HasNew is set.
            if (HasNew && page == totalPage)
            {
                HPMailGet req = new HPMailGet();
                req.page = page;
                BaseSingle<NetworkManager>.GetInstance().SendMessage(8002, req);
                LoadUI.ShowLoadingUI("读取邮件中", -99f);
            }
            else
            {

                EventData e = new EventData("RENDER_MAIL_ITEM");
                e.SetParameter("list", list);
                e.Send();
            }
        }
        else
        {
            HPMailGet req = new HPMailGet();
            req.page = page;
            BaseSingle<NetworkManager>.GetInstance().SendMessage(8002, req);
            LoadUI.ShowLoadingUI("读取邮件中", -99f);
        }
    }
}
