/*
 * Singleton bridge to the Android activity. Constructing it creates the WXSDK GameObject that
 * receives native replies. Each request calls the method of that name on the current UnityPlayer
 * activity through JNI. Authorize stores the callback that WXSDK later invokes with the user-info
 * reply.
 */
using System;

using UnityEngine;
using System.Runtime.InteropServices;

public class WXSDKManager : BaseSingle<WXSDKManager> {

	[DllImport("__Internal")]
	private static extern void getCurrentLocation();

	public Action<string> authcallback;

	public WXSDKManager(){
		GameObject o = new GameObject ();
		o.AddComponent<WXSDK> ();
		o.name = "WXSDK";
	}

	//获取授权
	public void Authorize(Action<string> _authcallback){
        // Only one callback is kept, so a second Authorize call made before the reply replaces the
        // first callback.
        authcallback = _authcallback;
        _CallSdkApi("SdkLogin");
	}

	//获取地理信息
	public void GetLocation(){
		_CallSdkApi ("GetLocation");
	}

	#region call native code

	private AndroidJavaObject _GetCurrentAndroidJavaObject()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		return jc.GetStatic<AndroidJavaObject>("currentActivity");
	}

	//无返回调用
	public void _CallSdkApi(string apiName,params System.Object[] args)
	{
		AndroidJavaObject androidActivity = _GetCurrentAndroidJavaObject();

		androidActivity.Call(apiName, args);
	}

	//有返回调用
	public T _CallSdkApiReturn<T>(string apiName,params System.Object[] args)
	{
		AndroidJavaObject androidActivity = _GetCurrentAndroidJavaObject();

		return androidActivity.Call<T>(apiName, args);
	}

	#endregion 
}
