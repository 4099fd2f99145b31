/*
 * Draws one card from a BetCard and, for large cards, reports touches as select events. SetData
 * builds sprite names from the size prefix, the card value and a colour letter, and loads them
 * from Resources into two image sets that always get the same sprites and visibility. For values
 * 16 and above it shows one of two alternate images instead. Touch hooks are set up lazily inside
 * onSelect, and every event carries the current cardData under "card".
 */
using Game;
using UnityEngine;
using UnityEngine.UI;

public class CardUI : BaseUI
{
    private Image img_value;

    private Image img_type;

    private Image img_gui1;

    private Image img_gui2;

    /// <summary>
    /// The underscored images repeat the four above, and SetData treats both sets the same way.
    /// </summary>
    private Image img_value_;

    private Image img_type_;

    private Image img_gui1_;

    private Image img_gui2_;

    private Button bg;

    public BetCard cardData;

    /// <summary>
    /// Its enum name is the first part of every sprite name. Only CardSize.l turns on touch
    /// selection.
    /// </summary>
    private CardSize size;

    private EventDispatcher<EventData> _onSelect;

    /// <summary>
    /// Built lazily. Only large (l) cards hook touch input, and only when something first
    /// subscribes.
    /// </summary>
    public EventDispatcher<EventData> onSelect
    {
        get
        {
            if (_onSelect == null)
            {
                _onSelect = new EventDispatcher<EventData>();
                if (size == CardSize.l)
                {
                    bg = GetComponentByChild<Button>("bg");
                    UIEventListener.Get(bg.gameObject).onDownHandler = OnDownHandle;
                    UIEventListener.Get(bg.gameObject).onEnterHandler = onEnterHandler;
                }
            }
            return _onSelect;
        }
    }

    public CardUI(GameObject _assets, CardSize size = CardSize.s)
        : base(_assets)
    {
        this.size = size;
    }

    protected override void InitUI()
    {
        base.InitUI();
        img_value = GetComponentByChild<Image>("img_value");
        img_type = GetComponentByChild<Image>("img_type");
        img_gui1 = GetComponentByChild<Image>("img_gui1");
        img_gui2 = GetComponentByChild<Image>("img_gui2");
        img_value_ = GetComponentByChild<Image>("img_value_");
        img_type_ = GetComponentByChild<Image>("img_type_");
        img_gui1_ = GetComponentByChild<Image>("img_gui1_");
        img_gui2_ = GetComponentByChild<Image>("img_gui2_");
    }

    /// <summary>
    /// Pressing down on bg selects the card at once.
    /// </summary>
    private void OnDownHandle(UIEventData e)
    {
        EventData eventData = new EventData();
        eventData.SetParameter("card", cardData);
        onSelect.Dispatcher(eventData);
    }

    /// <summary>
    /// Entering the card while the left mouse button is held also selects it, so dragging across
    /// large cards selects each card entered.
    /// </summary>
    private void onEnterHandler(UIEventData e)
    {
        if (Input.GetMouseButton(0))
        {
            EventData eventData = new EventData();
            eventData.SetParameter("card", cardData);
            onSelect.Dispatcher(eventData);
        }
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

    public void SetData(BetCard data)
    {
        cardData = data;
        // Example: a CardSize.s card with value 5 and color 2 gives path "s5-" and text "sb",
        // loaded as Image/s5- and Image/sb. Colors 1 and 3 add "+", and any color outside 1 to 4
        // adds no suffix.
        string path = size.ToString() + data.value;
        string text = size.ToString();
        switch (data.color)
        {
            case 1:
                text += "a";
                path += "+";
                break;
            case 2:
                text += "b";
                path += "-";
                break;
            case 3:
                text += "c";
                path += "+";
                break;
            case 4:
                text += "d";
                path += "-";
                break;
        }
        // Only values below 16 load sprites. The path built above goes unused otherwise.
        if (data.value < 16)
        {
            img_type.gameObject.SetActive(true);
            img_value.gameObject.SetActive(true);
            img_value.sprite = Resources.Load<Sprite>("Image/" + path);
            img_type.sprite = Resources.Load<Sprite>("Image/" + text);
            img_gui1.gameObject.SetActive(false);
            img_gui2.gameObject.SetActive(false);
            img_type_.gameObject.SetActive(true);
            img_value_.gameObject.SetActive(true);
            img_value_.sprite = Resources.Load<Sprite>("Image/" + path);
            img_type_.sprite = Resources.Load<Sprite>("Image/" + text);
            img_gui1_.gameObject.SetActive(false);
            img_gui2_.gameObject.SetActive(false);
        }
        else if (data.value == 16)
        {
            // Value 16 shows only img_gui1 in each set. Any value above 16 falls to the branch
            // below and shows only img_gui2.
            img_type.gameObject.SetActive(false);
            img_value.gameObject.SetActive(false);
            img_gui1.gameObject.SetActive(true);
            img_gui2.gameObject.SetActive(false);
            img_type_.gameObject.SetActive(false);
            img_value_.gameObject.SetActive(false);
            img_gui1_.gameObject.SetActive(true);
            img_gui2_.gameObject.SetActive(false);
        }
        else
        {
            img_type.gameObject.SetActive(false);
            img_value.gameObject.SetActive(false);
            img_gui1.gameObject.SetActive(false);
            img_gui2.gameObject.SetActive(true);
            img_type_.gameObject.SetActive(false);
            img_value_.gameObject.SetActive(false);
            img_gui1_.gameObject.SetActive(false);
            img_gui2_.gameObject.SetActive(true);
        }
    }

    public override void CleanUp()
    {
        base.CleanUp();
        // The dispatcher exists only if onSelect was read at least once, so there may be nothing
        // to clean.
        if (_onSelect != null)
        {
            _onSelect.CleanUp();
        }
        cardData = null;
    }
}
