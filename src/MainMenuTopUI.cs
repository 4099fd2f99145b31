/*
 * Runs the main menu's top bar: player name, id, room-card count and head icon, a row of buttons
 * that open other panels, a back button and a scrolling notice line. RenderInfo fills the player
 * fields from PlayerManager on show and on "PLAYER_UPDATE_INFO". The icon comes from the
 * AssetsManager cache, or on a cache miss from an AssetsLoad whose callback resamples and caches
 * it. Notices come from LoginManager.noticeList; noticeRunner moves the text left on each tick and
 * switches to the next entry once it passes x = 0. The back button either closes GameTypeUI and
 * restores the menu, or hides everything and shows the login panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuTopUI : BaseUI
{
    private Button btn_chongzhi;
    private Button btn_mail;
    private Button btn_zhanji;
    private Button btn_info;
    private Button btn_share;
    private Button btn_setting;
    private Text txt_name;
    private Text txt_id;
    private Image img_icon;
    private AssetsLoad imgLoad;
    /// <summary>
    /// Holds the icon key most recently requested by RenderInfo. HeadIconCallback compares each
    /// finished load against it.
    /// </summary>
    private string iconStr = string.Empty;
    private NumUI num;
    private Text txt_notice;
	private Button btn_back;
    private GameRunner noticeRunner;
    /// <summary>
    /// Index into LoginManager.noticeList of the entry that is currently scrolling. It is reset to
    /// 0 whenever the list is shown again.
    /// </summary>
    private int noticeIndex;
    public MainMenuTopUI(GameObject _assets) : base(_assets)
    {
    }
    protected override void InitUI()
    {
        base.InitUI();
        btn_chongzhi = GetComponentByChild<Button>("btn_chongzhi");
        btn_zhanji = GetComponentByChild<Button>("btn_zhanji");
        btn_info = GetComponentByChild<Button>("btn_info");
        btn_share = GetComponentByChild<Button>("btn_share");
        btn_setting = GetComponentByChild<Button>("btn_setting");
        btn_mail = GetComponentByChild<Button>("btn_mail");
        txt_name = GetComponentByChild<Text>("txt_name");
        txt_id = GetComponentByChild<Text>("txt_id");
		btn_back = GetComponentByChild<Button>("btn_back");
        // Name and id stay blank until RenderInfo fills them during ShowUI.
        txt_name.text = txt_id.text = string.Empty;

        Transform notice = GetComponentByChild<Transform>("noticeCon");
        txt_notice = UIUtility.GetComponentByChild<Text>(notice, "txt_notice");

        //房卡
        notice = transfrom.Find("img_icon");
        img_icon = UIUtility.GetComponentByChild<Image>(notice, "Image");
        notice = transfrom.Find("numCon");
        notice = notice.Find("num");
        // NumUI draws info.card using the "num2" asset set from AssetsManager.animDic.
        num = new NumUI(notice.gameObject);
        num.SetAssets(AssetsManager.animDic["num2"]);
        noticeRunner = new GameRunner(NoticeRunnerHandle, 0, 0);
    }

    public override void ShowUI()
    {
        base.ShowUI();
        AddListener();
        RenderInfo();

        // The runner starts only when the list exists and has entries. NoticeRunnerHandle relies
        // on this, because it indexes the list without checking it.
        if (BaseSingle<LoginManager>.GetInstance().noticeList != null && BaseSingle<LoginManager>.GetInstance().noticeList.Length > 0)
        {
            noticeIndex = 0;
            txt_notice.text = BaseSingle<LoginManager>.GetInstance().noticeList[noticeIndex];
            txt_notice.rectTransform.sizeDelta = new Vector2(txt_notice.preferredWidth, 24);
            // The text starts just past the right edge: its x is the parent width plus its own
            // width. For example, with a 600-wide parent and a 200-wide text it starts at x = 800.
            // Each tick subtracts t times 100, so with t of 0.02 it reaches 0 after 400 ticks.
            txt_notice.rectTransform.anchoredPosition = new Vector2((txt_notice.transform.parent as RectTransform).sizeDelta.x + txt_notice.preferredWidth, 0);
            noticeRunner.Start();
        }
    }
    public override void HideUI()
    {
        base.HideUI();
        RemoveListener();
        noticeRunner.Stop();
    }

    protected override void AddListener()
    {
        // Removing first prevents duplicate registrations when ShowUI runs again before HideUI.
        RemoveListener();
        btn_chongzhi.onClick.AddListener(OnBtnChongZhiHandle);
        btn_zhanji.onClick.AddListener(OnBtnZhanJiHandle);
        btn_info.onClick.AddListener(OnBtnInfoHandle);
        btn_share.onClick.AddListener(OnBtnShareHandle);
        btn_setting.onClick.AddListener(OnBtnSettingHandle);
        btn_mail.onClick.AddListener(OnBtnMailClick);
		btn_back.onClick.AddListener(OnBtnBackClickHandle);
        eventMgr.AddListener("PLAYER_UPDATE_INFO", OnPlayerUpdateHandle);
        eventMgr.AddListener("RENDER_NOTICE", OnRenderNoticeHnadle);
        // The icon button opens the player info popup for the current player. This lambda cannot
        // be removed by reference, so RemoveListener clears all of that button's listeners
        // instead.
        img_icon.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlayerInfoUI.ShowPlayerInfo(BaseSingle<PlayerManager>.GetInstance().GetPlayerInfo());
        });
    }
    protected override void RemoveListener()
    {
        btn_chongzhi.onClick.RemoveListener(OnBtnChongZhiHandle);
        btn_zhanji.onClick.RemoveListener(OnBtnZhanJiHandle);
        btn_info.onClick.RemoveListener(OnBtnInfoHandle);
        btn_share.onClick.RemoveListener(OnBtnShareHandle);
        btn_setting.onClick.RemoveListener(OnBtnSettingHandle);
        btn_mail.onClick.RemoveListener(OnBtnMailClick);
        btn_back.onClick.RemoveListener(OnBtnBackClickHandle);
        eventMgr.RemoveListener("PLAYER_UPDATE_INFO", OnPlayerUpdateHandle);
        eventMgr.RemoveListener("RENDER_NOTICE", OnRenderNoticeHnadle);
        img_icon.GetComponent<Button>().onClick.RemoveAllListeners();
    }

    /// <summary>
    /// Restarts the scroll from the first entry when new notices arrive, using the same placement
    /// as ShowUI.
    /// </summary>
    void OnRenderNoticeHnadle(EventData e)
    {
        if (BaseSingle<LoginManager>.GetInstance().noticeList != null && BaseSingle<LoginManager>.GetInstance().noticeList.Length > 0)
        {
            noticeIndex = 0;
            txt_notice.text = BaseSingle<LoginManager>.GetInstance().noticeList[noticeIndex];
            txt_notice.rectTransform.sizeDelta = new Vector2(txt_notice.preferredWidth, 24);
            txt_notice.rectTransform.anchoredPosition = new Vector2((txt_notice.transform.parent as RectTransform).sizeDelta.x + txt_notice.preferredWidth, 0);
            noticeRunner.Start();
        }
    }

    /// <summary>
    /// If GameTypeUI is open, back only closes it and sends "SHOW_MANIN_UI", so MainMenuUI shows
    /// its image and side containers again. Otherwise it sets the stored flag to 0, hides every
    /// panel and shows the login panel.
    /// </summary>
    void OnBtnBackClickHandle()
    {
        MusicManager.PlayAudio("按钮");
        BaseUI gameTypeUI = BaseSingle<UIManager>.GetInstance().GetUIByName(GameTypeUI.UIName);
        if (gameTypeUI != null && gameTypeUI.isShow)
        {
            BaseSingle<UIManager>.GetInstance().HideUI(GameTypeUI.UIName);
            eventMgr.Send("SHOW_MANIN_UI");
            return;
        }
		PlayerPrefs.SetInt("aotoLoginWX", 0);
		BaseSingle<UIManager>.GetInstance().HideAllUI();
		BaseSingle<UIManager>.GetInstance().ShowUI("LoginUI");
    }

    void OnPlayerUpdateHandle(EventData e)
    {
        RenderInfo();
    }

    void RenderInfo()
    {
        Player.PlayerInfo info = BaseSingle<PlayerManager>.GetInstance().GetPlayerInfo();
        txt_name.text = info.name;
        txt_id.text = info.uid + string.Empty;
        num.SetNum(info.card);
        // The icon is reloaded only when its string changes. iconStr is updated immediately, so
        // the load callback keeps only the load of the current icon.
        if(iconStr!=info.icon)
        {
			Sprite sp;
			if (AssetsManager.TrytoGetIcon(info.icon,out sp))
			{
				img_icon.sprite = sp;
			}
			else
			{
				img_icon.sprite = GameViewPlayerInfoUI.DefaultImg;
				imgLoad = new AssetsLoad(info.icon, HeadIconCallback);
				imgLoad.StartLoad();
				img_icon.color = Color.clear;
			}
			iconStr = info.icon;
        }
    }

    void HeadIconCallback(AssetsLoad obj)
    {
        // RenderInfo hid the icon with Color.clear while the load ran. The color is restored first
        // so the icon becomes visible even when the load is stale or failed; a failed load leaves
        // the default image showing.
        img_icon.color = Color.white;
        // A load for an icon this panel no longer shows is dropped, so its image is neither shown nor
        // cached under the newer key.
        if (obj.url != iconStr)
        {
            obj.CleanUp();
            return;
        }
		Sprite sp;
		// Another load may already have cached this key. In that case the cached sprite is used
		// and this download is only cleaned up.
		if (AssetsManager.TrytoGetIcon(iconStr, out sp))
		{
			img_icon.sprite = sp;
			img_icon.color = Color.white;
		}
		else if (string.IsNullOrEmpty(obj.ErrorMsg))
		{
			Texture2D t = obj.GetTexture2D();
			// The download is resampled to 100 by 100 using nearest-pixel lookup. Target pixel (i,
			// j) reads source pixel (width * i / 100, height * j / 100); for a 640-wide source, i
			// = 50 reads column 320.
			Texture2D t2 = new Texture2D(100, 100);
			for (int i = 0; i < 100; i++)
			{
				for (int j = 0; j < 100; j++)
				{
					t2.SetPixel(i, j, t.GetPixel((int)(t.width * (i / 100.0f)), (int)(t.height * (j / 100.0f))));
				}
			}
			t2.Apply();
			sp = Sprite.Create(t2, new Rect(0, 0, t2.width, t2.height), Vector2.zero);
			// The sprite is cached under iconStr so later RenderInfo calls for the same icon find
			// it through TrytoGetIcon without loading it again.
			AssetsManager.PutIcon(iconStr, sp);
			img_icon.sprite = sp;
			Resources.UnloadUnusedAssets();
		}
        obj.CleanUp();
    }

    /// <summary>
    /// Moves the notice left by t times 100 on each tick. Once x reaches 0 or less, it advances to
    /// the next notice, wrapping from the last entry back to index 0, and places that notice past
    /// the right edge again.
    /// </summary>
    void NoticeRunnerHandle(float t)
    {
        if (txt_notice.rectTransform.anchoredPosition.x <= 0)
        {
            noticeIndex++;
            if (noticeIndex >= BaseSingle<LoginManager>.GetInstance().noticeList.Length)
            {
                noticeIndex = 0;
            }
            txt_notice.text = BaseSingle<LoginManager>.GetInstance().noticeList[noticeIndex];
            txt_notice.rectTransform.sizeDelta = new Vector2(txt_notice.preferredWidth, 24);
            txt_notice.rectTransform.anchoredPosition = new Vector2((txt_notice.transform.parent as RectTransform).sizeDelta.x + txt_notice.preferredWidth, 0);
        }
        else
        {
            Vector2 v2 = txt_notice.rectTransform.anchoredPosition;
            v2.x -= t * 100;
            txt_notice.rectTransform.anchoredPosition = v2;
        }
    }
    void OnBtnMailClick()
    {
        MusicManager.PlayAudio("按钮");
        // Mail opens on UIManager's PopLayer, while the other buttons here use the single-argument
        // ShowUI.
        BaseSingle<UIManager>.GetInstance().ShowUI("MailUI", BaseSingle<UIManager>.GetInstance().PopLayer);
    }

    void OnBtnChongZhiHandle()
    {
        MusicManager.PlayAudio("按钮");
        BaseSingle<UIManager>.GetInstance().ShowUI("ChongUI");
    }

    void OnBtnZhanJiHandle()
    {
        MusicManager.PlayAudio("按钮");
        BaseSingle<UIManager>.GetInstance().ShowUI("ZhangjiUI");
    }

    void OnBtnInfoHandle()
    {
        MusicManager.PlayAudio("按钮");
        BaseSingle<UIManager>.GetInstance().ShowUI("RuleUI");
    }

    void OnBtnShareHandle()
    {
        MusicManager.PlayAudio("按钮");
        BaseSingle<UIManager>.GetInstance().ShowUI("ShardUI");
    }
    void OnBtnSettingHandle()
    {
        MusicManager.PlayAudio("按钮");
        BaseSingle<UIManager>.GetInstance().ShowUI("SettingUI");
    }
}
