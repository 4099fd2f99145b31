/*
 * Presents a settings panel whose toggles read and write flags on the GameSettingManager
 * singleton, and whose buttons leave the room, return to login or open a log view. InitUI resolves
 * the child controls once. Each ShowUI registers the handlers, pushes the stored flags into the
 * toggles, and picks which exit button is visible from the current room status; HideUI unregisters
 * the handlers. Each toggle handler updates the setting, the label text and the background image
 * together, so the panel looks the same whether a change came from the player or from RenderView.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingUI : BaseUI
{
	/// <summary>
	/// Key that UITools.CreateUI and UIManager use to create, show and hide this panel.
	/// </summary>
	public const string UIName = "SettingUI";
    private Button btn_close;
    private Toggle tog_muise;
    private Toggle tog_effrct;
    private Toggle tog_shock;
    private Toggle tog_sound;
    private Toggle tog_lng;
    private Text txt_muise;
    private Text txt_effrct;
    private Text txt_shock;
    private Text txt_sound;
    private Text txt_lng;
    private Button btn_dis;
    private Button btn_writeOff;
    private Button btn_log;

    public SettingUI(GameObject _assets)  : base(_assets)
	{
		
	}
	
	protected override void InitUI()
	{
		base.InitUI();

        btn_close = GetComponentByChild<Button>("btn_close");
        tog_muise = GetComponentByChild<Toggle>("tog_muise");
        tog_effrct = GetComponentByChild<Toggle>("tog_effrct");
        tog_shock = GetComponentByChild<Toggle>("tog_shock");
        tog_sound = GetComponentByChild<Toggle>("tog_sound");
        tog_lng = GetComponentByChild<Toggle>("tog_lng");
        btn_dis = GetComponentByChild<Button>("btn_dis");
        btn_writeOff = GetComponentByChild<Button>("btn_writeOff");
        btn_log = GetComponentByChild<Button>("btn_log");
        // Each label Text is looked up under its own toggle's transform, so this block depends on
        // the toggle lookups above it.
        txt_muise = UIUtility.GetComponentByChild<Text>(tog_muise.transform, "Label");
        txt_effrct = UIUtility.GetComponentByChild<Text>(tog_effrct.transform,"Label");
        txt_shock = UIUtility.GetComponentByChild<Text>(tog_shock.transform,"Label");
        txt_sound = UIUtility.GetComponentByChild<Text>(tog_sound.transform,"Label");
        txt_lng = UIUtility.GetComponentByChild<Text>(tog_lng.transform, "Label");

        // The panel's root object carries its own Button, and clicking it hides the panel; this
        // listener is added once here rather than in AddListener.
        gameObject.GetComponent<Button>().onClick.AddListener(delegate()
        {
            BaseSingle<UIManager>.GetInstance().HideUI(SettingUI.UIName);
        });
                    
    }
    public override void ShowUI()
    {
        base.ShowUI();
        // Listeners are attached before RenderView because setting Toggle.isOn raises
        // onValueChanged when the value differs. A toggle whose stored flag changed since it was
        // last shown therefore runs its handler here, which refreshes its background image and
        // plays its audio cue.
        AddListener();
        RenderView();

        // While a room exists and its status is Playing, only btn_dis is shown; otherwise,
        // including when roomInfo is null, only btn_writeOff is shown.
        if (BaseSingle<GameManager>.GetInstance().roomInfo != null && BaseSingle<GameManager>.GetInstance().roomInfo.status == (int)RoomStatus.Playing)
        {
            btn_dis.gameObject.SetActive(true);
            btn_writeOff.gameObject.SetActive(false);
        }
        else
        {
            btn_dis.gameObject.SetActive(false);
            btn_writeOff.gameObject.SetActive(true);
        }

        btn_log.gameObject.SetActive(OCLog.isShow);

    }
    public override void HideUI()
    {
        base.HideUI();
        RemoveListener();
    }
    protected override void AddListener()
    {
        // Removing first keeps each handler registered once, even if AddListener runs twice with
        // no HideUI in between.
        RemoveListener();
        btn_close.onClick.AddListener(OnBtnCloseClick);
        tog_muise.onValueChanged.AddListener(OnTogMuise);
        tog_effrct.onValueChanged.AddListener(OnTogEffect);
        tog_shock.onValueChanged.AddListener(OnTogShock);
        tog_sound.onValueChanged.AddListener(OnTogSound);
        tog_lng.onValueChanged.AddListener(OnTogLng);
        btn_dis.onClick.AddListener(OnBtnDisClick);
        this.btn_writeOff.onClick.AddListener(OnBtnOffClick);
        this.btn_log.onClick.AddListener(OnLogClick);

    }
    protected override void RemoveListener()
    {
        btn_close.onClick.RemoveListener(OnBtnCloseClick);
        tog_muise.onValueChanged.RemoveListener(OnTogMuise);
        tog_effrct.onValueChanged.RemoveListener(OnTogEffect);
        tog_shock.onValueChanged.RemoveListener(OnTogShock);
        tog_sound.onValueChanged.RemoveListener(OnTogSound);
        tog_lng.onValueChanged.RemoveListener(OnTogLng);
        btn_dis.onClick.RemoveListener(OnBtnDisClick);
        this.btn_writeOff.onClick.RemoveListener(OnBtnOffClick);
        this.btn_log.onClick.RemoveListener(OnLogClick);

    }

    void OnLogClick()
    {
        BaseSingle<UIManager>.GetInstance().ShowUI(OCLogUI.UIName,BaseSingle<UIManager>.GetInstance().PopLayer);
    }
    void OnBtnOffClick()
    {
        MusicManager.PlayAudio("按钮");  
        // Writes 0 under this key, then hides every UI and shows LoginUI, so this panel also
        // closes as part of HideAllUI.
        PlayerPrefs.SetInt("aotoLoginWX", 0);
        BaseSingle<UIManager>.GetInstance().HideAllUI();
        BaseSingle<UIManager>.GetInstance().ShowUI(LoginUI.UIName);
    }

    void OnBtnDisClick()
    {
        MusicManager.PlayAudio("按钮");
        // Sends an HPRoomAskExit with isAgree set to 1 as message 3008, then closes the panel
        // without waiting for a reply.
        Room.HPRoomAskExit request = new Room.HPRoomAskExit();
        request.isAgree = 1;
        BaseSingle<NetworkManager>.GetInstance().SendMessage(3008, request);
        BaseSingle<UIManager>.GetInstance().HideUI(SettingUI.UIName);
    }

    private void OnTogMuise(bool isChange)
    {
        MusicManager.PlayAudio("按钮");
        // Order here is to write the setting, update the label, then pass the new flag to
        // PlayBacksound along with the music path.
        BaseSingle<GameSettingManager>.GetInstance().isMuise = isChange;
        txt_muise.text = isChange ? "开" : "关";
        BaseSingle<MusicController>.GetInstance().PlayBacksound( "Audio/背景音乐",isChange);
        // The background image is shown only while the toggle is off: isChange true disables it
        // and false enables it. The other toggle handlers follow the same rule.
        UIUtility.GetComponentByChild<Image>(tog_muise.transform,"Background").enabled = isChange == true ? false : true;
    }

    private void OnTogEffect(bool isChange)
    {
        MusicManager.PlayAudio("按钮");
        BaseSingle<GameSettingManager>.GetInstance().isMEffect = isChange;
        txt_effrct.text = isChange ? "开" : "关";
        UIUtility.GetComponentByChild<Image>(tog_effrct.transform,"Background").enabled = isChange == true ? false : true;
    }

    private void OnTogShock(bool isChange)
    {
        MusicManager.PlayAudio("按钮");
        BaseSingle<GameSettingManager>.GetInstance().isShock = isChange;
        txt_shock.text = isChange ? "开" : "关";
        UIUtility.GetComponentByChild<Image>(tog_shock.transform,"Background").enabled = isChange == true ? false : true;
    }

    private void OnTogSound(bool isChange)
    {
        MusicManager.PlayAudio("按钮");
        BaseSingle<GameSettingManager>.GetInstance().isSound = isChange;
        txt_sound.text = isChange ? "开" : "关";
        UIUtility.GetComponentByChild<Image>(tog_sound.transform,"Background").enabled = isChange == true ? false : true;
    }

    void OnTogLng(bool isChange)
    {
        MusicManager.PlayAudio("按钮");
         UIUtility.GetComponentByChild<Image>(tog_lng.transform,"Background").enabled = isChange == true ? false : true;
    }

    private void OnBtnCloseClick()
    {
        MusicManager.PlayAudio("关闭按钮");
        BaseSingle<UIManager>.GetInstance().HideUI(SettingUI.UIName);
    }

    void RenderView()
    {
        // Labels are set here directly as well, because assigning isOn does not fire
        // onValueChanged when the value is unchanged.
        GameSettingManager gm = BaseSingle<GameSettingManager>.GetInstance();
        tog_muise.isOn = gm.isMuise;
        tog_effrct.isOn = gm.isMEffect;
        tog_shock.isOn = gm.isShock;
        tog_sound.isOn = gm.isSound;
        txt_muise.text = gm.isMuise ? "开" : "关";
        txt_effrct.text = gm.isMEffect ? "开" : "关";
        txt_shock.text = gm.isShock ? "开" : "关";
        txt_sound.text = gm.isSound ? "开" : "关";
    }


}
