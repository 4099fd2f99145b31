/*
 * Loads a fixed queue of sprite bundles one at a time from the app's local assets, then a rule
 * bundle of text files, and keeps the results in static tables that the rest of the game reads.
 * LoadAssets fills the queue and starts the chain. Each load callback stores its result and calls
 * LoadNextAssrts, so only one bundle loads at a time. IsLoadAssets turns true only after the rule
 * texts are stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class AssetsManager : BaseSingle<AssetsManager>
{
    private AssetsLoad audioLoad;
    public static bool IsLoadAssets = false;
    /// <summary>
    /// Keyed by bundle file name without path or extension, e.g. "bomb4"; each list holds that
    /// bundle's sprites in asset-name order.
    /// </summary>
    public static Dictionary<string, List<Sprite>> animDic;
    public static Dictionary<string, string> ruleDic;
    static Dictionary<string, Sprite> iconDic = new Dictionary<string, Sprite>();
    List<string> assList;

    public void LoadAssets()
    {
        if(!IsLoadAssets)
        {
            LoadUI.ShowLoadingUI("加载资源中");
            animDic = new Dictionary<string, List<Sprite>>();
            assList = new List<string>();
            //表情动画
            assList.Add(GameConst.LOCAL_URL + "bomb4.assetbundle");
            assList.Add(GameConst.LOCAL_URL + "bomb5.assetbundle");
            assList.Add(GameConst.LOCAL_URL + "bomb6.assetbundle");
            assList.Add(GameConst.LOCAL_URL + "bomb7.assetbundle");
            assList.Add(GameConst.LOCAL_URL + "bomb8.assetbundle");
            assList.Add(GameConst.LOCAL_URL + "num1.assetbundle");
            assList.Add(GameConst.LOCAL_URL + "num2.assetbundle");
            assList.Add(GameConst.LOCAL_URL + "face.assetbundle");

            LoadNextAssrts();
        }
    }

    /// <summary>
    /// Takes the head of the queue and starts its load. When the queue is empty it releases the
    /// last loader and loads the rule bundle instead, which ends the chain.
    /// </summary>
    void LoadNextAssrts()
    {
        if (assList == null || assList.Count <=0)
        {
            audioLoad.CleanUp();
            audioLoad = new AssetsLoad(GameConst.LOCAL_URL + "Rule.assetbundle", LoadRuleCallback);
            audioLoad.StartLoad();
            return;
        }
        string url = assList[0];
        assList.RemoveAt(0);
        audioLoad = new AssetsLoad(url, LoadAssetsCallback);
        audioLoad.StartLoad();
    }

    void LoadAssetsCallback(AssetsLoad obj)
    {
        AssetBundle ab = obj.GetAssetBundle();
        string[] all = ab.GetAllAssetNames();
        List<Sprite> list = new List<Sprite>();
        string url = obj.url;
        foreach (string item in all)
        {
            Sprite text = ab.LoadAsset<Sprite>(item);

            list.Add(text);
        }
        // Passing false frees the bundle but keeps the sprites already loaded into the list
        // usable.
        ab.Unload(false);

        string[] url1 = url.Split('/');
        url1 = url1[url1.Length - 1].Split('.');
        string key = url1[0];

        animDic.Add(key, list);

        LoadNextAssrts();
    }

    void LoadRuleCallback(AssetsLoad obj)
    {
        AssetBundle ab = obj.GetAssetBundle();
        string[] all = ab.GetAllAssetNames();
        TextAsset[] list = ab.LoadAllAssets<TextAsset>();
        ruleDic = new Dictionary<string, string>();
        foreach (TextAsset item in list)
        {
              ruleDic.Add(item.name,item.text);
        }

        ab.Unload(false);
        IsLoadAssets = true;
    }

    public static Sprite GetFaceSprite(string name)
    {
        List<Sprite> sps = animDic["face"];
        foreach (Sprite item in sps)
        {
            if (item.name == name)
            {
                return item;
            }
        }

        return null;
    }

    public static bool TrytoGetIcon(string url, out Sprite sp)
    {
        return iconDic.TryGetValue(url, out sp);

    }

    public static void PutIcon(string url,Sprite sp)
    {
        // Add throws if the URL is already cached, so check TrytoGetIcon before storing.
        iconDic.Add(url, sp);
    }




}
