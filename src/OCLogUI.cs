/*
 * Displays the lines held in OCLog.mLines in a scrolling text panel. The text is redrawn when the
 * panel is shown and then by a runner until it is hidden, and the close button hides it through
 * UIManager.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 加载调试面板
/// </summary>
public class OCLogUI : BaseUI {
    public const string UIName = "OCLogUI";

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private Button btn_close;
    private ScrollRect Scroll;
    private RectTransform Content;
    private Text txt;
    public OCLogUI(GameObject _assets)
        : base(_assets)
    {
    }
    protected override void InitUI()
    {
        base.InitUI();
        btn_close = GetComponentByChild<Button>("btn_close");
        Scroll = GetComponentByChild<ScrollRect>("scrView");
        Content = UIUtility.GetComponentByChild<RectTransform>(Scroll.transform, "scrCon");
        txt = UIUtility.GetComponentByChild<Text>(Content, "Text");
        btn_close.onClick.AddListener(OnCloseHandle);
        runner = new GameRunner(runnerHandle,3f,3f);
    }

    public override void ShowUI()
    {
        base.ShowUI();
        RenderLog();
        runner.Start();
        
    }
    
    public override void HideUI()
    {
        base.HideUI();
        runner.Stop();
    }

    private GameRunner runner;
    private void runnerHandle(float t)
    {
        RenderLog();
    }

    private void RenderLog()
    {
        string tmp=string.Empty;
        for (int i = 0,l=OCLog.mLines.Count; i < l; i++)
        {
            // Each line gets a trailing newline, so the text ends with an empty line.
            tmp += OCLog.mLines[i] + "\n";
        }

        txt.text = tmp;


        (Content.transform as RectTransform).sizeDelta = new Vector2(txt.preferredWidth,txt.preferredHeight);
        // After the content is resized to the text's preferred size, a vertical normalized
        // position of 1 puts the view back at the top on every redraw.
        Scroll.verticalNormalizedPosition = 1;

    }

    private void OnCloseHandle()
    {
        MusicManager.PlayAudio("关闭按钮");
        BaseSingle<UIManager>.GetInstance().HideUI(UIName);
    }
}
