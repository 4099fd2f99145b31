/*
 * Shows a sharing panel with two share buttons and an invite-code field. Handlers are attached
 * once in InitUI. Each ShowUI decides from the player's invited value whether the field can still
 * be edited, and submitting sends the parsed number to the server.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShardUI : BaseUI
{
    public const string UIName = "ShardUI";
    /// <summary>
    /// Copied into txt_info during InitUI, so it must be set before the panel is created; later
    /// changes do not reach an existing instance.
    /// </summary>
    public static string Share_info;
    Button btn_close;
    Button btn_wx;
    Button btn_py;
    Button btn_add;
    InputField txt_id;

    public ShardUI(GameObject _assets)
        : base(_assets)
	{
		
	}
	
	protected override void InitUI()
	{
		base.InitUI();

        btn_close = GetComponentByChild<Button>("btn_close");
        btn_wx = GetComponentByChild<Button>("btn_wx");
        btn_py = GetComponentByChild<Button>("btn_py");
        btn_add = GetComponentByChild<Button>("btn_add");
        txt_id = GetComponentByChild<InputField>("txt_id");
        GetComponentByChild<Text>("txt_info").text = Share_info;

        btn_close.onClick.AddListener(OnCloseHandle);
        btn_py.onClick.AddListener(OnBtnPYClickHandle);
        btn_wx.onClick.AddListener(OnBtnWXClickHandle);
        btn_add.onClick.AddListener(OnBtnAddClickHandle);


        UIEventListener.Get(this.gameObject.GetComponent<Button>().gameObject).onClickHandler = OnBgClick;

                    
    }

    void OnBgClick(UIEventData e)
    {
        BaseSingle<UIManager>.GetInstance().HideUI(ShardUI.UIName);
    }

    public override void ShowUI()
    {
        base.ShowUI();
        // When invited is 0, the field is emptied and unlocked; any other value shows inviteName
        // and locks both the field and btn_add.
        if (BaseSingle<PlayerManager>.GetInstance().GetPlayerInfo().invited == 0)
        {
            txt_id.text = string.Empty;
            txt_id.interactable = true;
            btn_add.interactable = true;
        }
        else
        {
            txt_id.text = BaseSingle<PlayerManager>.GetInstance().GetPlayerInfo().inviteName;
            txt_id.interactable = false;
            btn_add.interactable = false;
        }
    }
    private void OnBtnAddClickHandle()
    {
        if (txt_id.text == string.Empty)
            return;
        Extra.HPPlayerInvite inviteHp = new Extra.HPPlayerInvite();
        int uid = 0;
        // TryParse leaves uid at 0 for text that is not a whole number, so "12a" sends uid 0 in
        // message 2011.
        int.TryParse(txt_id.text, out uid);
        inviteHp.uid = uid;
        BaseSingle<NetworkManager>.GetInstance().SendMessage(2011, inviteHp);


    }

    private void OnBtnPYClickHandle()
    {
        MusicManager.PlayAudio("按钮");
        BaseSingle<LoginManager>.GetInstance().ShareWeChatMoments();
    }

    private void OnBtnWXClickHandle()
    {
        MusicManager.PlayAudio("按钮");
        BaseSingle<LoginManager>.GetInstance().ShareWeChat();
    }

    void OnCloseHandle()
    {
        MusicManager.PlayAudio("关闭按钮");
        BaseSingle<UIManager>.GetInstance().HideUI(ShardUI.UIName);
    }

}
