/*
 * Loading overlay with a blinking-dots title and a spinning image, driven by two GameRunners that
 * run only while it is shown. The static ShowLoadingUI and HideLoadingUI defer their work through
 * a zero-delay GameRunner and reach the panel through Instance, which InitUI sets. A stayTime of
 * -99 keeps the overlay up until it is hidden; any other value counts down to an automatic hide.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

internal class LoadUI : BaseUI {
    private static LoadUI Instance;
    public const string UIName = "LoadUI";
    private Text txt_title;
    private String loadStr;
    public float stayTime = 0;
    private RectTransform image;
    private GameRunner runner;
    private GameRunner runner2;

    /// <summary>
    /// The panel is moved to last sibling so it draws above its siblings on the pop layer.
    /// </summary>
    public static void ShowLoadingUI(string info, float stayTime = -99f) {
        GameRunner runner = new GameRunner((t) => {
            BaseSingle<UIManager>.GetInstance().ShowUI(LoadUI.UIName, BaseSingle<UIManager>.GetInstance().PopLayer);
            Instance.transfrom.SetAsLastSibling();
            Instance.SetLoadUIText(info);
            Instance.stayTime = stayTime;
        }, 0.0f);
        runner.Start();
    }

    public static void HideLoadingUI() {
        GameRunner runner = new GameRunner((t) => {
            BaseSingle<UIManager>.GetInstance().HideUI(LoadUI.UIName);
        }, 0.0f);
        runner.Start();
    }

    public LoadUI(GameObject _assets)
        : base(_assets) {
    }

    protected override void InitUI() {
        base.InitUI();
        txt_title = GetComponentByChild<Text>("txt_title");
        image = GetComponentByChild<RectTransform>("Image");
        runner = new GameRunner(RunnerHandle, 0.0f, 0.5f);
        runner2 = new GameRunner(RunnerHandle1, 0.0f, 0.0f);
        Instance = this;
    }

    public void SetLoadUIText(string info) {
        loadStr = info;
        txt_title.text = info;
    }

    /// <summary>
    /// Rotates by -360 degrees per unit of t. Unless stayTime is -99, t is subtracted from it: with
    /// stayTime 2, the overlay hides once the t values reach 2.
    /// </summary>
    void RunnerHandle1(float t) {
        image.Rotate(Vector3.forward, -360 * t);
        if (stayTime == -99)
            return;
        stayTime -= t;
        if (stayTime <= 0) {
            BaseSingle<UIManager>.GetInstance().HideUI(UIName);
        }
    }

    void RunnerHandle(float t) {
        // For a title X the text cycles "X", "X.", "X..", "X...", and then back to "X".
        if (txt_title.text == loadStr + "...") {
            txt_title.text = loadStr;
        }
        else {
            txt_title.text += ".";
        }
    }

    public override void ShowUI() {
        base.ShowUI();
        runner.Start();
        runner2.Start();
    }

    public override void HideUI() {
        base.HideUI();
        runner.Stop();
        runner2.Stop();
    }
}
