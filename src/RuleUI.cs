/*
 * Shows a rules panel with a list of entries built from AssetsManager.ruleDic and a scrolling text
 * area. Clicking an entry marks it as the only selected one and shows its text, and opening the
 * panel selects the first entry. The close button and clicks on the panel's own background both
 * hide it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RuleUI : BaseUI {

    public const string UIName = "RuleUI";

    UnityEngine.UI.Button btn_close = null;
    RectTransform btnCon = null;
    ScrollRect Scroll = null;
    RectTransform Content = null;
    UnityEngine.UI.Text txt;

    List<RuleItemUI> itemList;

    public RuleUI(GameObject _assets) : base(_assets) {
    }

    protected override void InitUI() {
        base.InitUI();
        btn_close = GetComponentByChild<UnityEngine.UI.Button>("btn_close");
        btnCon = GetComponentByChild<RectTransform>("btnCon");
        Scroll = GetComponentByChild<ScrollRect>("Scroll");
        Content = UIUtility.GetComponentByChild<RectTransform>(Scroll.transform, "Content");
        txt = UIUtility.GetComponentByChild<UnityEngine.UI.Text>(Content, "Text");

        btn_close.onClick.AddListener(OnCloseHandle);
        // The panel's root object is itself a button, so a click that reaches the background
        // closes the panel.
        base.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
            UIManager.GetInstance().HideUI(UIName);
        });
        itemList = new List<RuleItemUI>();

        RenDerItem();
    }

    public override void ShowUI() {
        base.ShowUI();
        // Opening always resets the selection to the first entry, which needs ruleDic to supply at
        // least one entry. SetAsLastSibling then draws the panel above its siblings.
        SelectItem(itemList[0]);
        this.transfrom.SetAsLastSibling();
    }

    private void RenDerItem() {

        var itemDic = AssetsManager.ruleDic;
        RuleItemUI item;

        GameObject prefab = Resources.Load<GameObject>("UI/RuleItemUI");
        
        // Entries are stacked downward from y 0, each one placed by the height of the one before.
        // For example, entries 80 high land at 0, -80 and -160.
        float posY = 0;
        foreach (var key in itemDic.Keys) {
            item = new RuleItemUI(GameObject.Instantiate(prefab));
            item.SetParent(this.btnCon);
            item.SetContent(key, itemDic[key]);

            item.transfrom.anchoredPosition = new Vector2(0, posY);
            item.OnClick.AddListener(OnItemClickHandle);
            itemList.Add(item);

            posY -= item.transfrom.sizeDelta.y;
        }
    }


    private void OnItemClickHandle(EventData e) {
        var item = e.GetParameter<RuleItemUI>("item");
        SelectItem(item);
    }

    /// <summary>
    /// Exactly one entry ends up selected. The content is then resized to the text's preferred
    /// height so the scroll range fits it, and the scroll is moved to the top.
    /// </summary>
    private void SelectItem(RuleItemUI item) {
        foreach (var item1 in itemList) {
            if (item1 != item) {
                item1.SetSelect(false);
            }
            else {
                item1.SetSelect(true);
            }
        }
        txt.text = item.content;
        (Content.transform as RectTransform).sizeDelta = new Vector2(0, txt.preferredHeight);
        this.Scroll.verticalNormalizedPosition = 1;
    }

    private void OnCloseHandle() {
        MusicManager.PlayAudio("关闭按钮");
        UIManager.GetInstance().HideUI(RuleUI.UIName);
    }
}
