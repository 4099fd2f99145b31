/*
 * Shows one player's name and round score as a plus or minus image followed by the score's
 * magnitude. It updates on "GAME_REFRESH_SCORE" (scores carried in the event) and
 * "GAME_RENDER_SCORE" (scores read from GameManager). Both handlers find the player by comparing
 * room player names with the displayed name, so Name must be set before scores can apply.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Room;
using Game;
using LitJson;

public class PlayerScoreUI : BaseUI
{
    Text txt_name;
    Image img_add;
    Image img_sub;
    /// <summary>
    /// Digit display fed the absolute score, with the "num2" assets from AssetsManager.
    /// </summary>
    NumUI num;
    /// <summary>
    /// 玩家一局信息
    /// </summary>
    /// <param name="_assets"></param>
    public PlayerScoreUI(GameObject _assets) : base(_assets)
    {
    }

    protected override void InitUI()
    {
        base.InitUI();
        txt_name = GetComponentByChild<Text>("txt_name");
        img_add = GetComponentByChild<Image>("img_add");
        img_sub = GetComponentByChild<Image>("img_sub");
        // The digits live at the child path numCon/num.
        Transform trans = transfrom.Find("numCon");
        trans = trans.Find("num");
        num = new NumUI(trans.gameObject);
        num.SetAssets(AssetsManager.animDic["num2"]);
        // Listeners are registered once, when the view is built, and the display starts at plus
        // zero.
        AddListener();
        InitScore();
    }

    protected override void AddListener()
    {
        eventMgr.AddListener("GAME_REFRESH_SCORE", OnGameUpdateHandle);
        eventMgr.AddListener("GAME_RENDER_SCORE", OnRenderScore);
    }
    /// <summary>
    /// Every room player whose name equals Name updates the score, so if two players share a name
    /// the last one visited wins.
    /// </summary>
    void OnRenderScore(EventData e)
    {
        Dictionary<string, RoomPlayerInfo> roomPlayerDic = GameManager.GetInstance().roomPlayerDic;
        foreach (RoomPlayerInfo info in roomPlayerDic.Values)
        {
            if (info.name == Name)
            {
                GamePlayerInfo gamePlayerInfo = GameManager.GetInstance().GetGamePlayerInfo(info.uid);
                SetScore(gamePlayerInfo.score);
            }
        }
    }

    void OnGameUpdateHandle(EventData eda)
    {
        HPGameScoreRes res = eda.GetParameter<HPGameScoreRes>("res");
        foreach (var item in res.players)
        {
            // Looks up the room player by uid, then compares by name rather than by uid.
            RoomPlayerInfo roomPlayerInfo = GameManager.GetInstance().GetRoomPlayerInfo(item.uid);
            if (roomPlayerInfo.name == Name)
            {
                SetScore(item.score);
            }
        }
    }

    /// <summary>
    /// 昵称
    /// </summary>
    public string Name
    {
        // Backed directly by the text field, so CleanView's empty string also clears the name that
        // events are matched against.
        set
        {
            txt_name.text = value;
        }
        get
        {
            return txt_name.text;
        }
    }
    /// <summary>
    /// 设置分数
    /// </summary>
    /// <param name="i"></param>
    public void SetScore(int i)
    {
        // Zero counts as positive. For example, -15 shows the minus image and 15.
        if (i >= 0)
        {
            img_add.color = Color.white;
            img_sub.color = Color.clear;
        }
        else
        {
            img_add.color = Color.clear;
            img_sub.color = Color.white;
        }
        num.gameObject.SetActive(true);
        num.ChangeNum(Mathf.Abs(i));
    }
    /// <summary>
    /// 初始化分数
    /// </summary>
    public void InitScore()
    {
        img_add.color = Color.white;
        img_sub.color = Color.clear;
        num.gameObject.SetActive(true);
        num.SetNum(0);
    }

    public void CleanView()
    {
        // Clears the name and hides both signs and the digits; SetScore or InitScore shows the
        // digits again.
        txt_name.text = string.Empty;
        img_add.color = img_sub.color = Color.clear;
        num.gameObject.SetActive(false);
    }
}
