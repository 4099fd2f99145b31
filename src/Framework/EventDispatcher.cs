using System.Collections.Generic;

/// <summary>
/// Synchronous listener list. The same listener may be added twice and is then called twice.
/// </summary>
public class EventDispatcher<T>
{
    public delegate void EventDispatcherDelegate(T e);

    private readonly List<EventDispatcherDelegate> listeners = new List<EventDispatcherDelegate>();

    public void AddListener(EventDispatcherDelegate listener)
    {
        if (listener != null)
        {
            listeners.Add(listener);
        }
    }

    /// <summary>
    /// Removes one registration of the listener.
    /// </summary>
    public void RemoveListener(EventDispatcherDelegate listener)
    {
        listeners.Remove(listener);
    }

    public void RemoveAllListener()
    {
        listeners.Clear();
    }

    /// <summary>
    /// Calls the listeners registered when the dispatch starts, so a listener may add or remove
    /// listeners, itself included, while it runs.
    /// </summary>
    public void Dispatcher(T e)
    {
        if (listeners.Count == 0)
        {
            return;
        }
        foreach (EventDispatcherDelegate listener in listeners.ToArray())
        {
            listener(e);
        }
    }

    public void CleanUp()
    {
        listeners.Clear();
    }
}
