/*
 * Handles connecting, logging in and reconnecting. A successful connect raises LOGIN_SERVER, which
 * sends the login request, and starts a heartbeat runner that sends message 3. Each heartbeat
 * reply refreshes heartBeatTime. If no reply comes for over ten seconds, or a connect error
 * occurs, heartbeats stop and a reconnect is scheduled. Connect errors retry while relinkCount
 * lasts and then ask the user. A login result fills LoginManager and, on success, replaces the
 * login screen with the main menu.
 */
using UnityEngine;
using ProtoBuf;

public class LoginController : BaseController<LoginController>
{
	/// <summary>
	/// Makes the location request run only on the first successful login handled by this
	/// controller.
	/// </summary>
	private bool isSendLocation = false;
	private NetworkManager net;
	private GameRunner heartBeatRunner;
	private GameRunner reLoginRunner;
	/// <summary>
	/// Written by each heartbeat reply and on each connect success, and read by the ten-second
	/// check.
	/// </summary>
	public static float heartBeatTime;

	private GameRunner LoginServerRunner;
	private GameRunner ConnectServerErrorRunner;
	/// <summary>
	/// Counts the automatic reconnect attempts left; OnLoginServerHandle resets it to 10.
	/// </summary>
	private int relinkCount = 10;
	public LoginController() 
	{
		net = BaseSingle<NetworkManager>.GetInstance ();
		AddListener ();
		heartBeatRunner = new GameRunner (HeartBeatRunnerHandle, 2, 2);
		reLoginRunner = new GameRunner (ReLoginRunnerHandle, 2);
	}

	private void HeartBeatRunnerHandle(float deltaTime){
		// Example: if the last reply came at 100 s and this tick runs at 110.5 s, the gap of 10.5
		// exceeds 10. The reconnect overlay is shown, reLoginRunner starts and heartbeats stop
		// until the next connect success.
		if (Time.realtimeSinceStartup - heartBeatTime > 10) {
			LoadUI.ShowLoadingUI ("重连中");
			reLoginRunner.Start ();
			heartBeatRunner.Stop ();
		} else {
			BaseSingle<NetworkManager>.GetInstance ().SendMessage (3, 3);
		} 
	}

	protected override void AddListener(){
		eventMgr.AddListener ("LOGIN_SERVER", OnLoginServerHandle);
		eventMgr.AddListener ("CONNECT_SERVER_ERROR", OnConnectServerErrorHandle);
		eventMgr.AddListener ("CONNECT_SERVER_SUCCESS", OnConnectServerSuccessHandle);
		eventMgr.AddListener ("START_CONNECT_SERVER", OnStartConnectServerHandle);
		
		net.AddListener (1001, OnLoginResultHandle);
		net.AddListener (3, OnHeartBeatResultHandle);
	}

	private void OnHeartBeatResultHandle(SocketProtoEventData e){
		heartBeatTime = Time.realtimeSinceStartup;
	}

	private void OnLoginResultHandle(SocketProtoEventData e){
		LoadUI.HideLoadingUI ();
		Login.HPLoginRes data = Serializer.Deserialize<Login.HPLoginRes> (e.stream);
		BaseSingle<LoginManager>.GetInstance ().userId = data.player.uid;
		BaseSingle<LoginManager>.GetInstance ().shareUrl = data.webUrl;
		BaseSingle<LoginManager>.GetInstance ().shareImgUrl = data.imgUrl;
		BaseSingle<LoginManager>.GetInstance ().noticeURL = data.noticeUrl;
		// userId and the share and notice URLs are stored before the result check, so they are
		// overwritten even when login fails.
		if (data.result == 0) {
			BaseSingle<PlayerManager>.GetInstance ().SetPlayerInfo (data.player);
			GameRunner.CurrMainRunner.StartCoroutine (BaseSingle<LoginManager>.GetInstance ().LoadNotice ());
		
			// A player still assigned to a room raises ROOM_REBACK_ROOM to rejoin, and the main
			// menu is shown right after.
			if (data.player.roomNoSpecified && data.player.roomNo != 0) {
				//重连进入
				eventMgr.Send ("ROOM_REBACK_ROOM");
			}
			BaseSingle<UIManager>.GetInstance ().HideUI ("LoginUI");
			BaseSingle<UIManager>.GetInstance ().ShowUI ("MainMenuUI");

			if (BaseSingle<GameSettingManager>.GetInstance ().isMuise) {
				BaseSingle<MusicController>.GetInstance ().PlayBacksound ("Audio/背景音乐", true);
			}
			if (!isSendLocation) {
				isSendLocation = true;
				BaseSingle<WXSDKManager>.GetInstance ().GetLocation ();
			}
		} else {
			DialogUI.ShowDialog ("错误", ErrorConst.GetErrorMsg (data.result));
		}
	}

	private void OnLoginServerHandle(EventData e) {
		// Each login request resets the retry budget. The runner is created on first use and
		// reused after that.
		relinkCount = 10;
		if (LoginServerRunner == null) {
			LoginServerRunner = new GameRunner ((float t) => {
				LoadUI.ShowLoadingUI ("登陆账号中");
				Login.HPLogin playerInfo = new Login.HPLogin ();
				playerInfo.uid = BaseSingle<LoginManager>.GetInstance ().wxId;
				playerInfo.uname = BaseSingle<LoginManager>.GetInstance ().userName;
				playerInfo.icon = BaseSingle<LoginManager>.GetInstance ().headURL;
				playerInfo.deviceId = SystemInfo.deviceUniqueIdentifier;
				playerInfo.platform = SystemInfo.operatingSystem;
				playerInfo.sex = BaseSingle<LoginManager>.GetInstance ().sex;
				BaseSingle<NetworkManager>.GetInstance ().SendMessage (1001, playerInfo);
			}, 0.1f);
		}
		LoginServerRunner.Start ();
	}

	private void OnConnectServerErrorHandle(EventData e){
		if (ConnectServerErrorRunner == null) {
			ConnectServerErrorRunner = new GameRunner ((float t) => {
				if (relinkCount > 0) {
					relinkCount--;
					LoadUI.ShowLoadingUI ("重连中");
					ServerVO server = GameConst.Server;
					BaseSingle<NetworkManager>.GetInstance ().ReConnectSocket (server.ip, server.port);
				} else {
					DialogUI.ShowDialog ("提示", "登录服务器失败", (DialogUIResult result) => {
						if (result == DialogUIResult.Confirm) {
							LoadUI.ShowLoadingUI ("重连中");
							reLoginRunner.Start ();
						}
					}, false, false, "重连", "取消");
				}
			}, 0, 0, 1);
		}
		// Heartbeats stop while retrying, so the ten-second check cannot start a second reconnect
		// at the same time.
		heartBeatRunner.Stop ();
		ConnectServerErrorRunner.Start ();
	}

	/// <summary>
	/// Stops itself after one reconnect call, so each Start gives exactly one delayed attempt.
	/// </summary>
	private void ReLoginRunnerHandle(float t){
		ServerVO server = GameConst.Server;
		BaseSingle<NetworkManager>.GetInstance ().ReConnectSocket (server.ip, server.port);
		reLoginRunner.Stop ();
	}

	private void OnConnectServerSuccessHandle(EventData e){
		eventMgr.Send ("LOGIN_SERVER");
		heartBeatRunner.Start ();
		// heartBeatTime is reset through the main-thread runner, which gives the new connection a
		// fresh ten-second window.
		GameRunner.AddMainThreadRunner (() => {
			heartBeatTime = Time.realtimeSinceStartup;
		});
	}

	private void OnStartConnectServerHandle(EventData e){
		ServerVO server = GameConst.Server;
		BaseSingle<NetworkManager>.GetInstance ().ConnectSocket (server.ip, server.port);
	}
}
