/*
 * Routes each EventData by its eventName to the listeners added under that name, keeping one
 * EventDispatcher per name.
 */
using System.Collections.Generic;

/// <summary>
/// Global event hub keyed by event name. Sending is synchronous, on the caller's thread.
/// </summary>
public class EventManager : BaseSingle<EventManager>
{
    /// <summary>
    /// A name gets its dispatcher on the first AddListener and keeps it even after its last
    /// listener is removed.
    /// </summary>
    private readonly Dictionary<string, EventDispatcher<EventData>> dispatchers = new Dictionary<string, EventDispatcher<EventData>>();

    public void AddListener(string eventName, EventDispatcher<EventData>.EventDispatcherDelegate listener)
    {
        EventDispatcher<EventData> dispatcher;
        if (!dispatchers.TryGetValue(eventName, out dispatcher))
        {
            dispatcher = new EventDispatcher<EventData>();
            dispatchers.Add(eventName, dispatcher);
        }
        dispatcher.AddListener(listener);
    }

    public void RemoveListener(string eventName, EventDispatcher<EventData>.EventDispatcherDelegate listener)
    {
        EventDispatcher<EventData> dispatcher;
        // Removing under a name never added does nothing.
        if (dispatchers.TryGetValue(eventName, out dispatcher))
        {
            dispatcher.RemoveListener(listener);
        }
    }

    /// <summary>
    /// Sends a new event with no parameters.
    /// </summary>
    public void Send(string eventName)
    {
        Send(new EventData(eventName));
    }

    public void Send(EventData e)
    {
        EventDispatcher<EventData> dispatcher;
        // A null event, a null name or a name with no dispatcher is dropped without error; the
        // same EventData goes to every listener, so they share its parameters.
        if (e != null && e.eventName != null && dispatchers.TryGetValue(e.eventName, out dispatcher))
        {
            dispatcher.Dispatcher(e);
        }
    }
}
