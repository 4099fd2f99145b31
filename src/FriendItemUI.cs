/*
 * Fills one room entry in a friend-room list from an OwnRoomInfo. It shows up to four player
 * avatars, a play-rule summary, the room number, and either a join or a look button. InitUI caches
 * the child widgets and the avatar images, ShowUI blanks them, and SetData then fills them.
 * Avatars that are not yet in the AssetsManager cache are downloaded, resampled and stored by
 * LoadIcon.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using Room;
using Player;

public class FriendItemUI : BaseUI {
    Image img_icon;
    Image img_icon1;
    Image img_icon2;
    Image img_icon3;
    Image img_icon4;
    Button btn_join;
    Button btn_look;
    Text txt_name;
    Text txt_info;
    Text txt_outline;

    OwnRoomInfo data;
    /// <summary>
    /// Holds the "Image" children of img_icon1 to img_icon4 in that order; SetData indexes it by
    /// avatar position, so avatar i goes to slot i.
    /// </summary>
    List<Image> iconList;

    public FriendItemUI(GameObject _assets)
        : base(_assets) {
    }

    protected override void InitUI() {
        base.InitUI();

        btn_join = GetComponentByChild<Button>("btn_join");
        btn_look = GetComponentByChild<Button>("btn_look");
        txt_name = GetComponentByChild<Text>("txt_name");
        txt_info = GetComponentByChild<Text>("txt_info");
        txt_outline = GetComponentByChild<Text>("txt_outline");

        // img_icon is used only by HideIcon, which deactivates its parent.
        Transform trans = transfrom.Find("img_icon");
        img_icon = trans.GetComponentByChild<Image>("Image");

        iconList = new List<Image>();
        trans = transfrom.Find("img_icon1");
        iconList.Add(trans.GetComponentByChild<Image>("Image"));

        trans = transfrom.Find("img_icon2");
        iconList.Add(trans.GetComponentByChild<Image>("Image"));

        trans = transfrom.Find("img_icon3");
        iconList.Add(trans.GetComponentByChild<Image>("Image"));

        trans = transfrom.Find("img_icon4");
        iconList.Add(trans.GetComponentByChild<Image>("Image"));
    }

    public override void ShowUI() {
        base.ShowUI();
        HideIcon();
    }

    public void SetData(OwnRoomInfo da) {
        data = da;
        // One avatar per entry of da.icons; with three icons, slots 0 to 2 are loaded and slot 3
        // stays transparent from HideIcon.
        for (int i = 0; i < da.icons.Count; i++) {
            Image img_icon = iconList[i];
            LoadIcon(img_icon, da.icons[i]);
        }
        // Old listeners are cleared first, so a reused entry does not send one join per earlier
        // SetData call.
        btn_join.onClick.RemoveAllListeners();
        // Fewer than four icons means a free seat; a full room keeps the button visible but not
        // clickable.
        if (da.icons.Count < 4) {
            btn_join.interactable = true;
            btn_join.onClick.AddListener(() =>
            {
                LoadUI.ShowLoadingUI("加入房间中", -99);
                HPRoomJoin msg = new HPRoomJoin();
                msg.roomNo = data.roomNo;
                BaseSingle<NetworkManager>.GetInstance().SendMessage(3003, msg, 0);
            });
        }
        else {
            btn_join.interactable = false;
        }

        // Trace: round 8 with HAS7 and HASK gives "8局7 K 开奖". Adding H510K and TENBOMB gives "10炸
        // 510K  8局7 K 开奖", because both are prepended and TENBOMB is prepended last.
        string playType = da.round + "局";

        if ((da.type & BetType.HAS7) == BetType.HAS7)
            playType += "7 ";
        if ((da.type & BetType.HASJ) == BetType.HASJ)
            playType += "J ";
        if ((da.type & BetType.HASK) == BetType.HASK)
            playType += "K ";
        if ((da.type & BetType.HASA) == BetType.HASA)
            playType += "A ";

        // The suffix is added only when a prize letter follows the round count.
        if (playType != da.round + "局")
            playType += "开奖";

        if ((da.type & BetType.H510K) == BetType.H510K)
            playType = "510K  " + playType;

        if ((da.type & BetType.TENBOMB) == BetType.TENBOMB)
            playType = "10炸  " + playType;

        txt_info.text = playType;

        // Only a room in Ready status offers joining; any other status shows the look button
        // instead.
        if(da.status == (int)RoomStatus.Ready) {
            btn_join.gameObject.SetActive(true);
            btn_look.gameObject.SetActive(false);
        } else {
            btn_join.gameObject.SetActive(false);
            btn_look.gameObject.SetActive(true);
        }
        txt_name.text = "房间号" + da.roomNo;
    }

    /// <summary>
    /// A cached sprite is used at once. Otherwise the default image is assigned, but the Image
    /// stays transparent until the download callback sets it white.
    /// </summary>
    void LoadIcon(Image img_icon, string icon) {
        Sprite sp;
        if (AssetsManager.TrytoGetIcon(icon, out sp)) {
            img_icon.sprite = sp;
            img_icon.color = Color.white;
        }
        else {
            img_icon.sprite = GameViewPlayerInfoUI.DefaultImg;
            AssetsLoad assetsLoad = new AssetsLoad(icon, (obj) =>
            {
                img_icon.color = Color.white;
                // The cache is checked again inside the callback, so a sprite stored under the
                // same key after the first check is reused instead of building a second one.
                if (AssetsManager.TrytoGetIcon(icon, out sp)) {
                    img_icon.sprite = sp;
                }
                else if (String.IsNullOrEmpty(obj.ErrorMsg)) {
                    Texture2D t1 = obj.GetTexture2D();

                    // Nearest-pixel resample to 100×100: for a source 640 pixels wide, column i =
                    // 50 reads x = 640 * 0.5 = 320, and rows work the same way with height.
                    Texture2D t = new Texture2D(100, 100);
                    for (int i = 0; i < 100; i++) {
                        for (int j = 0; j < 100; j++) {
                            t.SetPixel(i, j, t1.GetPixel((int)(t1.width * ((float)i / 100)), (int)(t1.height * ((float)j / 100))));
                        }
                    }

                    // Apply uploads the SetPixel changes to the texture before it is wrapped in a
                    // sprite.
                    t.Apply();
                    sp = Sprite.Create(t, new Rect(0, 0, t.width, t.height), Vector2.zero);
                    AssetsManager.PutIcon(icon, sp);
                    img_icon.sprite = sp;
                    Resources.UnloadUnusedAssets();
                }
                // CleanUp runs whether the load succeeded or reported an error.
                obj.CleanUp();
            });
            assetsLoad.StartLoad();
            // Hides the default image while the download is pending.
            img_icon.color = Color.clear;
        }
    }

    /// <summary>
    /// Hides the group holding img_icon and makes every avatar slot transparent; a slot becomes
    /// visible again only through LoadIcon.
    /// </summary>
    void HideIcon() {
        img_icon.transform.parent.gameObject.SetActive(false);
        foreach (var img in iconList) {
            img.color = Color.clear;
        }
    }
}
