using UnityEngine;

/// <summary>
/// A screen or widget wrapped around a GameObject. The constructor calls InitUI; ShowUI and
/// HideUI only switch the object and isShow, and subclasses call AddListener/RemoveListener
/// themselves.
/// </summary>
public class BaseUI
{
    public GameObject gameObject { get; private set; }

    public RectTransform transfrom { get; private set; }

    public bool isShow { get; private set; }

    protected EventManager eventMgr;

    public BaseUI(GameObject _assets)
    {
        gameObject = _assets;
        transfrom = _assets.GetComponent<RectTransform>();
        eventMgr = BaseSingle<EventManager>.GetInstance();
        InitUI();
    }

    protected virtual void InitUI()
    {
    }

    public virtual void ShowUI()
    {
        gameObject.SetActive(true);
        isShow = true;
    }

    public virtual void HideUI()
    {
        gameObject.SetActive(false);
        isShow = false;
    }

    protected virtual void AddListener()
    {
    }

    protected virtual void RemoveListener()
    {
    }

    /// <summary>
    /// Destroys the object; the wrapper must not be used afterwards.
    /// </summary>
    public virtual void CleanUp()
    {
        isShow = false;
        Object.Destroy(gameObject);
    }

    protected T GetComponentByChild<T>(string name) where T : Component
    {
        return transfrom.GetComponentByChild<T>(name);
    }

    public void SetParent(Transform parent)
    {
        transfrom.SetParent(parent, false);
    }

    public static GameObject Instantiate(GameObject original)
    {
        return Object.Instantiate(original);
    }
}
