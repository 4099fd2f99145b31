using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.Runtime.InteropServices;

public class Main : MonoBehaviour {

	#region 网络状态变量
	private NetworkReachability nt;
	#endregion

	//检查配置
	private int checkCount = 10;

	[DllImport ("__Internal")]
	private static extern void openUpdateUrl (string str);

	void Start () {
		Screen.sleepTimeout = -1;
		//记录网络状态
		nt = Application.internetReachability;

		//初始化控制器
		InitConteoller();

		//设置UI创建委托
		UIManager.GetInstance ().RegisteredUICreateDelegate (UITools.CreateUI);

		//显示
		UIManager.GetInstance ().ShowUI("BlackUI");

		//这里等待一帧才操作是为了保证ui构造完全后再执行操作
		StartCoroutine (SetResolution ());
	}

	IEnumerator SetResolution () {
		yield return new WaitForFixedUpdate ();
		UIManager.GetInstance ().HideUI("BlackUI");
		yield return CheckUpdate ();
	}


	IEnumerator CheckUpdate()
	{
		checkCount--;

		WWW www = new WWW (GameConst.CONFIG_URL);
		yield return www;

		//检查版本信息
		if (www.error == null) {
			string[] s = www.text.Split(new string[]{ "\n" }, StringSplitOptions.RemoveEmptyEntries);
			GameConst.isDebug = s[12]=="1"?true:false;

			string Vision = string.Empty;
			bool needUpdate = false;
			string updateURL = String.Empty;

			if (!GameConst.isDebug) {
				//获取版本号
				Vision = s[0];
				needUpdate = s[1]=="1"?true:false;
				updateURL = s[2];
				LoginManager.netStr = s[3] + "|" + s[4];
				ShardUI.Share_info = s[5];
			} else {
				//测试模式
				Vision = s[6];
				needUpdate = s[7]=="1"?true:false;
				updateURL = s[8];
				LoginManager.netStr = s[9] + "|" + s[10];
				ShardUI.Share_info = s[11];
			}

			if (GameConst.Vision != Vision) {
				//不同的时候检查还需不需要强制更新
				if (needUpdate) {
					DialogUI.ShowDialog ("提示", "发现新版本，请更新后游戏", (res) => {
						if (res == DialogUIResult.Confirm) {
							#if UNITY_EDITOR
							#else
							OpenUpdareUrl (updateURL);
							#endif
						}
					}, false, false, "确认", "取消");
					www.Dispose ();
					yield break;
				} else {
					DialogUI.ShowDialog ("提示", "发现新版本，是否更新", (res) => {
						if (res == DialogUIResult.Confirm) {
							#if UNITY_EDITOR
							#else
							OpenUpdareUrl (updateURL);
							#endif
						}
					});
				}
			}

			www.Dispose ();

			//版本检查通过后，才开启游戏
			StartCoroutine (InitGame ());
		} else {
			if (checkCount <= 0) {
				DialogUI.ShowDialog ("错误", www.error);
				www.Dispose ();
			} else {
				www.Dispose ();
				yield return CheckUpdate ();
			}
		}
	}

	void OpenUpdareUrl(string url){
		#if UNITY_IPHONE
			openUpdateUrl (url);
		#elif UNITY_ANDROID
			WXSDKManager.GetInstance ()._CallSdkApi ("SdkOpenWeb",url);
		#endif
	}

	void InitConteoller()
	{
		GameController.GetInstance ();
		LoginController.GetInstance ();
		PlayerController.GetInstance ();
		ChatController.GetInstance ();
        MailController.GetInstance ();
	}



	IEnumerator InitGame()
	{
		MusicManager.GetInstance ().LoadAssets ();
		while (!MusicManager.IsLoadAssets) {
			yield return new WaitForEndOfFrame ();
		}

		AssetsManager.GetInstance ().LoadAssets ();
		while (!AssetsManager.IsLoadAssets) {
			yield return new WaitForEndOfFrame ();
		}

		//最后一帧加载，进入游戏
		LoadUI.HideLoadingUI ();

		if (!PlayerPrefs.HasKey("aotoLoginWX")) {
			PlayerPrefs.SetInt ("aotoLoginWX", 0);
		}
        UIManager.GetInstance ().ShowUI ("LoginUI");
    }

    void Update () {
		
		
		if (nt != Application.internetReachability) {
			nt = Application.internetReachability;
			string tips = string.Empty;
			switch (nt) {
			case NetworkReachability.NotReachable:
				tips = "网络已断开";
				break;
			case NetworkReachability.ReachableViaLocalAreaNetwork:
				tips = "当前使用wifi";
				break;
			case NetworkReachability.ReachableViaCarrierDataNetwork:
				ServerVO server = GameConst.Server;
				if (server != null)
					NetworkManager.GetInstance ().ReConnectSocket (server.ip, server.port);
				tips = "当前使用移动网络";
				break;
			}

			if(tips!=string.Empty)
				TipsUI.ShowTips (tips);
		}

	}


	public static string LoginStr = string.Empty;

	/// <summary>
	/// 用来记录暂停前的时间，当暂停后重启的时间超出心跳，要重新登录
	/// </summary>
	/// <param name="isPause"></param>
	void OnApplicationPause(bool isPause)
	{
		if (isPause)
			LoginController.heartBeatTime = Time.realtimeSinceStartup;
	}
}
