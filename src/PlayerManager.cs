/*
 * Keeps one cached player profile and a page-keyed cache of match records. SetPlayerInfo stores
 * the first profile whole and afterwards merges only the fields marked as sent, then redraws the
 * open profile view for the same uid. GetRecordItemList serves a cached page through a
 * RENDER_RECORD_ITEM event, or requests it with message 2002 and shows a loading view.
 * FillPlayerRecord is the reply path: it stores the page, updates totalPage, fires the same event
 * and hides the loading view.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 玩家信息管理
/// </summary>
public class PlayerManager : BaseSingle<PlayerManager> {

	Player.PlayerInfo playerInfo;

	//查看了战绩
	public bool HasNew = false;
	//战绩总页数
	public int totalPage;
	//战绩dic
	public Dictionary<int, List<Player.PlayerRecord>> recordDic = new Dictionary<int, List<Player.PlayerRecord>>();

	//设置玩家信息
	public void SetPlayerInfo(Player.PlayerInfo info){

		if (playerInfo == null) {
			// The first profile is kept by reference, so later merges write into that same object.
			playerInfo = info;
		} else {
			// Only fields marked as sent are merged, so an update carrying just roomNo leaves
			// name, icon and the rest unchanged.
			if (info.addressSpecified)
				playerInfo.address = info.address;
			if (info.cardSpecified)
				playerInfo.card = info.card;
			if (info.iconSpecified)
				playerInfo.icon = info.icon;
			if (info.ipSpecified)
				playerInfo.ip = info.ip;
			if (info.nameSpecified)
				playerInfo.name = info.name;
			if (info.roomNoSpecified)
				playerInfo.roomNo = info.roomNo;
			if (info.uidSpecified)
				playerInfo.uid = info.uid;
			if (info.sexSpecified)
				playerInfo.sex = info.sex;
			if (info.invitedSpecified)
				playerInfo.invited = info.invited;
			if (info.inviteNameSpecified)
				playerInfo.inviteName = info.inviteName;
			if (info.praiseSpecified)
				playerInfo.praise = info.praise;
			if (info.roundSpecified)
				playerInfo.round = info.round;
			if (info.totalSpecified)
				playerInfo.total = info.total;
			if (info.modeSpecified)
				playerInfo.mode = info.mode;
		}

		//在控制台输出日志，为了便于调试
		OCLog.isShow = (playerInfo.mode == 1) ? true : false;

		//如果正在显示玩家个人信息界面，则刷新数据
		if (PlayerInfoUI.Instance!=null && PlayerInfoUI.Instance.isShow && PlayerInfoUI.Instance.UID == playerInfo.uid) {
			// Redraws only when the profile view exists, is showing, and shows this same uid.
			PlayerInfoUI.Instance.RenderView (playerInfo);
		}
	}

	//获取玩家信息
	public Player.PlayerInfo GetPlayerInfo(){
		return playerInfo;
	}

	//填充战绩, gateway根据service返回结果调用
	public void FillPlayerRecord(Player.HPPlayerRecordRes res)
	{
		List<Player.PlayerRecord> list;
		if(recordDic.TryGetValue(res.page, out list))
		{
			list.Clear();
			// An existing page is replaced, not merged; clearing the old list also empties it for
			// anything still holding it from an earlier event.
			recordDic.Remove(res.page);
		}
		recordDic.Add(res.page, res.records);
		totalPage = res.total;
		EventData eventData = new EventData ("RENDER_RECORD_ITEM");
		eventData.SetParameter ("list", res.records);
		eventData.Send();
		LoadUI.HideLoadingUI ();
	}

	//执行战绩列表读取 
	public void GetRecordItemList(int page)
	{
		List<Player.PlayerRecord> list;
		if(recordDic.TryGetValue(page,out list))
		{
			// While HasNew is set, a cached last page is fetched again; with totalPage 4 and
			// HasNew true, page 4 goes to the server while pages 1 to 3 come from the cache.
			if(HasNew && page == totalPage)
			{
				Player.HPPlayerRecord record = new Player.HPPlayerRecord ();
				record.page = page;
				NetworkManager.GetInstance().SendMessage(2002,record);
				LoadUI.ShowLoadingUI ("读取战绩中", -99);
			}
            else
            {
                EventData eventData = new EventData("RENDER_RECORD_ITEM");
                eventData.SetParameter("list", list);
                eventData.Send();
            }
		}
		else
		{
			Player.HPPlayerRecord record = new Player.HPPlayerRecord ();
			record.page = page;
			NetworkManager.GetInstance().SendMessage(2002,record);
			LoadUI.ShowLoadingUI ("读取战绩中", -99);
		}
	}
}
