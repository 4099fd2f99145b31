/*
 * Applies room and game server messages to the shared GameManager singleton and to the UI. The
 * constructor registers each handler once. Each handler deserializes its protobuf payload and,
 * where there is a result code, treats zero as success. It then writes state such as room players,
 * turn owner or game state, and notifies views through eventMgr or reusable EventData objects.
 * Game state moves between Idle, Waiting, ReBack and Playing in the room-info, game-start, rejoin
 * and exit handlers, so the order in which these messages arrive decides which view is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

public class GameController : BaseController<GameController>
{
	private NetworkManager net;

	/// <summary>
	/// These event objects are fields reused for every matching message, and each handler sets its
	/// parameters just before Send.
	/// </summary>
	private EventData GameScoreUpdateEda = new EventData("GAME_REFRESH_SCORE");
	private EventData GameLastResEda = new EventData ("GAME_ADD_LAST_PLAYER_CARD");
	private EventData GameOverResEda = new EventData ("GAME_OVER");
	private EventData GameSYNCResEda = new EventData ("GAME_SYNC_CARD");
	private EventData GameUpdateResEda = new EventData ("GAME_UPDATE");
	private EventData RoomRemoveResEda = new EventData ("ROOM_REMOVE_PLAYER_DATA");
	private EventData RoomAddResEda = new EventData ("ROOM_ADD_PLAYER_DATA");

	public GameController()
	{
		net = BaseSingle<NetworkManager>.GetInstance ();
		AddListener ();
	}

	protected override void AddListener(){
		// ROOM_REBACK_ROOM is a local event that starts the rejoin flow; every other registration
		// here is keyed by a server message id.
		eventMgr.AddListener ("ROOM_REBACK_ROOM", OnReBackHandle);

		net.AddListener (3002, OnCreateRoomResultHandle);
		net.AddListener(3003, OnRoomJoinResHandle);
		net.AddListener (3006, OnExitRoomResHandle);
		net.AddListener (3005, OnRoomRemoveResHandle);
		net.AddListener (3004, OnRoomAddResHandle);

		net.AddListener (3001, OnRoomInfoResHandle);
		net.AddListener (3009, OnRoomGetPlayerResHandle);
		net.AddListener (3011, OnRoomPlayerPosUpdateHandle);
		net.AddListener (3010, OnRoomPlayerPosChangeResHandle);

		net.AddListener (4001, OnGameResHandle);
		net.AddListener (4006, OnGameLastResHandle);
		net.AddListener (4010, OnGameUpdateResHandle);
		net.AddListener (4005, OnGameTurnResHandel);
		net.AddListener (4004, OnGameSYNCResHandel);
		net.AddListener (4007, OnGameOverResHandel);
		net.AddListener (4003, OnGameSendResHandel);
		net.AddListener (3008, OnAskExitResHandel);
		net.AddListener (4002, OnGameRedayHandel);
		net.AddListener (4011, OnGameScoreUpdateHandel);
	}

	private void OnRoomPlayerPosChangeResHandle(SocketProtoEventData e){
		Room.HPRoomChangeRes data = Serializer.Deserialize <Room.HPRoomChangeRes> (e.stream);
		if (data.result != 0) {
			TipsUI.ShowTips (ErrorConst.GetErrorMsg (data.result));
		}
	}

	/// <summary>
	/// A position update for a uid with no local room entry changes nothing and sends no event.
	/// </summary>
	private void OnRoomPlayerPosUpdateHandle(SocketProtoEventData e){
		Room.HPRoomUpdatePosRes res = Serializer.Deserialize <Room.HPRoomUpdatePosRes> (e.stream);
		Room.RoomPlayerInfo info = BaseSingle<GameManager>.GetInstance ().GetRoomPlayerInfo (res.uid);
		if (info != null) {
			info.position = res.pos;
			eventMgr.Send ("ROOM_UPDATE_PLAYER_POS");
		}
	}

	private void OnRoomGetPlayerResHandle(SocketProtoEventData e){
		Room.HPRoomGetPlayerRes data = Serializer.Deserialize <Room.HPRoomGetPlayerRes> (e.stream);
		if (data.result == 0) {
			BaseSingle<GameManager>.GetInstance ().UpdateRoomPlayerInfo (data);
		} else {
			TipsUI.ShowTips (ErrorConst.GetErrorMsg (data.result));
		}
	}

	private void OnGameScoreUpdateHandel(SocketProtoEventData e){
		Game.HPGameScoreRes res = Serializer.Deserialize <Game.HPGameScoreRes> (e.stream);
		GameScoreUpdateEda.SetParameter ("res", res);
		GameScoreUpdateEda.Send ();
	}

	/// <summary>
	/// Only a zero result for a known player changes that player's status; views then redraw
	/// through REFRESH_READY_STATE.
	/// </summary>
	private void OnGameRedayHandel(SocketProtoEventData e){
		Game.HPGameReadyRes res = Serializer.Deserialize <Game.HPGameReadyRes> (e.stream); 
		if (res.result == 0) {
			Room.RoomPlayerInfo pInfo = BaseSingle<GameManager>.GetInstance ().GetRoomPlayerInfo (res.uid);
			if (pInfo != null) {
				pInfo.status = res.ready;
				eventMgr.Send ("REFRESH_READY_STATE");
			}
		}
	}

	/// <summary>
	/// The response is stored in ExitRes before the result check, so even a failed one replaces it.
	/// On success, an isAgree of zero hides the dissolution dialog; any other value shows it on the
	/// pop layer and refreshes it.
	/// </summary>
	private void OnAskExitResHandel(SocketProtoEventData e){
		Room.HPRoomAskExitRes data = Serializer.Deserialize <Room.HPRoomAskExitRes> (e.stream);
		BaseSingle<GameManager>.GetInstance().ExitRes = data;
		if(data.result == 0){
			if(data.isAgree == 0){
				BaseSingle<UIManager>.GetInstance().HideUI("DissolutionUI");
			}else{
				BaseSingle<UIManager>.GetInstance ().ShowUI ("DissolutionUI", BaseSingle<UIManager>.GetInstance ().PopLayer);
				eventMgr.Send ("REFRESH_DISSOLUTION_UI");
			}
		}
	}

	private void OnGameLastResHandle(SocketProtoEventData e){
		Game.HPGameLastRes data = Serializer.Deserialize <Game.HPGameLastRes> (e.stream);
		if (data.result == 0) {
			GameLastResEda.SetParameter ("list", data.cards);
			GameLastResEda.Send ();
		}
	}

	/// <summary>
	/// Setting ReBack before sending 3007 makes OnRoomInfoResHandle move straight to Playing when
	/// room info next arrives, instead of going through Waiting.
	/// </summary>
	private void OnReBackHandle(EventData e){
		LoadUI.ShowLoadingUI ("重新进入房间中");
		//重登标记
		BaseSingle<GameManager>.GetInstance().gameState = GameState.ReBack;
		net.SendMessage (3007, 0);
	}

	private void OnGameSendResHandel(SocketProtoEventData e){
		Game.HPGameSendRes res = Serializer.Deserialize <Game.HPGameSendRes> (e.stream);
		if (res.result != 0) {
			eventMgr.Send ("GAME_SENF_CARD_ERROR");
		}
	}

	private void OnGameOverResHandel(SocketProtoEventData e){
		Game.HPGameOverRes res = Serializer.Deserialize <Game.HPGameOverRes> (e.stream);
		BaseSingle<MusicController>.GetInstance ().Play (BaseSingle<MusicController>.GetInstance ().LoadAudioClip ("Audio/结束"), Vector3.zero);
		GameOverResEda.SetParameter ("res", res);
		GameOverResEda.Send ();
	}

	private void OnGameSYNCResHandel(SocketProtoEventData e){
		Game.HPGameSyncRes res = Serializer.Deserialize <Game.HPGameSyncRes> (e.stream);
		GameSYNCResEda.SetParameter ("info", res.card);
		GameSYNCResEda.Send ();
	}

	private void OnGameTurnResHandel(SocketProtoEventData e){
		Game.HPGameTurnRes res = Serializer.Deserialize <Game.HPGameTurnRes> (e.stream);
		BaseSingle<GameManager>.GetInstance ().turnUid = res.uid;
		BaseSingle<GameManager>.GetInstance ().turnCtrl = res.ctrl;
		eventMgr.Send ("GAME_TURN_CHANGE");
	}

	private void OnGameUpdateResHandle(SocketProtoEventData e){
		Game.HPGameUpdateRes res = Serializer.Deserialize <Game.HPGameUpdateRes> (e.stream);
		GameUpdateResEda.SetParameter ("res", res);
		GameUpdateResEda.Send ();
	}

	/// <summary>
	/// Any state other than Playing becomes Playing and clears preTurnInfo. If the state is already
	/// Playing, preTurnInfo is kept.
	/// </summary>
	private void OnGameResHandle(SocketProtoEventData e){
		Game.HPGameRes res = Serializer.Deserialize <Game.HPGameRes> (e.stream);

		// 通过服务器状态设置本地状态
		if (BaseSingle<GameManager>.GetInstance ().gameState != GameState.Playing) {
			BaseSingle<GameManager>.GetInstance ().gameState = GameState.Playing;
			BaseSingle<GameManager>.GetInstance ().preTurnInfo = null;
		}

		// overData is kept only when an over section with at least one card is present; otherwise
		// it is set to null.
		if (res.over != null && res.over.cards.Count > 0) {
			BaseSingle<GameManager>.GetInstance ().overData = res.over;
		} else {
			BaseSingle<GameManager>.GetInstance ().overData = null;
		}
		BaseSingle<GameManager>.GetInstance ().isShowHC3 = true;
		BaseSingle<GameManager>.GetInstance ().HC3Uid = res.uids;
		BaseSingle<GameManager>.GetInstance ().pJC = res.joker;
		BaseSingle<GameManager>.GetInstance ().UpdateGamePlayerInfo (res.players);
		// A new event with isReLogin false marks a normal start; OnRoomInfoResHandle sends the
		// same event with true.
		EventData ed = new EventData ("GAME_RENDER_PLAYER_GAME_INFO");
		ed.SetParameter ("isReLogin", false);
		ed.Send ();

		//清理玩家的准备状态
		Dictionary<string, Room.RoomPlayerInfo> dic = BaseSingle<GameManager>.GetInstance ().roomPlayerDic;
		foreach (Room.RoomPlayerInfo rInfo in dic.Values) {
			rInfo.status = (int)PlayerRoomStatus.DEFAULT;
		}
		eventMgr.Send ("REFRESH_READY_STATE");
	}

	/// <summary>
	/// The removal event is sent before the ids are deleted, so listeners can still find those
	/// players in both dictionaries.
	/// </summary>
	private void OnRoomRemoveResHandle(SocketProtoEventData e){
		Room.HPRoomRemoveRes res = Serializer.Deserialize<Room.HPRoomRemoveRes> (e.stream);
		RoomRemoveResEda.SetParameter ("ids", res.ids);
		RoomRemoveResEda.Send ();
		for (int i = 0; i < res.ids.Count; i++) {
			BaseSingle<GameManager>.GetInstance ().gamePlayerDic.Remove (res.ids [i]);
			BaseSingle<GameManager>.GetInstance ().roomPlayerDic.Remove (res.ids[i]);
		}
	}

	private void OnRoomAddResHandle(SocketProtoEventData e){
		Room.HPRoomAddRes res = Serializer.Deserialize<Room.HPRoomAddRes> (e.stream);
		BaseSingle<GameManager>.GetInstance ().UpdateRoomPlayerInfo (res.players);
		RoomAddResEda.SetParameter ("players", res.players);
		RoomAddResEda.Send ();
	}

	/// <summary>
	/// The loading overlay is hidden whether or not the join succeeded.
	/// </summary>
	private void OnRoomJoinResHandle(SocketProtoEventData e){
		Room.HPRoomJoinRes res = Serializer.Deserialize<Room.HPRoomJoinRes> (e.stream);
		if (res.result != 0) {
			DialogUI.ShowDialog ("错误", ErrorConst.GetErrorMsg (res.result));
		}
		LoadUI.HideLoadingUI ();
	}

	/// <summary>
	/// On failure, only the dialog and the overlay change. On success, room data is cleared; unless
	/// the state is already Idle, all UI is replaced by the main menu and the state becomes Idle.
	/// </summary>
	private void OnExitRoomResHandle(SocketProtoEventData e){
		Room.HPRoomExitRes res = Serializer.Deserialize<Room.HPRoomExitRes> (e.stream);
		if (res.result != 0) {
			DialogUI.ShowDialog ("错误", "退出房间失败");
			LoadUI.HideLoadingUI ();
		} else {
			BaseSingle<GameManager>.GetInstance ().ClenaUpData ();
			if (BaseSingle<GameManager>.GetInstance ().gameState != GameState.Idle) {
				BaseSingle<UIManager>.GetInstance ().HideAllUI ();
				BaseSingle<UIManager>.GetInstance ().ShowUI ("MainMenuUI");
				BaseSingle<GameManager>.GetInstance ().gameState = GameState.Idle;
			}
		}
	}

	/// <summary>
	/// After a successful create, the loading overlay is left for OnRoomInfoResHandle to hide.
	/// </summary>
	private void OnCreateRoomResultHandle(SocketProtoEventData e){
		Room.HPRoomCreateRes res = Serializer.Deserialize<Room.HPRoomCreateRes> (e.stream);
		if(res.result != 0){
			DialogUI.ShowDialog ("错误", ErrorConst.GetErrorMsg (res.result));
			LoadUI.HideLoadingUI ();
		}
	}

	/// <summary>
	/// The two state checks run one after the other. Idle becomes Waiting and ReBack becomes
	/// Playing, and both open the game view; Waiting or Playing only get a data refresh.
	/// </summary>
	private void OnRoomInfoResHandle(SocketProtoEventData e){
		LoadUI.HideLoadingUI ();
		Room.HPRoomRes data = Serializer.Deserialize<Room.HPRoomRes> (e.stream);
		// 通过服务器状态设置本地状态
		if(BaseSingle<GameManager>.GetInstance ().gameState == GameState.Idle){
			BaseSingle<UIManager>.GetInstance ().HideUI ("MainMenuUI");
			BaseSingle<UIManager>.GetInstance ().ShowUI ("GameViewUI");
			BaseSingle<GameManager>.GetInstance ().gameState = GameState.Waiting;
		}

		if (BaseSingle<GameManager>.GetInstance ().gameState == GameState.ReBack) {
			BaseSingle<UIManager>.GetInstance ().HideUI ("MainMenuUI");
			BaseSingle<UIManager>.GetInstance ().ShowUI ("GameViewUI");
			BaseSingle<GameManager>.GetInstance ().gameState = GameState.Playing;
		}

		BaseSingle<GameManager>.GetInstance ().UpdateRoomPlayerInfo (data.roomPlayers);
		BaseSingle<GameManager>.GetInstance ().UpdateRoomInfo (data.room);
		// Game player data is applied and rendered with isReLogin true only when the list is
		// non-empty.
		if (data.gamePlayers.Count > 0) {
			BaseSingle<GameManager>.GetInstance ().UpdateGamePlayerInfo (data.gamePlayers);
		}
        
		eventMgr.Send ("ROOM_RENDER_PLAYER");
		eventMgr.Send ("ROOM_RENDER_ROOM_DATA");

		if (data.gamePlayers.Count > 0) {
			EventData ed = new EventData ("GAME_RENDER_PLAYER_GAME_INFO");
			ed.SetParameter ("isReLogin", true);
			ed.Send ();
		}

		BaseSingle<GameManager>.GetInstance ().pJC = data.joker;

		// Pending dismiss votes rebuild ExitRes from the room's dismiss list and dismissTime. The
		// show and refresh calls run once for each uid added.
		if (data.room.dismiss != null && data.room.dismiss.Count > 0) {
			BaseSingle<GameManager>.GetInstance ().ExitRes = new Room.HPRoomAskExitRes (); 
			BaseSingle<GameManager>.GetInstance ().ExitRes.dismiss.Clear ();
			foreach (string uid in data.room.dismiss) {
				BaseSingle<GameManager>.GetInstance ().ExitRes.dismiss.Add (uid);
				BaseSingle<GameManager>.GetInstance ().ExitRes.dismissTime = data.room.dismissTime;

				BaseSingle<UIManager>.GetInstance ().ShowUI ("DissolutionUI", BaseSingle<UIManager>.GetInstance ().PopLayer);
				eventMgr.Send ("REFRESH_DISSOLUTION_UI");
			}
		}

		// If this player's room status is still DEFAULT while the room's curr is nonzero, message
		// 4002 is sent; OnGameRedayHandel handles responses with that id.
		if (BaseSingle<GameManager>.GetInstance ().GetMySelfRoomInfo ().status == (int)PlayerRoomStatus.DEFAULT && data.room.curr != 0) {
			net.SendMessage (4002, 0);
		}
	}
}
