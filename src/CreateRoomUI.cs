/*
 * Collects room settings from groups of toggles and sends them as a Room.HPRoomCreate with message
 * 3002. Listeners enforce two pairs: the 5 and 10 round toggles stay opposite and update the cost
 * text, and tog_m and tog_fw are never both on. ShowUI resets every toggle to a default set each
 * time the panel opens. On create, the round choice becomes roundType and five play toggles are
 * packed into betType as a binary number.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class CreateRoomUI : BaseUI
{
    public const string UIName = "CreateRoomUI";

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private Button btn_close;

    /// <summary>
    /// 创建按钮
    /// </summary>
    private Button btn_create;

    /// <summary>
    /// 5局
    /// </summary>
    private Toggle tog_5;

    /// <summary>
    /// 10局
    /// </summary>
    private Toggle tog_10;

    /// <summary>
    /// 点炮
    /// </summary>
    private Toggle tog_1;

    /// <summary>
    /// 自摸
    /// </summary>
    private Toggle tog_3;
    
    /// <summary>
    /// 支炮
    /// </summary>
    private Toggle tog_m;

    /// <summary>
    /// 510k
    /// </summary>
    private Toggle tog_510k;

    /// <summary>
    /// 7K
    /// </summary>
    private Toggle tog_7k;

    /// <summary>
    /// KK
    /// </summary>
    private Toggle tog_kk;

    /// <summary>
    /// JK
    /// </summary>
    private Toggle tog_jk;

    /// <summary>
    /// AK
    /// </summary>
    private Toggle tog_ak;

    /// <summary>
    /// 封顶10番
    /// </summary>
    private Toggle tog_10b;

    /// <summary>
    /// 疯王
    /// </summary>
    private Toggle tog_fw;

    /// <summary>
    /// 消耗文本
    /// </summary>
    private Text txt_cost;

    public CreateRoomUI(GameObject _assets) : base(_assets) { }

    protected override void InitUI()
    {
        base.InitUI();
        btn_close = GetComponentByChild<Button>("btn_close");
        btn_create = GetComponentByChild<Button>("btn_create");
        // Each group of toggles is looked up under its own container child before the toggles
        // themselves.
        var tran1 = transfrom.Find("countCon");
        tog_5 = tran1.GetComponentByChild<Toggle>("tog_5");
        tog_10 = tran1.GetComponentByChild<Toggle>("tog_10");
        var tran2 = transfrom.Find("ruleCon");
        tog_510k = tran2.GetComponentByChild<Toggle>("tog_510k");
        tog_m = tran2.GetComponentByChild<Toggle>("tog_m");
        var tran3 = transfrom.Find("playCon");
        tog_7k = tran3.GetComponentByChild<Toggle>("tog_7k");
        tog_kk = tran3.GetComponentByChild<Toggle>("tog_kk");
        tog_jk = tran3.GetComponentByChild<Toggle>("tog_jk");
        tog_ak = tran3.GetComponentByChild<Toggle>("tog_ak");
        var tran4 = transfrom.Find("kingCon");
        tog_1 = tran4.GetComponentByChild<Toggle>("tog_1");
        tog_3 = tran4.GetComponentByChild<Toggle>("tog_3");
        var tran5 = transfrom.Find("otherCon");
        tog_10b = tran5.GetComponentByChild<Toggle>("tog_10b");
        tog_fw = tran5.GetComponentByChild<Toggle>("tog_fw");
        txt_cost = GetComponentByChild<Text>("txt_cost");
        this.gameObject.GetComponent<Button>().onClick.AddListener(() => { BaseSingle<UIManager>.GetInstance().HideUI(UIName); });
    }

    public override void ShowUI()
    {
        base.ShowUI();
        // Listeners are attached before the defaults are set, so the handlers run for any toggle
        // that actually changes here.
        AddListener();
        tog_5.isOn = true;
        tog_m.isOn = true;
        tog_1.isOn = true;
        tog_ak.isOn = tog_jk.isOn = tog_kk.isOn = tog_7k.isOn = tog_10.isOn = tog_510k.isOn = tog_3.isOn = tog_fw.isOn = tog_10b.isOn = false;
        // The cost text is set directly because On5Handle fires only when tog_5 changes, and it
        // may already be on.
        txt_cost.text = "消耗1张房卡";
    }

    public override void HideUI()
    {
        base.HideUI();
        RemoveListener();
    }

    protected override void AddListener()
    {
        RemoveListener();
        btn_close.onClick.AddListener(OnBtnCloseClick);
        btn_create.onClick.AddListener(OnBtnCreateClick);
        tog_5.onValueChanged.AddListener(On5Handle);
        tog_10.onValueChanged.AddListener(On10Handle);
        tog_m.onValueChanged.AddListener(OnBaoHandle);
        tog_fw.onValueChanged.AddListener(OnFwHandle);
    }

    protected override void RemoveListener()
    {
        btn_close.onClick.RemoveListener(OnBtnCloseClick);
        btn_create.onClick.RemoveListener(OnBtnCreateClick);
        tog_5.onValueChanged.RemoveListener(On5Handle);
        tog_10.onValueChanged.RemoveListener(On10Handle);
        tog_m.onValueChanged.RemoveListener(OnBaoHandle);
        tog_fw.onValueChanged.RemoveListener(OnFwHandle);
    }

    void OnBaoHandle(bool boo)
    {
        // Turning one of tog_m and tog_fw on turns the other off; turning one off leaves the other
        // alone, so both may end up off.
        if (boo) tog_fw.isOn = false;
    }

    void OnFwHandle(bool boo) {
        if (boo) tog_m.isOn = false;
    }

    void On5Handle(bool boo)
    {
        // Keeps the round toggles opposite: clicking tog_5 off turns tog_10 on, whose handler sets
        // the two-card cost text; the echo back sets tog_5 to a value it already holds, so the
        // chain stops.
        tog_10.isOn = !boo;
        if (boo)
        {
            txt_cost.text = "消耗1张房卡";
        }
    }

    void On10Handle(bool boo)
    {
        tog_5.isOn = !boo;
        if (boo) {
            txt_cost.text = "消耗2张房卡";
        }
    }

    void OnBtnCreateClick()
    {
        MusicManager.PlayAudio("按钮");
        // The loading screen is shown and this panel hidden before the request is sent.
        LoadUI.ShowLoadingUI("创建房间中", -99);
        BaseSingle<UIManager>.GetInstance().HideUI(UIName);
        Room.HPRoomCreate info = new Room.HPRoomCreate();
        // roundType is 1 when the 5 round toggle is on and 2 otherwise.
        info.roundType = tog_5.isOn ? 1 : 2;
        string betStr = string.Empty;
        // Appending the chosen ints builds a string of five digits, with ak first as the highest
        // bit and 510k last as the lowest.
        betStr += tog_ak.isOn ? 1 : 0;
        betStr += tog_kk.isOn ? 1 : 0;
        betStr += tog_jk.isOn ? 1 : 0;
        betStr += tog_7k.isOn ? 1 : 0;
        betStr += tog_510k.isOn ? 1 : 0;
        // Parsed in base 2: with ak and 510k on, the string is 10001 and betType is 17; with all
        // five off it is 0.
        info.betType = System.Convert.ToInt32(betStr, 2);
        BaseSingle<NetworkManager>.GetInstance().SendMessage(3002, info);
    }

    void OnBtnCloseClick()
    {
        MusicManager.PlayAudio("关闭按钮");
        BaseSingle<UIManager>.GetInstance().HideUI(UIName);
    }
}
