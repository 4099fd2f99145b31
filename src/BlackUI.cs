/*
 * Three Unity UI wrappers built on BaseUI: an empty BlackUI and two clickable chat items. Each
 * clickable one reuses one EventData and, when its Button is clicked, sends a "name" parameter
 * through a lazily created dispatcher. ChatIFacetemUI sends its image's sprite name, and
 * ChatItemUI sends the full name it stored.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BlackUI : BaseUI
{
    public const string UIName = "BlackUI";
    
    public BlackUI(GameObject _assets)
        : base(_assets)
    {
    }
}

public class ChatIFacetemUI : BaseUI
{
    private EventData eda;
    private EventDispatcher<EventData> _onClick;
    private Image img;
    public ChatIFacetemUI(GameObject _assets)
        : base(_assets)
    {
    }
    /// <summary>
    /// 有点击发送遍历
    /// </summary>
    public EventDispatcher<EventData> OnClick
    {
        get
        {
            // The dispatcher is created on first access. Until then clicks send nothing, because
            // the click handler checks the field rather than this property.
            if (_onClick == null)
            {
                _onClick = new EventDispatcher<EventData>();
            
            }
            return _onClick;
        }
    }

    protected override void InitUI()
    {
        base.InitUI();
        img = gameObject.GetComponent<Image>();
        // One EventData is reused for every click, so its "name" parameter is overwritten each
        // time.
        eda = new EventData();
        gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            if(_onClick != null)
            {
                eda.SetParameter("name", img.sprite.name);
                _onClick.Dispatcher(eda);
            } 
        });
    }
    public void SetSprite(Sprite sp)
    {
        // img is assigned in InitUI, so this relies on InitUI having run; the image is then
        // resized to the new sprite's native size.
        img.sprite = sp;
        img.SetNativeSize();
    }
    public override void CleanUp()
    {
        base.CleanUp();
        if (_onClick != null)
        {
            _onClick.CleanUp(); 
        }
    }
}

public class ChatItemUI : BaseUI
{
    private Text txt;
    private string name;
    private EventData eda;
    private EventDispatcher<EventData> _onClick;
    public ChatItemUI(GameObject _assets)
        : base(_assets)
    {
    }
    /// <summary>
    /// 有点击发送遍历
    /// </summary>
    public EventDispatcher<EventData> OnClick
    {
        get
        {
            if (_onClick == null)
            {
                _onClick = new EventDispatcher<EventData>();
            }

            return _onClick;
        }
    }

    protected override void InitUI()
    {
        base.InitUI();
        txt = GetComponentByChild<Text>("txt");
        eda = new EventData();
        gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (_onClick != null)
            {
                eda.SetParameter("name", name);
                _onClick.Dispatcher(eda);
            }
        });
    }
    public void SetName(string _name)
    {
        name = _name;
        // _name needs at least two characters. The first two are dropped for display, while the
        // click event still sends the full stored name.
        txt.text = _name.Remove(0, 2);
    }
    public override void CleanUp()
    {
        base.CleanUp();
        if (_onClick != null)
        {
            _onClick.CleanUp();
        }
    }
}
