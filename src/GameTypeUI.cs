/*
 * Shows a panel of eight buttons, and every one of them opens the "CreateRoomUI" panel through the
 * UIManager singleton. InitUI looks up the buttons by child name. ShowUI attaches the click
 * handlers and HideUI detaches them, so the handlers only receive clicks while the panel is shown.
 * MainMenuRightUI opens this panel by name, and MainMenuTopUI and MainMenuUI close it by name.
 */
using UnityEngine;
using UnityEngine.UI;
//游戏类型
public class GameTypeUI : BaseUI
{
    /// <summary>
    /// UIManager uses this name to show, hide and look up the panel. MainMenuTopUI checks it to
    /// decide whether its back button closes this panel or goes back to login.
    /// </summary>
    public const string UIName = "GameTypeUI";
    private Button btn1;
    private Button btn2;
    private Button btn3;
    private Button btn4;
    private Button btn5;
    private Button btn6;
    private Button btn7;
    private Button btn8;
    public GameTypeUI(GameObject _assets) : base(_assets)
    {
    }
    /// <summary>
    /// AddListener and RemoveListener use these eight fields directly, so each one must be found
    /// here under its child name "btn1" to "btn8".
    /// </summary>
    protected override void InitUI()
    {
        base.InitUI();
        btn1 = GetComponentByChild<Button>("btn1");
        btn2 = GetComponentByChild<Button>("btn2");
        btn3 = GetComponentByChild<Button>("btn3");
        btn4 = GetComponentByChild<Button>("btn4");
        btn5 = GetComponentByChild<Button>("btn5");
        btn6 = GetComponentByChild<Button>("btn6");
        btn7 = GetComponentByChild<Button>("btn7");
        btn8 = GetComponentByChild<Button>("btn8");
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
    /// <summary>
    /// Handlers are added without calling RemoveListener first. Each ShowUI must therefore be
    /// matched by a HideUI, or a button ends up with more than one copy of its handler.
    /// </summary>
    protected override void AddListener()
    {
        btn1.onClick.AddListener(OnBtn1Handle);
        btn2.onClick.AddListener(OnBtn2Handle);
        btn3.onClick.AddListener(OnBtn3Handle);
        btn4.onClick.AddListener(OnBtn4Handle);
        btn5.onClick.AddListener(OnBtn5Handle);
        btn6.onClick.AddListener(OnBtn6Handle);
        btn7.onClick.AddListener(OnBtn7Handle);
        btn8.onClick.AddListener(OnBtn8Handle);
    }
    /// <summary>
    /// These calls remove the same method-group handlers that AddListener registered. UnityEvent
    /// matches listeners by target and method, so removal works even though new delegate objects
    /// are created here.
    /// </summary>
    protected override void RemoveListener()
    {
        btn1.onClick.RemoveListener(OnBtn1Handle);
        btn2.onClick.RemoveListener(OnBtn2Handle);
        btn3.onClick.RemoveListener(OnBtn3Handle);
        btn4.onClick.RemoveListener(OnBtn4Handle);
        btn5.onClick.RemoveListener(OnBtn5Handle);
        btn6.onClick.RemoveListener(OnBtn6Handle);
        btn7.onClick.RemoveListener(OnBtn7Handle);
        btn8.onClick.RemoveListener(OnBtn8Handle);

    }

    /// <summary>
    /// All eight handlers open the same "CreateRoomUI" panel. None of them passes a value, so the
    /// room panel cannot tell which button was pressed.
    /// </summary>
    void OnBtn1Handle()
    {
        BaseSingle<UIManager>.GetInstance().ShowUI("CreateRoomUI");
    }
    void OnBtn2Handle()
    {
        BaseSingle<UIManager>.GetInstance().ShowUI("CreateRoomUI");
    }
    void OnBtn3Handle()
    {
        BaseSingle<UIManager>.GetInstance().ShowUI("CreateRoomUI");
    }
    void OnBtn4Handle()
    {
        BaseSingle<UIManager>.GetInstance().ShowUI("CreateRoomUI");
    }
    void OnBtn5Handle()
    {
        BaseSingle<UIManager>.GetInstance().ShowUI("CreateRoomUI");
    }
    void OnBtn6Handle()
    {
        BaseSingle<UIManager>.GetInstance().ShowUI("CreateRoomUI");
    }
    void OnBtn7Handle()
    {
        BaseSingle<UIManager>.GetInstance().ShowUI("CreateRoomUI");
    }
    void OnBtn8Handle()
    {
        BaseSingle<UIManager>.GetInstance().ShowUI("CreateRoomUI");
    }
}
