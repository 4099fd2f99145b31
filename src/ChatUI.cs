/*
 * Builds a chat panel with two tabs that share one scroll view: a list of preset voice phrases and
 * a four-column grid of emoji, both created once in InitUI. Two toggles switch between the tabs,
 * each forcing the other to the opposite state and resizing the shared scroll content for the
 * visible tab. Typed text, a clicked phrase or a clicked emoji is each packed into a
 * Chat.HPChatSend with its own type value and sent as message 6002, and the panel then hides
 * itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ChatUI : BaseUI
{
    public const string UIName = "ChatUI";
    /// <summary>
    /// 文本内容
    /// </summary>
    private InputField txt_content;
    /// <summary>
    /// 发送按钮
    /// </summary>
    private Button btn_send;
    /// <summary>
    /// 滚动条
    /// </summary>
    private ScrollRect scrView;
    /// <summary>
    /// 滚动条容器
    /// </summary>
    private RectTransform scrCon;
    /// <summary>
    /// 语音容器
    /// </summary>
    private RectTransform audioCon;
    /// <summary>
    /// 表情容器
    /// </summary>
    private RectTransform faceCon;
    /// <summary>
    /// 语音按钮
    /// </summary>
    private Toggle tog_audio;
    /// <summary>
    /// 表情按钮
    /// </summary>
    private Toggle tog_face;
    /// <summary>
    /// 语音数组
    /// </summary>
    private List<ChatItemUI> itemList;
    /// <summary>
    /// 表情数组
    /// </summary>
    private List<ChatIFacetemUI> faceItemList;
    public ChatUI(GameObject _assets) : base(_assets) { }
    protected override void InitUI()
    {
        base.InitUI();
        txt_content = GetComponentByChild<InputField>("txt_content");
        btn_send = GetComponentByChild<Button>("btn_send");
        scrView = GetComponentByChild<ScrollRect>("Scroll View");
        // audioCon and faceCon both sit inside scrCon, so scrCon's height has to be reset for
        // whichever tab is shown; otherwise the scroll range would still fit the other tab.
        scrCon = scrView.transform.GetComponentByChild<RectTransform>("scrCon");
        audioCon = scrCon.transform.GetComponentByChild<RectTransform>("audioCon");
        faceCon = scrCon.transform.GetComponentByChild<RectTransform>("faceCon");
        // A click on the panel's own root Button also hides the chat panel, apart from the send
        // and item paths.
        gameObject.GetComponent<Button>().onClick.AddListener(() => { BaseSingle<UIManager>.GetInstance().HideUI(UIName); });
        var ctg = GetComponentByChild<ToggleGroup>("CTG").transform;
        tog_audio = ctg.GetComponentByChild<Toggle>("tog_audio");
        tog_face = ctg.GetComponentByChild<Toggle>("tog_face");
        // Items are created once here, not on each show, so the voice list keeps the phrase set
        // chosen from the player's sex at init time.
        InitItem();
        InitFaceItem();
    }
    public override void ShowUI()
    {
        base.ShowUI();
        AddListener();
        // Listeners are attached before the toggles are set, so a change here runs the tab
        // handlers. Setting tog_audio to true when it is already on fires no event, which is why
        // the next two lines resize and scroll the content directly.
        tog_audio.isOn = true;
        tog_face.isOn = false;
        // Each voice row is 57 units tall, so 8 phrases give a content height of 456.
        scrCon.sizeDelta = new Vector2(0f, itemList.Count * 57);
        // A normalized position of 1 scrolls the content to its top.
        scrView.verticalNormalizedPosition = 1;
    }
    public override void HideUI()
    {
        base.HideUI();
        RemoveListener();
    }
    protected override void AddListener()
    {
        // Removing first keeps the handlers from being attached twice if AddListener runs while
        // they are still registered.
        RemoveListener();
        btn_send.onClick.AddListener(OnBtnSendHandle);
        tog_audio.onValueChanged.AddListener(OnTogAudioChange);
        tog_face.onValueChanged.AddListener(OnTogFaceChange);
    }
    protected override void RemoveListener()
    {
        btn_send.onClick.RemoveListener(OnBtnSendHandle);
        tog_audio.onValueChanged.RemoveListener(OnTogAudioChange);
        tog_face.onValueChanged.RemoveListener(OnTogFaceChange);
    }
    /// <summary>
    /// 语音按钮切换
    /// </summary>
    /// <param name="boo"></param>
    private void OnTogAudioChange(bool boo)
    {
        audioCon.gameObject.SetActive(boo);
        // The toggles keep each other opposite: turning audio on sets face off, whose handler then
        // sets audio to true, which it already is, so no further event fires and the chain stops.
        tog_face.isOn = !boo;
        if (boo)
        {
            scrCon.sizeDelta = new Vector2(0f, itemList.Count * 57);
            scrView.verticalNormalizedPosition = 1;
        }
    }
    /// <summary>
    /// 表情按钮切换
    /// </summary>
    /// <param name="boo"></param>
    private void OnTogFaceChange(bool boo)
    {
        faceCon.gameObject.SetActive(boo);
        tog_audio.isOn = !boo;
        if (boo)
        {
            // The row count rounds up, so a partial last row is counted: 10 emoji give 3 rows, a
            // height of 240.
            scrCon.sizeDelta = new Vector2(0f, ((faceItemList.Count + 3) / 4) * 80);
            scrView.verticalNormalizedPosition = 1;
        }
    }
    /// <summary>
    /// 发送按钮按下
    /// </summary>
    private void OnBtnSendHandle()
    {
        MusicManager.PlayAudio("按钮");
        if (!string.IsNullOrEmpty(txt_content.text) && txt_content.text != string.Empty)
        {
            Chat.HPChatSend info = new Chat.HPChatSend();
            // Typed text goes out with type 1; the phrase and emoji handlers send their names with
            // type 2 and type 4 through the same message 6002.
            info.type = 1;
            byte[] infoBuf = new byte[] { };
            // putString writes the text into the empty buffer passed by ref, and that buffer
            // becomes the message body.
            ProtocolCommon.putString(ref infoBuf, txt_content.text);
            info.msg = infoBuf;
            BaseSingle<NetworkManager>.GetInstance().SendMessage(6002, info);
            // The input is cleared before hiding, so the next show starts with an empty field.
            txt_content.text = string.Empty;
            BaseSingle<UIManager>.GetInstance().HideUI(UIName);
        }
    }
    /// <summary>
    /// 初始化语音
    /// </summary>
    private void InitItem()
    {
        itemList = new List<ChatItemUI>();
        List<string> keyList;
        // The phrase set follows the player's sex: with no player info, or sex 1, the keys of
        // manChatDic are used; any other sex value uses womanChatDic.
        if (BaseSingle<PlayerManager>.GetInstance().GetPlayerInfo() == null)
        {
            keyList = new List<string>(MusicManager.manChatDic.Keys);
        }
        else
        {
            if (BaseSingle<PlayerManager>.GetInstance().GetPlayerInfo().sex == 1)
            {
                keyList = new List<string>(MusicManager.manChatDic.Keys);
            }
            else
            {
                keyList = new List<string>(MusicManager.womanChatDic.Keys);
            }
        }
        // One prefab loaded from Resources is cloned per key, and each clone sits 57 units below
        // the previous one: key 0 at y 0, key 3 at y -171.
        var go = Resources.Load<GameObject>("UI/ChatItemUI");
        for (int i = 0; i < keyList.Count; i++)
        {
            var item = new ChatItemUI(GameObject.Instantiate<GameObject>(go));
            item.SetParent(audioCon);
            item.transfrom.anchoredPosition = new Vector2(0f, -57 * i);
            // Each item reports clicks to OnClickHandle, which reads a name parameter from the
            // event and sends it.
            item.OnClick.AddListener(OnClickHandle);
            item.SetName(keyList[i]);
            itemList.Add(item);
        }
    }
    /// <summary>
    /// 初始化表情
    /// </summary>
    private void InitFaceItem()
    {
        faceItemList = new List<ChatIFacetemUI>();
        var spriteArray = AssetsManager.animDic["face"];
        // The existing child named item serves as the template; Instantiate copies its active
        // state, so every clone is switched on explicitly.
        var go = faceCon.Find("item").gameObject;
        for (int i = 0; i < spriteArray.Count; i++)
        {
            var item = new ChatIFacetemUI(GameObject.Instantiate<GameObject>(go));
            item.gameObject.SetActive(true);
            item.SetParent(faceCon);
            // Clones fill a four-column grid, 85 units apart across and 80 units down: index 5
            // lands in column 1, row 1, at (85, -80).
            item.transfrom.anchoredPosition = new Vector2(i % 4 * 85, -(i / 4 * 80));
            item.OnClick.AddListener(OnFaceItemClickHandle);
            item.SetSprite(spriteArray[i]);
            faceItemList.Add(item);
        }
    }
    /// <summary>
    /// 表情点击事件
    /// </summary>
    /// <param name="e"></param>
    private void OnFaceItemClickHandle(EventData e)
    {
        // The emoji's name is sent as text with type 4, and the panel closes after one pick.
        string name = e.GetParameter<string>("name");
        Chat.HPChatSend info = new Chat.HPChatSend();
        info.type = 4;
        byte[] infoBuf = new byte[] { };
        ProtocolCommon.putString(ref infoBuf, name);
        info.msg = infoBuf;
        BaseSingle<NetworkManager>.GetInstance().SendMessage(6002, info);
        BaseSingle<UIManager>.GetInstance().HideUI(UIName);
    }
    /// <summary>
    /// items点击事件
    /// </summary>
    void OnClickHandle(EventData e)
    {
        // Voice phrases go out the same way as emoji, but with type 2.
        string name = e.GetParameter<string>("name");
        Chat.HPChatSend info = new Chat.HPChatSend();
        info.type = 2;
        byte[] infoBuf = new byte[] { };
        ProtocolCommon.putString(ref infoBuf, name);
        info.msg = infoBuf;
        BaseSingle<NetworkManager>.GetInstance().SendMessage(6002, info);
        BaseSingle<UIManager>.GetInstance().HideUI(UIName);
    }
}
