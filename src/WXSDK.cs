/*
 * Receives native callbacks on the WXSDK GameObject. The authorization JSON yields openid and
 * access_token, which go back to the native GetUserInfoReq call, and the user-info reply is passed
 * to WXSDKManager's stored authcallback. A location reply is saved, shown and sent with message
 * 2004. ReGetLocation calls GetLocation again through a GameRunner given 5.0f.
 */
using UnityEngine;
using LitJson;

public class WXSDK : MonoBehaviour{

    //授权结果解析回调
	private void json_AcToken(string str){
        JsonData data = JsonMapper.ToObject (str);
		string openID = data ["openid"].ToString();
		string accessToken = data ["access_token"].ToString ();

		Debug.Log ("授权信息: \nopenID:" + openID);
		string[] loginData = { accessToken, openID };
		WXSDKManager.GetInstance ()._CallSdkApi ("GetUserInfoReq", loginData);
	}

	//登录信息回调
	private void json_UserInfo(string str){
        if (WXSDKManager.GetInstance ().authcallback != null) {
            WXSDKManager.GetInstance ().authcallback (str);
		}
	}

	//获取地理信息回调
	private void LocationResp(string str){
		//保存地址信息
		LoginManager.GetInstance ().city = str;

		//提示
		TipsUI.ShowTips(str);

		//发送到后台
		Player.HPPlayerAddress p = new Player.HPPlayerAddress ();
		p.address = str;
		NetworkManager.GetInstance ().SendMessage(2004, p);
	}

	//当地理信息为空时，延时重试
	private void ReGetLocation(){
		GameRunner _borderFunction = new GameRunner (new GameRunnerDelegate ((float t) => {
			WXSDKManager.GetInstance().GetLocation();
		}),5.0f);

		_borderFunction.Start ();
	}
}
