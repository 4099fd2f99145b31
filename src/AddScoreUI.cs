/*
 * Shows a score that floats upward and then removes itself. SetScore draws the number and starts a
 * runner, and the runner's handler moves the panel up each tick until 1.5 seconds have built up in
 * time, then stops and cleans up.
 */
using UnityEngine;

public class AddScoreUI : BaseUI
{
    private GameRunner runner;

    private NumUI num;

    private float time;

    public AddScoreUI(GameObject _assets)
        : base(_assets)
    {
    }

    protected override void InitUI()
    {
        base.InitUI();
        Transform transform = base.transfrom.Find("numCon");
        transform = transform.Find("num");
        num = new NumUI(transform.gameObject);
        num.SetAssets(AssetsManager.animDic["num1"]);
        runner = new GameRunner(RunnerHandle, 0f, 0f);
    }

    public void SetScore(int i)
    {
        num.RenderNum(i, true);
        runner.Start();
    }

    private void RunnerHandle(float t)
    {
        if (time >= 1.5f)
        {
            runner.Stop();
            CleanUp();
        }
        else
        {
            time += t;
            // Both time and the offset grow with t, so the panel rises at least 1.5 × 50 = 75
            // units before CleanUp.
            base.transfrom.anchoredPosition += new Vector2(0f, t * 50f);
        }
    }
}
