using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// What a UIEventListener handler gets: the object the pointer acted on and the pointer data.
/// </summary>
public class UIEventData
{
    public GameObject gameObject;

    public PointerEventData eventData;

    public UIEventData(GameObject gameObject, PointerEventData eventData)
    {
        this.gameObject = gameObject;
        this.eventData = eventData;
    }
}
