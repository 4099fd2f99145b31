/*
 * Login screen. On show it resolves the server address, then takes one of two paths. On desktop it
 * exposes editable name, id, host and port fields. On iPhone and Android it hides those fields
 * and, when auto-login is stored, restores the saved profile into LoginManager and starts
 * connecting. Init writes GameConst.Server, which OnBtnLoginClick later reads or overwrites before
 * handing off to LoginManager. A login press proceeds only while tog_use is on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Room;

/// <summary>
/// 登陆UI
/// </summary>
public class LoginUI : BaseUI
{
    public const string UIName = "LoginUI";

    private Button btn_login;
    private InputField txt_name;
    private InputField txt_id;
    private InputField txt_ip;
    private InputField txt_port;

    private Toggle tog_use;

    public LoginUI(GameObject _assets)
        : base(_assets)
    {
    }

    protected override void InitUI()
    {
        base.InitUI();
        btn_login = GetComponentByChild<Button>("btn_login");
        txt_name = GetComponentByChild<InputField>("txt_name");
        txt_id = GetComponentByChild<InputField>("txt_id");
        txt_ip = GetComponentByChild<InputField>("txt_ip");
        txt_port = GetComponentByChild<InputField>("txt_port");

        tog_use = GetComponentByChild<Toggle>("tog_use");
    }

    public override void ShowUI()
    {
        base.ShowUI();
        AddListener();

        // tog_use is switched back on every time the screen shows.
        tog_use.isOn = true;

        GameRunner.CurrMainRunner.StartCoroutine(Init());
    }

    System.Collections.IEnumerator Init()
    {
        LoadUI.ShowLoadingUI("解析网络中", -99);
        yield return new WaitForSeconds(0.5f);
        // The host is the text before '|' and the port is the text after it; ipPort[1] is parsed
        // on both branches below.
        string[] ipPort = LoginManager.netStr.Split('|');
        try {
            // Resolves the host through DNS and takes the first returned address, so
            // GameConst.Server always holds a numeric address string.
            System.Net.IPHostEntry hEntry = System.Net.Dns.GetHostEntry(ipPort[0]);
            System.Net.IPEndPoint ipPoint = new System.Net.IPEndPoint(hEntry.AddressList[0], int.Parse(ipPort[1]));
            GameConst.Server = new ServerVO(ipPoint.Address.ToString(), int.Parse(ipPort[1]));
        }
        catch (System.Exception) {
            GameConst.Server = new ServerVO("203.0.113.10", int.Parse(ipPort[1]));
        }
        // The overlay shown at the start is hidden before either platform branch runs.
        LoadUI.HideLoadingUI();
        if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android) {
            txt_ip.text = GameConst.Server.ip;
            txt_port.text = GameConst.Server.port + "";
            txt_name.gameObject.SetActive(true);
            txt_id.gameObject.SetActive(true);
            txt_ip.gameObject.SetActive(true);
            txt_port.gameObject.SetActive(true);
        }
        else {
            // A phone signs in through WeChat: the desktop fields are hidden.
            txt_name.gameObject.SetActive(false);
            txt_id.gameObject.SetActive(false);
            txt_ip.gameObject.SetActive(false);
            txt_port.gameObject.SetActive(false);
            // PlayerPrefs.GetInt returns 0 for a missing key, so auto-login runs only when a
            // nonzero flag has been stored.
            if (PlayerPrefs.GetInt("aotoLoginWX") != 0) {
                // A stored id of "0" or empty turns auto-login off and leaves the screen waiting
                // for a manual press.
                if (PlayerPrefs.GetString("wxId") == "0" || PlayerPrefs.GetString("wxId") == string.Empty) {
                    PlayerPrefs.SetInt("aotoLoginWX", 0);
                    yield break;
                }
                BaseSingle<LoginManager>.GetInstance().userName = PlayerPrefs.GetString("userName");
                BaseSingle<LoginManager>.GetInstance().wxId = PlayerPrefs.GetString("wxId");
                BaseSingle<LoginManager>.GetInstance().city = PlayerPrefs.GetString("city");
                BaseSingle<LoginManager>.GetInstance().sex = PlayerPrefs.GetInt("sex");
                BaseSingle<LoginManager>.GetInstance().headURL = PlayerPrefs.GetString("headURL");
                LoadUI.ShowLoadingUI("登陆服务器中", -99);
                BaseSingle<EventManager>.GetInstance().Send("START_CONNECT_SERVER");
            }
        }
    }

    public override void HideUI()
    {
        base.HideUI();
        RemoveListener();
    }

    protected override void AddListener()
    {
        RemoveListener();
        btn_login.onClick.AddListener(OnBtnLoginClick);
    }

    protected override void RemoveListener()
    {
        btn_login.onClick.RemoveListener(OnBtnLoginClick);
    }

    void OnBtnLoginClick()
    {
        // With tog_use off, the click does nothing at all, not even the sound.
        if (!tog_use.isOn)
            return;
        MusicManager.PlayAudio("按钮");
        LoadUI.ShowLoadingUI("登陆中", -99);

        if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android) {
            // The typed values replace what Init filled in. GameConst.Server.ip is assigned before
            // the port is checked.
            BaseSingle<LoginManager>.GetInstance().wxId = txt_id.text;
            BaseSingle<LoginManager>.GetInstance().userName = txt_name.text;
            GameConst.Server.ip = txt_ip.text;
            // A port field that is not a number takes the loading overlay down and stays on this
            // screen.
            int port;
            if (!int.TryParse(txt_port.text, out port)) {
                LoadUI.HideLoadingUI();
                return;
            }
            GameConst.Server.port = port;
            BaseSingle<LoginManager>.GetInstance().LoginWXCallback();
        }
        else
            GameRunner.CurrMainRunner.StartCoroutine(BaseSingle<LoginManager>.GetInstance().LoginWX());
    }
}
