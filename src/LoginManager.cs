/*
 * Runs the login and sharing flows through a WXSDKManager singleton and reports progress through
 * EventManager events. LoginWX shows a loading overlay and asks the SDK to authorize.
 * ANDROIDAuthcallback then stores the returned profile in fields and PlayerPrefs, and raises
 * START_CONNECT_SERVER. The share and invite methods each build an array of link, title and text
 * and pass it to _CallSdkApi under a different API name. ShareOverChat must run as a coroutine
 * because it waits for the end of the frame before reading the screen, then hands PNG bytes of the
 * capture to the SDK.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using LitJson;
using UnityEngine;

public class LoginManager : BaseSingle<LoginManager>
{

    public string userName;
    public string userId;
    public string wxId;
    public string city;
    public int sex;
    public string headURL;

    public string shareUrl;
    public string shareImgUrl;

	public static string netStr;

	public string noticeURL;
	/// <summary>
	/// Filled by LoadNotice with one entry per non-empty line; it stays unchanged when the download
	/// fails.
	/// </summary>
	public string[] noticeList;

    /// <summary>
    /// Coroutine: on a download error it stops without raising RENDER_NOTICE. Lines are split only
    /// on CR LF, so "a\r\n\r\nb" gives two entries, while text that uses bare LF stays one entry.
    /// </summary>
    public System.Collections.IEnumerator LoadNotice()
    {
        WWW www = new WWW(noticeURL);
        yield return www;
        if (www.error != null)
        {
            yield break;
        }
        string text = www.text;
        noticeList = text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        BaseSingle<EventManager>.GetInstance().Send("RENDER_NOTICE");
    }

    /// <summary>
    /// 微信授权
    /// </summary>
    public System.Collections.IEnumerator LoginWX()
    {	
        LoadUI.ShowLoadingUI("登录微信中", -99f);
        // Waiting 0.1 s lets the loading overlay render at least one frame before Authorize is
        // called.
        yield return new WaitForSeconds(0.1f);
        BaseSingle<WXSDKManager>.GetInstance().Authorize(ANDROIDAuthcallback);
    }

    /// <summary>
    /// 邀请好友
    /// </summary>
    public void ShareWeChat()
    {
        // The SDK call takes link, title and description in this order; InviteWeChat and
        // ShareWeChatMoments pass the same layout.
        string[] str = new string[3];
        str[0] = shareUrl;
        str[1] = "乐吉上饶打炸";
        str[2] = "原汁原味的乐吉上饶打炸，微信好友组局开打。";
        BaseSingle<WXSDKManager>.GetInstance()._CallSdkApi("SdkInvitation", str);
	
        LoadUI.ShowLoadingUI("分享中", 1);
    }

    //分享
    public System.Collections.IEnumerator ShareOverChat()
    {
        yield return new WaitForSeconds(0.05f);
        try
        {
            // The old capture is deleted first, so the existence poll below succeeds only after
            // CaptureScreenshot2 has written a new file.
            FileInfo t = new FileInfo(Application.persistentDataPath + "/Shot4Share.png");
            if (t != null && t.Exists)
            {
                t.Delete();
            }
        }
        catch (Exception e)
        {
            DialogUI.ShowDialog("错误", e.Message);
            yield break;
        }
        yield return new WaitForSeconds(0.05f);
        // ReadPixels in CaptureScreenshot2 reads the current frame, so the capture comes after
        // WaitForEndOfFrame, when rendering is complete.
        yield return new WaitForEndOfFrame();

        Texture2D tex = CaptureScreenshot2(new Rect(0, 0,  Screen.width,  Screen.height));
        LoadUI.ShowLoadingUI("截图中", -99f);
        // Polls every 0.05 s for the half-size PNG that CaptureScreenshot2 writes.
        while (!IsFileExistByPath(Application.persistentDataPath + "/Shot4Share.png"))
        {
            yield return new WaitForSeconds(0.05f);
        }

        LoadUI.ShowLoadingUI("分享中", 1);
        yield return new WaitForSeconds(0.1f);
        object[] str = new object[1];
        // The bytes sent are encoded from the full-size texture that CaptureScreenshot2 returns,
        // not read from the saved half-size file; the texture is destroyed right after encoding.
        str[0] = tex.EncodeToPNG();
        UnityEngine.Object.Destroy(tex);
        BaseSingle<WXSDKManager>.GetInstance()._CallSdkApi("SdkScreenshot", str);
    }

    public static bool IsFileExistByPath(string path)
    {
        FileInfo file = new FileInfo(path);
        if (file == null || !file.Exists)
        {
            return false;
        }
        return true;
    }

    public void InviteWeChat(int roomId, int count)
    {
		// Builds the invite text. With roomId 123, count 8, and isK50, is7k and isak set, the text
		// ends "123，8局，510k,7A开奖". Prize letters are added in the fixed order 7, J, K, A, and the
		// prize part is left out when none is set.
		string str = "邀请玉山打炸,原房间号：" + roomId + "，" + count + "局";
        if (BaseSingle<GameManager>.GetInstance().isK50)
        {
            str += "，510k";
        }
		string prizeStr = string.Empty;
		if (BaseSingle<GameManager>.GetInstance().is7k)
		{
			prizeStr += "7";
		}
		if (BaseSingle<GameManager>.GetInstance().isjk)
		{
			prizeStr += "J";
		}
		if (BaseSingle<GameManager>.GetInstance().iskk)
		{
			prizeStr += "K";
		}
		if (BaseSingle<GameManager>.GetInstance().isak)
		{
			prizeStr += "A";
		}

		if (prizeStr != string.Empty)
		{
			str = str + "," + prizeStr + "开奖";
		}


	    string[] stringArray = { shareUrl, "乐吉上饶打炸", str };
        BaseSingle<WXSDKManager>.GetInstance()._CallSdkApi("SdkInvitation", stringArray);
        LoadUI.ShowLoadingUI("邀请中", 1);
    }

    /// <summary>
    /// 分享朋友圈
    /// </summary>
    public void ShareWeChatMoments()
    {
		string[] stringArray = { shareUrl, "乐吉上饶打炸", "原汁原味的乐吉上饶打炸，微信好友组局开打。" };
        BaseSingle<WXSDKManager>.GetInstance()._CallSdkApi("SdkScenetimeline", stringArray);
        LoadUI.ShowLoadingUI("分享中", 1);
    }

    private void ANDROIDAuthcallback(string str)
    {
        // Reads the authorization JSON: wxId comes from unionid, and sex becomes 1 only for the
        // string "1", with every other value giving 2.
        JsonData jd = JsonMapper.ToObject(str);
        wxId = jd["unionid"].ToString();
	    userName = jd["nickname"].ToString();	
	    sex = (jd["sex"].ToString()=="1")?1:2;
	    var shengF = jd["province"].ToString();
	    city = jd["city"].ToString();
	    var Guojia = jd["country"].ToString();
	    headURL = jd["headimgurl"].ToString();
	    var unionId = jd["unionid"].ToString();
		
        // The profile is persisted and aotoLoginWX is set to 1 before the server connection is
        // started.
        PlayerPrefs.SetString("userName", userName);
        PlayerPrefs.SetString("wxId", wxId);
        PlayerPrefs.SetInt("sex", sex);
        PlayerPrefs.SetString("headURL", headURL);
        PlayerPrefs.SetString("city", city);
        PlayerPrefs.SetInt("aotoLoginWX", 1);

        LoginWXCallback();
		LoadUI.HideLoadingUI();
    }

    [DllImport("__Internal")]
    extern static float ShareWXImage(string str);

    /// <summary>
    /// 交互SERVER
    /// </summary>
    public void LoginWXCallback()
    {
        LoadUI.ShowLoadingUI("登陆服务器中", -99f);
        BaseSingle<EventManager>.GetInstance().Send("START_CONNECT_SERVER");
    }

    private Texture2D CaptureScreenshot2(Rect rect)
    {
        // Copies the given rect of the current render target into an RGB24 texture; the caller
        // owns the returned texture and must destroy it.
        Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        screenShot.ReadPixels(rect, 0, 0);
        screenShot.Apply();

        // Nearest-neighbour downscale to half size: on a 1080-wide screen the new texture is 540
        // wide, and its column 10 takes source column (int)(1080 * 10 / 540) = 20.
        Texture2D newScreenShot = new Texture2D((int)rect.width / 2, (int)rect.height / 2);//创建一个规定大小的newScreenShot对象
        for (int i = 0; i < newScreenShot.width; i++)
        {
            for (int j = 0; j < newScreenShot.height; j++)
            {
                newScreenShot.SetPixel(i, j, screenShot.GetPixel((int)(screenShot.width * ((float)i / newScreenShot.width)), (int)(screenShot.height * ((float)j / newScreenShot.height))));
            }
        }

        newScreenShot.Apply();
        byte[] newBytes = newScreenShot.EncodeToPNG();
        string filename = Application.persistentDataPath + "/Shot4Share.png";
	
        // Writes the half-size PNG to persistentDataPath, replacing any earlier capture;
        // ShareOverChat polls for this file.
        File.WriteAllBytes(filename, newBytes);
        UnityEngine.Object.Destroy(newScreenShot);

        return screenShot;
    }
}
