using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes screens by name through the registered delegate on first show and keeps them. Screens go
/// under UILayer unless a layer is given; PopLayer (for dialogs and pop-ups) is drawn above it.
/// </summary>
public class UIManager : BaseSingle<UIManager>
{
    public Transform UILayer { get; private set; }

    public Transform PopLayer { get; private set; }

    private Func<string, BaseUI> createDelegate;

    private readonly Dictionary<string, BaseUI> uiDic = new Dictionary<string, BaseUI>();

    public UIManager()
    {
        Transform canvas = new GameObject("Canvas").transform;
        UILayer = new GameObject("UILayer").transform;
        UILayer.SetParent(canvas, false);
        PopLayer = new GameObject("PopLayer").transform;
        PopLayer.SetParent(canvas, false);
    }

    public void RegisteredUICreateDelegate(Func<string, BaseUI> create)
    {
        createDelegate = create;
    }

    /// <summary>
    /// Shows the named screen, making it on first use, under layer (UILayer when null). ShowUI is
    /// called even when the screen is already shown.
    /// </summary>
    public void ShowUI(string name, Transform layer = null)
    {
        if (layer == null)
        {
            layer = UILayer;
        }
        BaseUI ui = GetUIByName(name);
        if (ui == null)
        {
            if (createDelegate == null)
            {
                throw new InvalidOperationException("UI Error : no create delegate registered for \"" + name + "\"");
            }
            ui = createDelegate(name);
            uiDic[name] = ui;
        }
        if (ui.transfrom.parent != layer)
        {
            ui.SetParent(layer);
        }
        ui.ShowUI();
    }

    public void HideUI(string name)
    {
        BaseUI ui = GetUIByName(name);
        if (ui != null)
        {
            ui.HideUI();
        }
    }

    public void HideAllUI()
    {
        foreach (BaseUI ui in new List<BaseUI>(uiDic.Values))
        {
            if (ui.isShow)
            {
                ui.HideUI();
            }
        }
    }

    /// <summary>
    /// The screen made under this name, or null when it has never been shown.
    /// </summary>
    public BaseUI GetUIByName(string name)
    {
        BaseUI ui;
        uiDic.TryGetValue(name, out ui);
        return ui;
    }
}
