/*
 * Plays voice lines and sound effects for the card game. LoadAssets starts a chain of four asset
 * bundle loads, and each callback fills one static dictionary and starts the next load. The static
 * Play methods pick the male or female dictionary by sex and play the clip through one shared
 * AudioSource. Effects for the player's own moves go through MusicController instead, with clips
 * loaded from the Audio/ resource path. Voice output is gated by isSound, and own-move effects by
 * isMEffect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game;

public class MusicManager : BaseSingle<MusicManager>
{

    private AssetsLoad audioLoad;

    public static Dictionary<string, AudioClip> manChatDic = new Dictionary<string, AudioClip>();
    public static Dictionary<string, AudioClip> womanChatDic = new Dictionary<string, AudioClip>();
    public static Dictionary<string, AudioClip> manAudioDic = new Dictionary<string, AudioClip>();
    public static Dictionary<string, AudioClip> womanAudioDic = new Dictionary<string, AudioClip>();

    /// <summary>
    /// Every static Play method uses this source, but only the constructor sets it, so those
    /// methods need the singleton to exist first.
    /// </summary>
    private static AudioSource audio;

    public MusicManager() :
        base()
    {
        // A main camera must exist when the singleton is first built, because its position is
        // copied to the new object.
        audio = new GameObject().AddComponent<AudioSource>();
        audio.name = "AudioSource";
        audio.transform.position = Camera.main.transform.position;
    }



    /// <summary>
    /// Loads run in the order man_chat, woman_chat, man_audio, woman_audio. IsLoadAssets is set
    /// only by the last callback, so this check skips finished loads but not a chain that is still
    /// running.
    /// </summary>
    public void LoadAssets()
    {
        if (!IsLoadAssets)
        {
            LoadUI.ShowLoadingUI("加载音乐资源中", -99f);
            audioLoad = new AssetsLoad(GameConst.LOCAL_URL + "man_chat.assetbundle",LoadManChatCallBack);
            audioLoad.StartLoad();
        }
    }

    private void LoadManChatCallBack(AssetsLoad obj) 
    {
        if (string.IsNullOrEmpty(obj.ErrorMsg))
        {
            AssetBundle bundle = obj.GetAssetBundle();
            // A failed bundle is skipped without stopping the chain; its dictionary stays as it
            // was, empty if never loaded.
            EncodeAudio(bundle, ref manChatDic);
        }
        obj.CleanUp();
        audioLoad = new AssetsLoad(GameConst.LOCAL_URL + "woman_chat.assetbundle", LoadWomanChatCallBack);
        audioLoad.StartLoad();
    }

    private void LoadWomanChatCallBack(AssetsLoad ass) 
    {
        if (string.IsNullOrEmpty(ass.ErrorMsg))
        {
            AssetBundle bundle = ass.GetAssetBundle();
            EncodeAudio(bundle, ref womanChatDic);

        }
        ass.CleanUp();
        audioLoad = new AssetsLoad(GameConst.LOCAL_URL + "man_audio.assetbundle", LoadManAudioCallBack);
        audioLoad.StartLoad();
    }

    private void LoadManAudioCallBack(AssetsLoad ass) 
    {
        if (string.IsNullOrEmpty(ass.ErrorMsg))
        {
            AssetBundle bundle = ass.GetAssetBundle();
            EncodeAudio(bundle, ref manAudioDic);
        }
        ass.CleanUp();
        audioLoad = new AssetsLoad(GameConst.LOCAL_URL + "woman_audio.assetbundle", LoadWomanAudioCallBack);
        audioLoad.StartLoad();

    }

    private void LoadWomanAudioCallBack(AssetsLoad ass)
    {
        if (string.IsNullOrEmpty(ass.ErrorMsg))
        {
            AssetBundle bundle = ass.GetAssetBundle();
            EncodeAudio(bundle, ref womanAudioDic);
        }
        ass.CleanUp();
        IsLoadAssets = true;
    }

    /// <summary>
    /// Replaces the target dictionary with a new one keyed by the asset's file name, stripped of
    /// folders and of everything from its first dot: "a/b/buyao1.mp3" becomes "buyao1". Two assets
    /// with the same key make Dictionary.Add throw.
    /// </summary>
    private void EncodeAudio(AssetBundle bundle, ref Dictionary<string, AudioClip> dic)
    {

        string[] audioNames = bundle.GetAllAssetNames();
        dic = new Dictionary<string, AudioClip>();
        AudioClip go;
        string[] infoArr;
        foreach (string audioName in audioNames)
        {
            infoArr = audioName.Split('/');
            infoArr = infoArr[infoArr.Length - 1].Split('.');
            go = bundle.LoadAsset<AudioClip>(audioName);
            dic.Add(infoArr[0], go);
        }
    }

    /// <summary>
    /// A line whose bundle did not load plays nothing. A sex of 1 picks the male set; any other
    /// value picks the female set.
    /// </summary>
    public static void PlayChat(int sex, string name)
    {
        if (!GameSettingManager.GetInstance().isSound)
        {
            return;
        }
        Dictionary<string, AudioClip> dic;
        if (sex == 1)
        {
            dic = manChatDic;
        }
        else 
        {
            dic = womanChatDic;
        }
        AudioClip clip;
        if (dic.TryGetValue(name, out clip)) 
        {
            audio.PlayOneShot(clip);
        }
    }


    /// <summary>
    ///播放对应的操作语音 （6炸，顺子，连对，飞机）
    /// </summary>
    public static void PlayAudiu(int sex,int type, List<BetCard> list)
    {
        if (!GameSettingManager.GetInstance().isSound)
        {
            return;
        }
        // An empty card list plays one of buyao1 to buyao3, since the int overload of Random.Range
        // excludes the upper bound.
        if (list.Count == 0)
        {
            PlayAudiu(sex,"buyao"+UnityEngine.Random.Range(1, 4));
            return;
        }
        //检查是要不起
        if (UnityEngine.Random.Range(0, 10) < 5 && BaseSingle<GameManager>.GetInstance().preTurnInfo != null && type != (int)PokerCombo.Bomb && BaseSingle<GameManager>.GetInstance().turnCtrl != (int)TurnCtrlType.Proactive) 
        {
            // Chosen about half the time (Range(0, 10) gives 0 to 9, and five of those are below
            // 5) when a previous turn exists, the play is not a bomb and the turn is not
            // Proactive. It then plays dani1 to dani3 instead of naming the combo.
            PlayAudiu(sex,"dani" + UnityEngine.Random.Range(1, 4));
        }
        else 
        {
            switch ((PokerCombo)type)
            {
                case PokerCombo.Singal ://单张
                    PlaySingalAudiu(sex,list);
                    break;
                case PokerCombo.Pair://对子
                    // Pair and ThreeBandTwo pass a two-part list: a prefix plus the highest card
                    // value from PokerTipsUtility.GetMaxValue, for example "dui" and "5". Combos
                    // with no case here play nothing.
                    List<string> splicingArr = new List<string>();
                    splicingArr.Add("dui");
                    splicingArr.Add(PokerTipsUtility.GetMaxValue(list)+"");
                    PlaySplicingAudio(sex, splicingArr);
                    break;
                case PokerCombo.QuencePair:
                    PlayAudiu(sex, "liandui");
                    break;
                case PokerCombo.Aircraft:
                    PlayAudiu(sex,"feiji");
                    break;
                case PokerCombo.Quence:
                    PlayAudiu(sex,"shunzi");
                    break;
                case PokerCombo.Bomb:
                    PlayAudiu(sex,"zhadan");
                    break;
                case PokerCombo.ThreeBandTwo:

                    splicingArr = new List<string>();
                    splicingArr.Add("sange");
                    splicingArr.Add(PokerTipsUtility.GetMaxValue(list) + "");
                    PlaySplicingAudio(sex, splicingArr);
                    break;
            }
        }
    }

    /// <summary>
    /// 播放拼接的语音 
    /// </summary>
    public static void PlaySplicingAudio(int sex,List<String> list)
    {
        // Only constructs a SplicingAudio from the sex and the name parts; the instance is not
        // kept here.
        SplicingAudio part = new SplicingAudio(sex,list);
    }

    private static void PlaySingalAudiu(int sex, List<Game.BetCard> list)
    {
        if (list.Count <= 0)
        {
            return;
        }
        // Only the first card's value names the clip, so a single of value 14 plays the clip keyed
        // "14".
        int value = list[0].value;
        PlayAudiu(sex,value + "");
    }

    /// <summary>
    /// Same gating and sex choice as PlayChat, but the lookup uses the action dictionaries filled
    /// from man_audio and woman_audio.
    /// </summary>
    public static void PlayAudiu(int sex, string name) 
    {
        if (!GameSettingManager.GetInstance().isSound)
        {
            return;
        }

        Dictionary<string, AudioClip> dic;
        if (sex == 1)
        {
            dic = manAudioDic;
        }
        else
        {
            dic = womanAudioDic;
        }
        AudioClip clip;
        if (dic.TryGetValue(name, out clip))
        {
            audio.PlayOneShot(clip);
        }
    }
    /// <summary>
    /// 播放本人出牌的音乐
    /// </summary>
    public static void PlayMyAudio(int type, List<BetCard> list)
    {
        // Combos other than these four play nothing.
        if (!GameSettingManager.GetInstance().isMEffect)
        {
            return;
        }
        switch ((PokerCombo)type)
        {
            case PokerCombo.QuencePair://连对
                PlayAudio("连对");
                break;
            case PokerCombo.Aircraft://飞机
                PlayAudio("飞机");
                break;
            case PokerCombo.Quence://顺子
                PlayAudio("顺子");
                break;
            case PokerCombo.Bomb://炸弹
                PlayMyBombAudio(list);
                break;
        }
    }

    public static void PlayMyBombAudio(List<BetCard> list)
    {
        if (!GameSettingManager.GetInstance().isMEffect)
        {
            return;
        }
        // Values of 8 or more share the 8 clip, so 9 plays "8炸"; any value below 4 falls through
        // to "3炸".
        int bombValue = PokerTipsUtility.GetBombValue(list);

        if (bombValue >= 8)
        {
            PlayAudio("8炸");
        }
        else if (bombValue == 7)
        {
            PlayAudio("7炸");
        }
        else if (bombValue == 6)
        {
            PlayAudio("6炸");
        }
        else if (bombValue == 5)
        {
            PlayAudio("5炸");
        }
        else if (bombValue == 4)
        {
            PlayAudio("4炸");
        }
        else
        {
            PlayAudio("3炸");
        }
    }

    public static void PlayAudio(string name)
    {
        if (!GameSettingManager.GetInstance().isMEffect)
        {
            return;
        }
        // The clip is loaded through MusicController on every call and played at the origin
        // without looping.
        MusicController.GetInstance().Play(MusicController.GetInstance().LoadAudioClip("Audio/"+ name), Vector3.zero, false);
    }

    public static bool IsLoadAssets = false;
}
