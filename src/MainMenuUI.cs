/*
 * Builds the main menu from three sub-panels, top, right and left, each created on a child
 * container and shown and hidden together with this panel. ShowUI places the containers off screen
 * and starts showUIRunner, which slides them back to the origin over 0.4 seconds of Time.time. The
 * "SHOW_GAME_TYPE_UI" and "SHOW_MANIN_UI" events hide and restore the background image and the
 * left and right containers while GameTypeUI is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuUI : BaseUI
{
    public const string UIName = "MainMenuUI";
    private RectTransform topCon;
    private RectTransform rightCon;
    private RectTransform leftCon;
    private MainMenuTopUI topUI;
    private MainMenuRightUI rightUI;
    private MainMenuLeftUI leftUI;
    private GameObject img;
    private float showTime;
    private GameRunner showUIRunner;
    public MainMenuUI(GameObject _assets) : base(_assets)
    {
    }
    protected override void InitUI()
    {
        base.InitUI();
        rightCon = GetComponentByChild<RectTransform>("rightUI");
        rightUI = new MainMenuRightUI(rightCon.gameObject);

        topCon = GetComponentByChild<RectTransform>("topUI");
        topUI = new MainMenuTopUI(topCon.gameObject);

        leftCon = GetComponentByChild<RectTransform>("leftUI");
        leftUI = new MainMenuLeftUI(leftCon.gameObject);

        img = GetComponentByChild<Image>("img").gameObject;

        showUIRunner = new GameRunner(ShowUIRunnerHandle, 0, 0);
		// The left container starts inactive and becomes active only in ShowUI or ShowUIHandle.
		leftCon.gameObject.SetActive(false);
    }

    public override void ShowUI()
    {
        base.ShowUI();
        topUI.ShowUI();
        rightUI.ShowUI();
        leftUI.ShowUI();
        AddListener();
        //播放进场动画

        leftCon.anchoredPosition = new Vector2(-420,0);
        rightCon.anchoredPosition = new Vector2(350, 0);
        topCon.anchoredPosition = new Vector2(0, 125);
        showTime = Time.time;
        showUIRunner.Start();
        img.SetActive(true);
        rightCon.gameObject.SetActive(true);
        leftCon.gameObject.SetActive(true);
        // Closing GameTypeUI here matches the image and side containers being activated just
        // above, which HideUIHandle had deactivated for it.
        BaseSingle<UIManager>.GetInstance().HideUI("GameTypeUI");
		BaseSingle<PlayerManager>.GetInstance().HasNew = true;
    }
    public override void HideUI()
    {
        base.HideUI();
        leftUI.HideUI();
        rightUI.HideUI();
        topUI.HideUI();
        showUIRunner.Stop();
        RemoveListener();
    }

    void ShowUIRunnerHandle(float t)
    {
        // Progress is the elapsed Time.time divided by 0.4 seconds, and Mathf.Lerp clamps it. At
        // 0.2 seconds the left container is at -210, the right at 175 and the top at 62.5. Once
        // progress reaches 1, all three are at 0 and the runner stops.
        float time = (Time.time - showTime) / 0.4f;
        float x = leftCon.anchoredPosition.x;
        x = Mathf.Lerp(-420, 0, time);
        leftCon.anchoredPosition = new Vector2(x, 0);

        x = rightCon.anchoredPosition.x;
        x = Mathf.Lerp(350, 0, time);
        rightCon.anchoredPosition = new Vector2(x, 0);

        x = topCon.anchoredPosition.y;
        x = Mathf.Lerp(125, 0, time);
        topCon.anchoredPosition = new Vector2(0, x);
        if (time >= 1)
        {
            showUIRunner.Stop();
        }
    }

    protected override void AddListener()
    {
        RemoveListener();
        eventMgr.AddListener("SHOW_GAME_TYPE_UI", HideUIHandle);
        eventMgr.AddListener("SHOW_MANIN_UI", ShowUIHandle);
    }
    protected override void RemoveListener()
    {
        eventMgr.RemoveListener("SHOW_GAME_TYPE_UI", HideUIHandle);
        eventMgr.RemoveListener("SHOW_MANIN_UI", ShowUIHandle);
    }

    /// <summary>
    /// Hides the background image and the side containers while GameTypeUI is shown. topCon stays
    /// visible, so its back button can still close GameTypeUI.
    /// </summary>
    void HideUIHandle(EventData e)
    {
        img.SetActive(false);
        rightCon.gameObject.SetActive(false);
        leftCon.gameObject.SetActive(false);
    }

    void ShowUIHandle(EventData e)
    {
        img.SetActive(true);
        rightCon.gameObject.SetActive(true);
        leftCon.gameObject.SetActive(true);
    }
}
