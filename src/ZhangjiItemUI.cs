/*
 * Fills one row of a match-record list from a PlayerRecord and lets the player request that
 * match's replay. SetData stores the record, which the replay handler later reads for its roomId,
 * and CleanUp drops it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Player;

public class ZhangjiItemUI : BaseUI
{
    Text txt_result;
    Text txt_room;
    Text txt_score1;   
    Text txt_score2;   
    Text txt_score3;   
    Text txt_score4;
    Text txt_date;

    /// <summary>
    /// Index i holds the name and score Text for the i-th player, built in InitUI from txt_name1 to
    /// txt_name4 and txt_score1 to txt_score4.
    /// </summary>
    List<Text> txtPlayer;
    List<Text> txtScore;
   
    Button btn_replay;
    
    Player.PlayerRecord data;
    public ZhangjiItemUI( GameObject _assets) : base(_assets)
	{
		
	}

    protected override void InitUI()
    {
        base.InitUI();

        txt_result = base.GetComponentByChild<Text>("txt_result");

        txt_room = base.GetComponentByChild<Text>("txt_room");

        txt_score1 = base.GetComponentByChild<Text>("txt_score1");
        txt_score2 = base.GetComponentByChild<Text>("txt_score2");
        txt_score3 = base.GetComponentByChild<Text>("txt_score3");
        txt_score4 = base.GetComponentByChild<Text>("txt_score4");

        txt_date = base.GetComponentByChild<Text>("txt_date");

        this.btn_replay = base.GetComponentByChild<Button>("btn_replay");
              
        this.txtScore = new List<Text>();
        txtScore.Add(txt_score1);
        txtScore.Add(txt_score2);
        txtScore.Add(txt_score3);
        txtScore.Add(txt_score4);

        this.txtPlayer = new List<Text>();

        for (int i = 1; i < 5; i++)
        {
            txtPlayer.Add(GetComponentByChild<Text>("txt_name"+i));
        }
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
    }
    protected override void AddListener()
    {
        RemoveListener();
        btn_replay.onClick.AddListener(OnBtnReplayClickHandle);
    }
    protected override void RemoveListener()
    {
        btn_replay.onClick.RemoveListener(OnBtnReplayClickHandle);
    }

    void OnBtnReplayClickHandle()
    {
        // Requests the replay for the stored record's roomId as message 2006 and shows the loading
        // UI; SetData must have run first.
        HPPlayerVideo info = new HPPlayerVideo();
        info.roomId = data.roomId;
        BaseSingle<NetworkManager>.GetInstance().SendMessage(2006,info);
        LoadUI.ShowLoadingUI("加载中");
    }

    public void SetData(Player.PlayerRecord da)
    {
        data = da;
        txt_room.text = da.roomNo + "";
        // At most four players fill the four slots.
        for (int i = 0; i < da.players.Count; i++)
        {
            if (i >= 4)
            {
                return;
            }
            txtPlayer[i].text = da.players[i].name;
            // Scores arrive as strings and are parsed only to decide the sign prefix: "15" shows
            // "+15", while "0" and "-3" are shown unchanged.
            if (int.Parse(da.players[i].score) > 0)
            {
                txtScore[i].text = "+" + da.players[i].score;
            }
            else
            {
                txtScore[i].text = da.players[i].score;
            }

        }
        string s = da.date;
        // Each space in the date becomes a line break, so a date and time separated by one space
        // show on two lines.
        s = s.Replace(" ", "\n");
        txt_date.text = s;
    }
    public override void CleanUp()
    {
        base.CleanUp();
        data = null;
    }




}
