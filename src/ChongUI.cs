/*
 * Shows a panel whose text is downloaded from GameConst.charge_URL; it closes through its close
 * button or a click on the panel root.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ChongUI : BaseUI
{
    public const string UIName = "ChongUI";

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private Button btn_close;

    private Text txt;

    public ChongUI(GameObject _assets) : base(_assets) { }

    protected override void InitUI()
    {
        base.InitUI();
        btn_close = GetComponentByChild<Button>("btn_close");
        txt = GetComponentByChild<Text>("Text");
        this.gameObject.GetComponent<Button>().onClick.AddListener(() => { BaseSingle<UIManager>.GetInstance().HideUI(UIName); });
        // The download is started once when the UI is initialized, not on each show, and runs as a
        // coroutine on GameRunner.CurrMainRunner.
        GameRunner.CurrMainRunner.StartCoroutine(LoadTxt());

    }
    IEnumerator LoadTxt()
    {
        WWW www = new WWW(GameConst.charge_URL);
        yield return www;
        // The label is replaced only when the request reports no error; on failure it keeps
        // whatever it held, and the request is disposed in both cases.
        if (www.error == null)
        {
            Debug.Log(www.text);
            txt.text = www.text;
        }
        www.Dispose();
    }

    public override void ShowUI()
    {
        base.ShowUI();
        AddListener();
    }

    public override void HideUI()
    {
        base.HideUI();
        RemoveListener();
    }

    protected override void AddListener()
    {
        // Removing first keeps the close handler from being attached twice.
        RemoveListener();
        btn_close.onClick.AddListener(OnBtnCloseClick);
    }

    protected override void RemoveListener()
    {
        btn_close.onClick.RemoveListener(OnBtnCloseClick);
    }


    void OnBtnCloseClick()
    {
        MusicManager.PlayAudio("关闭按钮");
        BaseSingle<UIManager>.GetInstance().HideUI(UIName);
    }
}
