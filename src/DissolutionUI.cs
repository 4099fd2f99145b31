/*
 * Shows a room dissolution request: which players have agreed, a countdown, and yes and no buttons
 * that send HPRoomAskExit with message 3008. The panel fills itself when the
 * REFRESH_DISSOLUTION_UI event arrives, reading the GameManager's ExitRes, and then starts a
 * GameRunner whose handler counts that same object's dismissTime down and rewrites the text. The
 * runner stops when ExitRes is null, when the time reaches zero, or when the panel hides.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class DissolutionUI : BaseUI
{
    public const string UIName = "DissolutionUI";
    /// <summary>
    /// 同意按钮
    /// </summary>
    private Button btn_yes;

    /// <summary>
    /// 拒绝按钮
    /// </summary>
    private Button btn_no;

    /// <summary>
    /// 提示
    /// </summary>
    private Text txt;

    /// <summary>
    /// 倒计时
    /// </summary>
    private GameRunner runner;
    public DissolutionUI(GameObject _assets) : base(_assets) { }

    protected override void InitUI()
    {
        base.InitUI();
        btn_yes = GetComponentByChild<Button>("btn_yes");
        btn_no = GetComponentByChild<Button>("btn_no");
        txt = GetComponentByChild<Text>("txt");
        // The runner is created once here and started only from OnRefreshUIHandle.
        runner =new GameRunner(RunnerHandle, 0, 1);
    }

    public override void ShowUI()
    {
        base.ShowUI();
        AddListener();
    }

    public override void HideUI()
    {
        base.HideUI();
        RemoveListener();
        // The countdown stops with the panel; the refresh that follows every show starts it again.
        runner.Stop();
    }

    protected override void AddListener()
    {
        RemoveListener();
        // The refresh event is registered only while the panel is shown, so refreshes raised while
        // it is hidden are not handled.
        eventMgr.AddListener("REFRESH_DISSOLUTION_UI", OnRefreshUIHandle);
        btn_yes.onClick.AddListener(OnBtnYesClick);
        btn_no.onClick.AddListener(OnBtnNoClick);
    }

    protected override void RemoveListener()
    {
        eventMgr.RemoveListener("REFRESH_DISSOLUTION_UI", OnRefreshUIHandle);
        btn_yes.onClick.RemoveListener(OnBtnYesClick);
        btn_no.onClick.RemoveListener(OnBtnNoClick);
    }

    /// <summary>
    /// 刷新ui数据
    /// </summary>
    /// <param name="e"></param>
    void OnRefreshUIHandle(EventData e)
    {
        // ExitRes is the GameManager's own object, and RunnerHandle later decrements its
        // dismissTime in place.
        Room.HPRoomAskExitRes info = BaseSingle<GameManager>.GetInstance().ExitRes;
        
        //解散请求方不必选择
        if (info.dismiss.IndexOf(BaseSingle<LoginManager>.GetInstance().userId) == -1)
        {
            btn_no.gameObject.SetActive(true);
            btn_yes.gameObject.SetActive(true);
        }
        else
        {
            btn_no.gameObject.SetActive(false);
            btn_yes.gameObject.SetActive(false);
        }
        // Players in dismiss for whom GetRoomPlayerInfo returns null are skipped, so the name list
        // can be shorter than dismiss.
        string infoStr = "房间解散申请中(" + info.dismissTime + "s)";
        Room.RoomPlayerInfo playerInfo = null;
        foreach (var dismissID in info.dismiss)
        {
            playerInfo = BaseSingle<GameManager>.GetInstance().GetRoomPlayerInfo(dismissID);
            if (playerInfo != null) infoStr =  infoStr+ "\n"+ playerInfo.name;
        }
        infoStr += "\n以上玩家以同意";
        txt.text = infoStr;
        // Starting the runner on each refresh continues the countdown from the dismissTime just
        // shown.
        runner.Start();
    }
    void OnBtnYesClick()
    {
        MusicManager.PlayAudio("按钮");
        Room.HPRoomAskExit info = new Room.HPRoomAskExit();
        // isAgree is 1 here and 0 in OnBtnNoClick; both send the same message 3008.
        info.isAgree = 1;
        BaseSingle<NetworkManager>.GetInstance().SendMessage(3008, info);
    }

    void OnBtnNoClick()
    {
        MusicManager.PlayAudio("按钮");
        Room.HPRoomAskExit info = new Room.HPRoomAskExit();
        info.isAgree = 0;
        BaseSingle<NetworkManager>.GetInstance().SendMessage(3008, info);
    }
    /// <summary>
    /// 倒计时
    /// </summary>
    /// <param name="t"></param>
    void RunnerHandle(float t)
    {
        Room.HPRoomAskExitRes info = BaseSingle<GameManager>.GetInstance().ExitRes;
        // A null response or spent time stops the runner, so ticks after the end change nothing.
        if (info == null)
        {
            runner.Stop();
            return;
        }
        if (info.dismissTime <= 0)
        {
            runner.Stop();
            return;
        }
        // dismissTime is decremented on the shared ExitRes: starting from 3 the ticks show 2, 1
        // and 0, and the next tick finds 0 and stops.
        info.dismissTime -= 1;
        // The text is rebuilt the same way as in OnRefreshUIHandle, so the names stay shown
        // alongside the new time.
        string infoStr = "房间解散申请中(" + info.dismissTime + "s)";
        Room.RoomPlayerInfo playerInfo = null;
        foreach (var dismissID in info.dismiss)
        {
            playerInfo = BaseSingle<GameManager>.GetInstance().GetRoomPlayerInfo(dismissID);
            if (playerInfo != null) infoStr = infoStr + "\n" + playerInfo.name;
        }
        infoStr += "\n以上玩家以同意";
        txt.text = infoStr;
    }
}
