using System.Collections.Generic;

/// <summary>
/// A named event with named parameters, sent through the global EventManager.
/// </summary>
public class EventData
{
    public string eventName;

    private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

    public EventData()
    {
    }

    public EventData(string eventName)
    {
        this.eventName = eventName;
    }

    public void SetParameter(string key, object value)
    {
        parameters[key] = value;
    }

    /// <summary>
    /// A missing key (or a null value) gives default(T).
    /// </summary>
    public T GetParameter<T>(string key)
    {
        object value;
        if (!parameters.TryGetValue(key, out value) || value == null)
        {
            return default(T);
        }
        return (T)value;
    }

    public void Send()
    {
        BaseSingle<EventManager>.GetInstance().Send(this);
    }

    /// <summary>
    /// Drops the parameters; the name stays, so a reused event can be filled and sent again.
    /// </summary>
    public void CleanUp()
    {
        parameters.Clear();
    }
}
