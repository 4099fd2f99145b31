/*
 * Six-digit room-number keypad. Each digit button feeds EnCodeNum, which writes into the next of
 * six display slots, txt_1 to txt_6, and copies them into txt_num. After the sixth digit it hides
 * the panel and sends a join request. numStep is the shared cursor: it counts filled slots from 0
 * to 6, moving forward in EnCodeNum and back in OnBtnDeleteClick. ShowUI registers the button
 * handlers and clears the slots; HideUI removes the handlers.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Room;

/// <summary>
/// 加入房间
/// </summary>
public class JoinRoomUI : BaseUI
{
    /// <summary>
    /// Key that UIManager uses to hide this panel.
    /// </summary>
    public const String UIName = "JoinRoomUI";

    private Button btn_close;

    private Text txt_1;
    private Text txt_2;
    private Text txt_3;
    private Text txt_4;
    private Text txt_5;
    private Text txt_6;

    private Text txt_num;

    private Button btn_1;
    private Button btn_2;
    private Button btn_3;
    private Button btn_4;
    private Button btn_5;
    private Button btn_6;
    private Button btn_7;
    private Button btn_8;
    private Button btn_9;
    private Button btn_0;
    private Button btn_delete;
    private Button btn_redo;

    /// <summary>
    /// Number of filled slots, 0 to 6; slot numStep + 1 is the next one filled.
    /// </summary>
    int numStep = 0;

    public JoinRoomUI(GameObject _assets)
        : base(_assets)
    {
    }

    protected override void InitUI()
    {
        base.InitUI();

        btn_close = GetComponentByChild<Button>("btn_close");

        Transform trans = transfrom.Find("numCon");
        txt_1 = trans.GetComponentByChild<Text>("txt_1");
        txt_2 = trans.GetComponentByChild<Text>("txt_2");
        txt_3 = trans.GetComponentByChild<Text>("txt_3");
        txt_4 = trans.GetComponentByChild<Text>("txt_4");
        txt_5 = trans.GetComponentByChild<Text>("txt_5");
        txt_6 = trans.GetComponentByChild<Text>("txt_6");

        txt_num = GetComponentByChild<Text>("txt_num");

        trans = transfrom.Find("btnCon");
        btn_1 = trans.GetComponentByChild<Button>("btn_1");
        btn_2 = trans.GetComponentByChild<Button>("btn_2");
        btn_3 = trans.GetComponentByChild<Button>("btn_3");
        btn_4 = trans.GetComponentByChild<Button>("btn_4");
        btn_5 = trans.GetComponentByChild<Button>("btn_5");
        btn_6 = trans.GetComponentByChild<Button>("btn_6");
        btn_7 = trans.GetComponentByChild<Button>("btn_7");
        btn_8 = trans.GetComponentByChild<Button>("btn_8");
        btn_9 = trans.GetComponentByChild<Button>("btn_9");
        btn_0 = trans.GetComponentByChild<Button>("btn_0");
        btn_delete = trans.GetComponentByChild<Button>("btn_delete");
        btn_redo = trans.GetComponentByChild<Button>("btn_redo");

        // A click on the panel root's own Button also closes the panel. This listener is added
        // once here and is not touched by AddListener or RemoveListener.
        gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            BaseSingle<UIManager>.GetInstance().HideUI(UIName);
        });
    }

    public override void ShowUI()
    {
        base.ShowUI();
        AddListener();
        Reset();
    }

    public override void HideUI()
    {
        base.HideUI();
        RemoveListener();
    }

    /// <summary>
    /// Removing first keeps handlers from stacking when AddListener runs more than once.
    /// </summary>
    protected override void AddListener()
    {
        RemoveListener();
        btn_close.onClick.AddListener(OnBtnCloseClick);
        btn_1.onClick.AddListener(OnBtn1Click);
        btn_2.onClick.AddListener(OnBtn2Click);
        btn_3.onClick.AddListener(OnBtn3Click);
        btn_4.onClick.AddListener(OnBtn4Click);
        btn_5.onClick.AddListener(OnBtn5Click);
        btn_6.onClick.AddListener(OnBtn6Click);
        btn_7.onClick.AddListener(OnBtn7Click);
        btn_8.onClick.AddListener(OnBtn8Click);
        btn_9.onClick.AddListener(OnBtn9Click);
        // btn_0 goes through OnBtn10Click, which enters the digit 0.
        btn_0.onClick.AddListener(OnBtn10Click);
        btn_delete.onClick.AddListener(OnBtnDeleteClick);
        btn_redo.onClick.AddListener(OnBtnRedoClick);
    }

    protected override void RemoveListener()
    {
        btn_close.onClick.RemoveListener(OnBtnCloseClick);
        btn_1.onClick.RemoveListener(OnBtn1Click);
        btn_2.onClick.RemoveListener(OnBtn2Click);
        btn_3.onClick.RemoveListener(OnBtn3Click);
        btn_4.onClick.RemoveListener(OnBtn4Click);
        btn_5.onClick.RemoveListener(OnBtn5Click);
        btn_6.onClick.RemoveListener(OnBtn6Click);
        btn_7.onClick.RemoveListener(OnBtn7Click);
        btn_8.onClick.RemoveListener(OnBtn8Click);
        btn_9.onClick.RemoveListener(OnBtn9Click);
        btn_0.onClick.RemoveListener(OnBtn10Click);
        btn_delete.onClick.RemoveListener(OnBtnDeleteClick);
        btn_redo.onClick.RemoveListener(OnBtnRedoClick);
    }

    void OnBtn1Click()
    {
        EnCodeNum(1);
    }

    void OnBtn2Click()
    {
        EnCodeNum(2);
    }

    void OnBtn3Click()
    {
        EnCodeNum(3);
    }

    void OnBtn4Click()
    {
        EnCodeNum(4);
    }

    void OnBtn5Click()
    {
        EnCodeNum(5);
    }

    void OnBtn6Click()
    {
        EnCodeNum(6);
    }

    void OnBtn7Click()
    {
        EnCodeNum(7);
    }

    void OnBtn8Click()
    {
        EnCodeNum(8);
    }

    void OnBtn9Click()
    {
        EnCodeNum(9);
    }

    void OnBtn10Click()
    {
        EnCodeNum(0);
    }

    void OnBtnDeleteClick()
    {
        MusicManager.PlayAudio("按钮");
        // Slot numStep is the last filled one: with three digits entered, case 3 clears txt_3 and
        // numStep becomes 2. At zero nothing is cleared, but txt_num is still rebuilt.
        if (numStep > 0)
        {
            switch (numStep)
            {
                case 1:
                    txt_1.text = string.Empty;
                    break;
                case 2:
                    txt_2.text = string.Empty;
                    break;
                case 3:
                    txt_3.text = string.Empty;
                    break;
                case 4:
                    txt_4.text = string.Empty;
                    break;
                case 5:
                    txt_5.text = string.Empty;
                    break;
                case 6:
                    txt_6.text = string.Empty;
                    break;
            }
            numStep--;
        }
        txt_num.text = txt_1.text + txt_2.text + txt_3.text + txt_4.text + txt_5.text + txt_6.text;
    }

    void OnBtnRedoClick()
    {
        MusicManager.PlayAudio("按钮");
        Reset();
    }

    void OnBtnCloseClick()
    {
        MusicManager.PlayAudio("关闭按钮");
        BaseSingle<UIManager>.GetInstance().HideUI(UIName);
    }

    /// <summary>
    /// Clears all six slots and the summary and puts the cursor back on the first slot; used on
    /// show and by the redo button.
    /// </summary>
    void Reset()
    {
        txt_num.text = txt_6.text = txt_5.text = txt_4.text = txt_3.text = txt_2.text = txt_1.text = string.Empty;
        numStep = 0;
    }

    /// <summary>
    /// Input beyond six digits is ignored. For example, entering 4 while numStep is 2 fills txt_3
    /// and moves numStep to 3.
    /// </summary>
    void EnCodeNum(int i)
    {
        MusicManager.PlayAudio("按钮");
        if (numStep < 6)
        {
            switch (numStep)
            {
                case 0:
                    txt_1.text = i + string.Empty;
                    break;
                case 1:
                    txt_2.text = i + string.Empty;
                    break;
                case 2:
                    txt_3.text = i + string.Empty;
                    break;
                case 3:
                    txt_4.text = i + string.Empty;
                    break;
                case 4:
                    txt_5.text = i + string.Empty;
                    break;
                case 5:
                    txt_6.text = i + string.Empty;
                    break;
            }
            numStep++;
            txt_num.text = txt_1.text + txt_2.text + txt_3.text + txt_4.text + txt_5.text + txt_6.text;
            // The sixth digit submits at once, with no confirm step. numStep stays at 6, so
            // further digits are ignored until Reset.
            if (numStep >= 6)
            {
                LoadUI.ShowLoadingUI("加入房间中", -99);
                BaseSingle<UIManager>.GetInstance().HideUI(UIName);
                HPRoomJoin msg = new HPRoomJoin();
                // The digits are joined and then parsed, so a leading zero is dropped: "012345"
                // sends room number 12345.
                msg.roomNo = int.Parse(txt_1.text + txt_2.text + txt_3.text + txt_4.text + txt_5.text + txt_6.text);
                // The same join message, 3003 with roomNo, is sent by the join button in
                // FriendItemUI.
                BaseSingle<NetworkManager>.GetInstance().SendMessage(3003, msg, 0);
            }
        }
    }
}
