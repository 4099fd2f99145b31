using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Loads one URL through WWW in a coroutine on GameRunner.CurrMainRunner. The callback runs once
/// the load ends, on success and on failure (ErrorMsg is then set); it does not run after CleanUp.
/// </summary>
public class AssetsLoad
{
    public string url { get; private set; }

    public string ErrorMsg { get; private set; }

    private Action<AssetsLoad> callback;
    private WWW www;
    private bool cleaned;

    public AssetsLoad(string url, Action<AssetsLoad> callback)
    {
        this.url = url;
        this.callback = callback;
    }

    public void StartLoad()
    {
        GameRunner.CurrMainRunner.StartCoroutine(Load());
    }

    private IEnumerator Load()
    {
        www = new WWW(url);
        yield return www;
        if (cleaned)
        {
            yield break;
        }
        ErrorMsg = www.error;
        if (callback != null)
        {
            callback(this);
        }
    }

    public AssetBundle GetAssetBundle()
    {
        return www == null ? null : www.assetBundle;
    }

    public Texture2D GetTexture2D()
    {
        return www == null ? null : www.texture;
    }

    public void CleanUp()
    {
        cleaned = true;
        callback = null;
        if (www != null)
        {
            www.Dispose();
            www = null;
        }
    }
}
