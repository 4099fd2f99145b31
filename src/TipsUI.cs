/*
 * Shows a short text tip in the pop layer and removes it when its own GameRunner fires. The static
 * ShowTips builds the instance from inside a GameRunner callback rather than directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipsUI : BaseUI
{
    RectTransform tipCon;
    Text txt;

    GameRunner runner;
    public TipsUI(GameObject _assets) : base(_assets) { }

    public static void ShowTips( string str)
    {
        GameRunner run = new GameRunner((t) => 
        {
            TipsUI tips = new TipsUI(Object.Instantiate(Resources.Load<GameObject>("UI/TipsUI")));
            tips.SetParent(BaseSingle<UIManager>.GetInstance().PopLayer);
            tips.SetTip(str);
        });
        run.Start();
    }

    protected override void InitUI()
    {
        base.InitUI();
        tipCon = GetComponentByChild<RectTransform>("tipCon");
        txt = UIUtility.GetComponentByChild<Text>(tipCon,"txt");
        runner = new GameRunner(runnerHandle,3);
    }

    public void SetTip(string s)
    {
        txt.text = s;
        // The container is sized to the text's preferred size plus 10 on each axis, then the
        // runner that later cleans up this tip is started.
        tipCon.sizeDelta = new Vector2(txt.preferredWidth+10, txt.preferredHeight+10);
        runner.Start();
    }

    void runnerHandle(float t)
    {
        runner.CleanUp();
        CleanUp();
    }

    public override void ShowUI()
    {
        base.ShowUI();
    }

    public override void HideUI()
    {
        base.HideUI();
    }
}
