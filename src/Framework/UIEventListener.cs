/*
 * Forwards the EventSystem's click, press, release and enter callbacks for one GameObject to
 * public delegate fields. Get attaches at most one listener per object. Each callback wraps the
 * pointer data and this component's gameObject in a new UIEventData, then calls the matching
 * delegate if one is set.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Turns the pointer events of one GameObject into plain handlers.
/// </summary>
public class UIEventListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler
{
    public Action<UIEventData> onClickHandler;
    public Action<UIEventData> onDownHandler;
    public Action<UIEventData> onUpHandler;
    public Action<UIEventData> onEnterHandler;

    /// <summary>
    /// The listener on go, added on first use.
    /// </summary>
    public static UIEventListener Get(GameObject go)
    {
        // Reusing an existing component means repeated Get calls share the same handler fields, so
        // assigning a handler with = replaces whatever an earlier caller set.
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Raise(onClickHandler, eventData);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Raise(onDownHandler, eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Raise(onUpHandler, eventData);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Raise(onEnterHandler, eventData);
    }

    private void Raise(Action<UIEventData> handler, PointerEventData eventData)
    {
        if (handler != null)
        {
            handler(new UIEventData(gameObject, eventData));
        }
    }
}
