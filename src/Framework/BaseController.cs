/// <summary>
/// Singleton controller with the global event manager. Each controller calls AddListener from its
/// own constructor; the base does not.
/// </summary>
public class BaseController<T> : BaseSingle<T> where T : class, new()
{
    protected EventManager eventMgr = BaseSingle<EventManager>.GetInstance();

    protected virtual void AddListener()
    {
    }
}
