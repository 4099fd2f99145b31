/*
 * Holds the main menu's create and join buttons. Create plays the button sound, sends
 * "SHOW_GAME_TYPE_UI" (MainMenuUI handles it by hiding its image and side containers), then shows
 * GameTypeUI. Join plays the sound and shows "JoinRoomUI".
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuRightUI : BaseUI
{
    private Button btn_create;
    private Button btn_join;
    public MainMenuRightUI(GameObject _assets):base(_assets)
    {
    }
    protected override void InitUI()
    {
        base.InitUI();
        btn_create = GetComponentByChild<Button>("btn_create");
        btn_join = GetComponentByChild<Button>("btn_join");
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
        // Removing first keeps one registration of each handler when ShowUI runs again without a
        // HideUI in between.
        RemoveListener();
        btn_create.onClick.AddListener(OnBtnCreateHandle);
        btn_join.onClick.AddListener(OnBtnJoinHandle);
    }
    protected override void RemoveListener()
    {
        btn_create.onClick.RemoveListener(OnBtnCreateHandle);
        btn_join.onClick.RemoveListener(OnBtnJoinHandle);
    }
    void OnBtnCreateHandle()
    {
        MusicManager.PlayAudio("按钮");
        eventMgr.Send("SHOW_GAME_TYPE_UI");
        BaseSingle<UIManager>.GetInstance().ShowUI("GameTypeUI");
    }
    void OnBtnJoinHandle()
    {
        MusicManager.PlayAudio("按钮");
        BaseSingle<UIManager>.GetInstance().ShowUI("JoinRoomUI");
    }
}
