/*
 * Shows one shared modal dialog through static ShowDialog calls and reports which button closed it
 * through a one-shot callback. The static Instance is set in InitUI, and the full ShowDialog shows
 * the panel on the UIManager's pop layer before writing title, text, labels and button visibility
 * into that instance. The two short overloads start a GameRunner that makes the full call, one
 * with no callback and a single confirm button, the other with confirm and cancel. Each button
 * handler calls the callback once, clears it and hides the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class DialogUI : BaseUI
{
    /// <summary>
    /// Holds the live dialog; it stays null until InitUI has run, and every ShowDialog call writes
    /// through it.
    /// </summary>
    private static DialogUI Instance;
    public const string UIName = "DialogUI";
    /// <summary>
    /// 确认按钮
    /// </summary>
    public Button btn_confirm;
    /// <summary>
    /// 确认按钮2
    /// </summary>
    public Button btn_confirm2;
    /// <summary>
    /// 取消按钮
    /// </summary>
    public Button btn_cancel;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public Button btn_close;
    /// <summary>
    /// 左按钮文本
    /// </summary>
    public Text txt_confirm;
    /// <summary>
    /// 左按钮文本2
    /// </summary>
    public Text txt_confirm2;
    /// <summary>
    /// 右按钮文本
    /// </summary>
    public Text txt_cancel;
    /// <summary>
    /// 标题
    /// </summary>
    public Text txt_title;
    /// <summary>
    /// 提示
    /// </summary>
    public Text txt_info;
    /// <summary>
    /// 回调
    /// </summary>
    public Action<DialogUIResult> callback;
    public DialogUI(GameObject _assets) : base(_assets) { }
    /// <summary>
    /// 显示弹窗提示
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="info">提示</param>
    public static void ShowDialog(string title, string info)
    {
        GameRunner runner = new GameRunner((float t) => {
            // With isShowCancel false only btn_confirm2 is shown, so this form offers a single
            // button, and with no callback the click just hides the dialog.
            ShowDialog(title, info, null, false, false);
        }, 0, 0, 1);
        runner.Start();
    }

    /// <summary>
    /// 显示弹窗提示
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="info">提示</param>
    /// <param name="callback">回调</param>
    public static void ShowDialog(string title, string info, Action<DialogUIResult> callback)
    {

        GameRunner runner = new GameRunner((float t) =>
        {
            // With isShowCancel true the dialog shows btn_confirm and btn_cancel side by side.
            ShowDialog(title, info, callback, true, false);
        }, 0, 0, 1);
        runner.Start();

    }
    /// <summary>
    /// 显示弹窗提示
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="info">提示</param>
    /// <param name="callback">回调</param>
    /// <param name="isShowCancel">是否开启取消按钮</param>
    /// <param name="isShowClose">是否开启关闭按钮</param>
    public static void ShowDialog(string title, string info, Action<DialogUIResult> callback, bool isShowCancel,bool isShowClose, string btnName1 = "确认", string btnName2 = "取消")
    {
        // Showing comes first: Instance is assigned only in InitUI, so the writes below rely on
        // the panel having been initialized by then.
        BaseSingle<UIManager>.GetInstance().ShowUI(UIName, BaseSingle<UIManager>.GetInstance().PopLayer);
        Instance.txt_title.text = title;
        Instance.txt_info.text = info;
        Instance.callback = callback;
        // isShowCancel picks the layout: true shows btn_confirm and btn_cancel, false shows only
        // btn_confirm2; both confirm buttons get btnName1, so either layout shows the same label.
        Instance.btn_confirm.gameObject.SetActive(isShowCancel);
        Instance.btn_cancel.gameObject.SetActive(isShowCancel);
        Instance.btn_confirm2.gameObject.SetActive(!isShowCancel);
        Instance.btn_close.gameObject.SetActive(isShowClose);
        Instance.txt_confirm.text = btnName1;
        Instance.txt_confirm2.text = btnName1;
        Instance.txt_cancel.text = btnName2;
    }

    /// <summary>
    /// 初始化UI
    /// </summary>
    protected override void InitUI()
    {
        base.InitUI();
        var tran = GetComponentByChild<Transform>("panel");
        btn_confirm = tran.GetComponentByChild<Button>("btn_confirm");
        btn_confirm2 = tran.GetComponentByChild<Button>("btn_confirm2");
        btn_cancel = tran.GetComponentByChild<Button>("btn_cancel");
        btn_close = tran.GetComponentByChild<Button>("btn_close");
        txt_title = tran.GetComponentByChild<Text>("txt_title");
        txt_info = tran.GetComponentByChild<Text>("txt_info");
        txt_confirm = btn_confirm.transform.GetComponentByChild<Text>("Text");
        txt_confirm2 = btn_confirm2.transform.GetComponentByChild<Text>("Text");
        txt_cancel = btn_cancel.transform.GetComponentByChild<Text>("Text");
        // Handlers are added once here rather than in AddListener, so they stay attached across
        // shows; both confirm buttons share one handler.
        btn_confirm.onClick.AddListener(OnConfirmClcik);
        btn_confirm2.onClick.AddListener(OnConfirmClcik);
        btn_cancel.onClick.AddListener(OnCancelClcik);
        btn_close.onClick.AddListener(OnCloseClcik);
        Instance = this;
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    void OnCloseClcik()
    {
        if (callback != null)
        {
            // The callback is cleared after it runs, so a later click cannot report a second
            // result for the same dialog; it also runs before the panel hides.
            callback(DialogUIResult.Close);
            callback = null;
        }
        BaseSingle<UIManager>.GetInstance().HideUI(UIName);
    }

    /// <summary>
    /// 取消按钮
    /// </summary>
    void OnCancelClcik() {
        if (callback != null)
        {
            callback(DialogUIResult.Cancel);
            callback = null;
        }
        BaseSingle<UIManager>.GetInstance().HideUI(UIName);
    }

    /// <summary>
    /// 确认按钮
    /// </summary>
    void OnConfirmClcik() {
        if (callback != null)
        {
            // Confirm is reported the same way for btn_confirm and btn_confirm2, so a caller
            // cannot tell which one was clicked.
            callback(DialogUIResult.Confirm);
            callback = null;
        }
        BaseSingle<UIManager>.GetInstance().HideUI(UIName);
    }

}
