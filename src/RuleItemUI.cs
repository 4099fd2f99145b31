/*
 * A clickable rule entry that shows a name and keeps the rule text to display. A click sends an
 * event carrying the entry itself as "item" and its current text as "content".
 */
using UnityEngine;
using UnityEngine.UI;

public class RuleItemUI : BaseUI {

    
    UnityEngine.UI.Text txt = null;
    GameObject select = null;
    public string content = null;
    public RuleItemUI(GameObject _assets) : base(_assets) {
    }

    private EventData eda;
    private EventDispatcher<EventData> _onClick = null;

    /// <summary>
    /// The dispatcher is created on first access, so a click sends nothing until some code has read
    /// OnClick.
    /// </summary>
    public EventDispatcher<EventData> OnClick {
        get {
            if (_onClick == null) {
                _onClick = new EventDispatcher<EventData>();
            }
            return _onClick;
        }
    }

    protected override void InitUI() {
        base.InitUI();
        txt = GetComponentByChild<UnityEngine.UI.Text>("txt");
        select = this.transfrom.Find("select").gameObject;


        // One event object is reused. "item" is set once, while "content" is refreshed on each
        // click so it matches the latest SetContent.
        eda = new EventData();
        eda.SetParameter("item", this);

        this.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
            if (_onClick != null) {
                eda.SetParameter("content", content);
                _onClick.Dispatcher(eda);
            }
        });
    }

    public void SetContent(string name,string str) {
        content = str;
        txt.text = name;
    }

    public void SetSelect(bool boo) {
        select.SetActive(boo);
    }

    public override void CleanUp() {
        base.CleanUp();
        if (_onClick != null) {
            _onClick.CleanUp();
        }
    }
}
