/*
 * Shows a player's profile popup, filled from either a PlayerInfo or a RoomPlayerInfo: name, ID,
 * IP, address, round count, score, praise count, sex and head icon. InitUI binds the child
 * controls and publishes the panel as the static Instance, which the static ShowPlayerInfo
 * overloads use after asking UIManager to show the panel on its pop layer. Icons come from
 * AssetsManager's cache when present; otherwise a load starts, and HeadIconCallback resamples the
 * downloaded texture to 100×100, caches it and shows it. The praise button sends a praise message
 * for the shown UID, and a click on the background hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Player;

/// <summary>
/// 玩家信息
/// </summary>
public class PlayerInfoUI : BaseUI {
    public static PlayerInfoUI Instance;
    public const string UIName = "PlayerInfoUI";
    /// <summary>
    /// 头像
    /// </summary>
    private Image img_icon;
    private AssetsLoad imgLoad;
    /// <summary>
    /// 昵称
    /// </summary>
    private Text txt_name;
    /// <summary>
    /// ID
    /// </summary>
    private Text txt_id;
    /// <summary>
    /// IP
    /// </summary>
    private Text txt_ip;
    /// <summary>
    /// 地址
    /// </summary>
    private Text txt_address;
    /// <summary>
    /// 局数
    /// </summary>
    private Text txt_count;
    /// <summary>
    /// 积分
    /// </summary>
    private Text txt_score;
    /// <summary>
    /// 被好评次数
    /// </summary>
    private Text txt_good;
    /// <summary>
    /// 点赞按钮
    /// </summary>
    private Button btn_good;

    private GameObject man;
    private GameObject woman;

    public string UID;
    public PlayerInfoUI(GameObject _assets) : base(_assets)
    {
    }

    public static void ShowPlayerInfo(Player.PlayerInfo info)
    {
        // RenderView is reached through the static Instance, so it acts on whichever panel InitUI
        // last registered.
        GameRunner r = new GameRunner((t) => {
            BaseSingle<UIManager>.GetInstance().ShowUI(UIName, BaseSingle<UIManager>.GetInstance().PopLayer);
            PlayerInfoUI.Instance.RenderView(info);
        },0,0,1);
        r.Start();
    }

    public static void ShowPlayerInfo(Room.RoomPlayerInfo info)
    {
        GameRunner r = new GameRunner((t) => {
            BaseSingle<UIManager>.GetInstance().ShowUI(UIName, BaseSingle<UIManager>.GetInstance().PopLayer);
            PlayerInfoUI.Instance.RenderView(info);
        }, 0, 0, 1);
        r.Start();
    }
    protected override void InitUI()
    {
        base.InitUI();

        txt_name = GetComponentByChild<Text>("txt_name");
        txt_id = GetComponentByChild<Text>("txt_id");
        txt_id = GetComponentByChild<Text>("txt_id");
        txt_ip = GetComponentByChild<Text>("txt_ip");
        txt_address = GetComponentByChild<Text>("txt_address");
        txt_count = GetComponentByChild<Text>("txt_count");
        txt_score = GetComponentByChild<Text>("txt_score");
        txt_good = GetComponentByChild<Text>("txt_good");
        btn_good = GetComponentByChild<Button>("btn_good");


        man = transfrom.Find("man").gameObject;
        woman = transfrom.Find("woman").gameObject;

        var icon = transfrom.Find("img_icon");
        img_icon = UIUtility.GetComponentByChild<Image>(icon, "Image");
        // The background click is taken from the Button on the panel's own root object.
        UIEventListener.Get(this.gameObject.GetComponent<Button>().gameObject).onClickHandler = OnBgClick;
        btn_good.onClick.AddListener(OnBtnGoodClickHandle);

        // Count, score and praise texts are not blanked here; RenderView overwrites all of them.
        txt_id.text = txt_address.text = txt_ip.text = txt_name.text = string.Empty;

        Instance = this;
    }

    private void OnBtnGoodClickHandle()
    {
        // Praise is only sent for another player; when the shown UID equals the local player's
        // uid, the click does nothing.
        if(this.UID!= BaseSingle<PlayerManager>.GetInstance().GetPlayerInfo().uid)
        {
            Player.HPPlayerPraise data = new HPPlayerPraise();
            data.uid = this.UID;
            BaseSingle<NetworkManager>.GetInstance().SendMessage((int)Player.PlayerEvent.PLAYER_PRAISE_INFO, data);
        }
    }

    private void OnBgClick(UIEventData e)
    {
        BaseSingle<UIManager>.GetInstance().HideUI(UIName);
    }

    public void RenderView(Player.PlayerInfo info)
    {
        this.UID = info.uid;
        txt_name.text = info.name;
        txt_id.text = info.uid+string.Empty;
        txt_ip.text = info.ip+string.Empty;
        txt_address.text = info.address+string.Empty;
        txt_count.text = info.round+string.Empty;
        txt_score.text = info.total+string.Empty;
        txt_good.text = info.praise+string.Empty;

        Sprite temp;
        // This overload resolves the icon even when iconStr already matches. On a cache miss the
        // default sprite is set but kept transparent until the load finishes.
        if (AssetsManager.TrytoGetIcon(info.icon, out temp))
        {
            img_icon.sprite = temp;
            img_icon.color = Color.white;
        }
        else
        {
            img_icon.sprite = GameViewPlayerInfoUI.DefaultImg;
            imgLoad = new AssetsLoad(info.icon, HeadIconCallback);
            imgLoad.StartLoad();
            img_icon.color = Color.clear;
        }
        iconStr = info.icon;

        // A sex value of 1 shows the man marker; any other value shows the woman marker.
        if(info.sex == 1)
        {
            man.SetActive(true);
            woman.SetActive(false);
        }
        else
        {
            man.SetActive(false);
            woman.SetActive(true);
        }
    }

    public void RenderView(Room.RoomPlayerInfo info)
    {
        this.UID = info.uid;
        txt_name.text = info.name;
        txt_id.text = info.uid + string.Empty;
        txt_ip.text = info.ip + string.Empty;
        txt_address.text = info.address + string.Empty;
        txt_count.text = info.round + string.Empty;
        txt_score.text = info.total + string.Empty;
        txt_good.text = info.praise + string.Empty;
        // The icon is only resolved here when it differs from the last one requested, and a cache
        // hit leaves the image colour as it was.
        if (iconStr != info.icon)
        {
            Sprite temp;
            if (AssetsManager.TrytoGetIcon(info.icon, out temp))
            {
                img_icon.sprite = temp;
            }
            else
            {
                img_icon.sprite = GameViewPlayerInfoUI.DefaultImg;
                imgLoad = new AssetsLoad(info.icon, HeadIconCallback);
                imgLoad.StartLoad();
                img_icon.color = Color.clear;
            }
            iconStr = info.icon;
        }

        if (info.sex == 1)
        {
            man.SetActive(true);
            woman.SetActive(false);
        }
        else
        {
            man.SetActive(false);
            woman.SetActive(true);
        }
    }




    /// <summary>
    /// Key of the icon most recently requested; each finished load is compared against it.
    /// </summary>
    string iconStr=string.Empty;
    /// <summary>
    /// Only the load of the current iconStr is used; one for an icon requested before it is
    /// dropped.
    /// </summary>
    private void HeadIconCallback(AssetsLoad obj)
    {
        // The image is made opaque before the check for a superseded load, so even a dropped load
        // ends the transparent placeholder state.
        img_icon.color = Color.white;
        // A load for an icon this panel no longer shows is dropped, so its image is neither shown nor
        // cached under the newer key.
        if (obj.url != iconStr)
        {
            obj.CleanUp();
            return;
        }
        Sprite temp;
        // A sprite already cached under this key is used instead of the downloaded texture.
        if (AssetsManager.TrytoGetIcon(iconStr, out temp))
        {
            img_icon.sprite = temp;
        }
        else
        if (string.IsNullOrEmpty(obj.ErrorMsg))
        {
            Texture2D tex = obj.GetTexture2D();
            Texture2D n = new Texture2D(100, 100);
            for (int i = 0; i < 100; i++)
            {
                for (int j = 0; j < 100; j++)
                {
                    // Nearest-pixel resampling to 100×100: target pixel (i, j) reads source pixel
                    // (width·i/100, height·j/100) rounded down, so on a 200×150 source, (50, 50)
                    // reads (100, 75).
                    n.SetPixel(i, j, tex.GetPixel((int)(tex.width * (i / 100f)), (int)(tex.height * (j / 100f))));
                }
            }
            n.Apply();
            temp = Sprite.Create(n, new Rect(0, 0, n.width, n.height), Vector2.zero);
            // The resampled sprite is cached under the icon key, so later RenderView calls hit the
            // cache instead of loading again.
            AssetsManager.PutIcon(iconStr, temp);
            img_icon.sprite = temp;
            Resources.UnloadUnusedAssets();
        }
        obj.CleanUp();
    }
}
