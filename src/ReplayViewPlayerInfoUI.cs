/*
 * Drives one seat's player panel in a replay: name, score, head icon and rank badges, plus
 * markers, card counters and a bomb effect that start hidden. SetData fills the panel from a JSON
 * object with id, name, score and icon, and loads the icon only when its key changes.
 * HeadIconCallback resamples a downloaded icon to 100×100 and caches it in AssetsManager. ShowUI
 * attaches listeners and clears the view, and CleanView also forgets the icon key, so the next
 * SetData after a show resolves the icon again.
 */
using UnityEngine;
using LitJson;
using Game;
using UnityEngine.UI;


public class ReplayViewPlayerInfoUI : BaseUI {
    private Image img_icon;
    private Text txt_name;
    private Text txt_score;
    private Text txt_num;
    private Image img_team;
    private Image img_bombEff;
    /// <summary>
    /// 报一张
    /// </summary>
    public GameObject c31;
    /// <summary>
    /// 报二张
    /// </summary>
    public GameObject c32;
    /// <summary>
    /// 胜负图标UI
    /// </summary>
    private GameObject img_no1;
    private GameObject img_no2;

    private AssetsLoad imgLoad;
    private GameRunner chatRunner;
    private UGUIAminatiom anim_bomb;

    /// <summary>
    /// 记牌器
    /// </summary>
    private CardUI jc1;
    private CardUI jc2;

    private GameObject addScore;
    //页面下标 : 0,1,2,3
    public int pos;

    public int playerId;

	public string name;

    #region Api
    public ReplayViewPlayerInfoUI(GameObject _assets,int _pos):base(_assets) {
        this.pos = _pos;
    }
    protected override void InitUI()
    {
        base.InitUI();
        // The icon image is a child named Image under img_icon, not img_icon itself.
        var icon= transfrom.Find("img_icon");
        img_icon = UIUtility.GetComponentByChild<Image>(icon, "Image");
        txt_name = GetComponentByChild<Text>("txt_name");
        txt_score = GetComponentByChild<Text>("txt_score");
        txt_num= GetComponentByChild<Text>("txt_num");
        img_team = GetComponentByChild<Image>("img_team");
        img_bombEff = GetComponentByChild<Image>("img_bombEff");

        this.c31 = transfrom.Find("c31").gameObject;
        this.c32 = transfrom.Find("c32").gameObject;
        this.img_no1 = GetComponentByChild<Image>("img_no1").gameObject;
        this.img_no2 = GetComponentByChild<Image>("img_no2").gameObject;
        this.jc1 = new CardUI(transfrom.Find("jc1").gameObject, CardSize.s);
        this.jc2 = new CardUI(transfrom.Find("jc2").gameObject, CardSize.s);
        addScore = transfrom.Find("addScore").gameObject;
        addScore.SetActive(false);
        //玩家信息按钮
        var btn= GetComponentByChild<Button>("btn_info");
        btn.onClick.AddListener(() =>
        {
        });
        anim_bomb = new UGUIAminatiom(img_bombEff);
        img_bombEff.gameObject.SetActive(false);
        // When the bomb animation completes, its image is hidden and the animation is stopped,
        // ready for the next play.
        anim_bomb.OnComplete.AddListener((eda) =>
        {
            img_bombEff.gameObject.SetActive(false);
            anim_bomb.Stop();
        });
        c31.gameObject.SetActive(false);
        c32.gameObject.SetActive(false);
        jc1.gameObject.SetActive(false);
        jc2.gameObject.SetActive(false);
        AddListener();
    }

    public override void ShowUI()
    {
        base.ShowUI();
        AddListener();
        CleanView();


    }

    public override void HideUI()
    {
        base.HideUI();
        RemoveListener();
    }
    #endregion


    public void SetData(JsonData data)
    {
        // id must parse as an integer; otherwise int.Parse throws before anything is shown.
        playerId = int.Parse(data["id"].ToString());
        name = data["name"].ToString();
        txt_name.text = name;
        txt_score.text = data["score"].ToString();

        // The icon is only resolved again when its key differs from the last one, so repeated
        // SetData calls with the same icon start no new load.
        if (iconStr != data["icon"].ToString())
        {
            iconStr = data["icon"].ToString();
            Sprite temp;
            if (AssetsManager.TrytoGetIcon(iconStr, out temp))
            {
                img_icon.sprite = temp;
                img_icon.color = Color.white;
            }
            else
            {
                // On a cache miss, the default sprite, the load and the transparent colour are all
                // applied inside a runner added through GameRunner.AddMainThreadRunner rather than
                // inline, and the load reads iconStr at the time the runner executes.
                GameRunner.AddMainThreadRunner(() =>
                {
                    img_icon.sprite = GameViewPlayerInfoUI.DefaultImg;
                    imgLoad = new AssetsLoad(iconStr, HeadIconCallback);
                    imgLoad.StartLoad();
                    img_icon.color = Color.clear;
                });
            }
        }
    }


    string iconStr=string.Empty;
    private void HeadIconCallback(AssetsLoad obj)
    {
        // A load for an icon this seat no longer shows is dropped, so its image is neither shown nor
        // cached under the newer key.
        if (obj.url != iconStr)
        {
            obj.CleanUp();
            return;
        }
        // Unlike a superseded load, a current one makes the image opaque whether or not its
        // download succeeded.
        img_icon.color = Color.white;
        Sprite temp;
        if (AssetsManager.TrytoGetIcon(iconStr, out temp)){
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
                    // Nearest-pixel resampling: target (i, j) reads source (width·i/100,
                    // height·j/100) rounded down, so on a 400×300 source, (25, 80) reads (100,
                    // 240).
                    n.SetPixel(i, j, tex.GetPixel((int)(tex.width * (i / 100f)), (int)(tex.height * (j / 100f))));
                }
            }
            n.Apply();
            temp = Sprite.Create(n, new Rect(0, 0, n.width, n.height), Vector2.zero);
            // Caching under iconStr lets later panels with the same icon skip the download.
            AssetsManager.PutIcon(iconStr, temp);
            img_icon.sprite = temp;
            Resources.UnloadUnusedAssets();
        }
        obj.CleanUp();
    }


    /// <summary>
    /// 设置获胜图标
    /// </summary>
    /// <param name="i">1,上游 2,下游</param>
    public void SetGameWinNo(int i)
    {
        
        this.img_no1.SetActive(false);
        this.img_no2.SetActive(false);
        // A value of 1 shows img_no1 and 2 shows img_no2; any other value leaves both badges
        // hidden.
        if (i == 1)
        {
            this.img_no1.SetActive(true);
        }else if(i == 2)
        {
            this.img_no2.SetActive(true);
        }
    }

    /// <summary>
    /// 清除界面
    /// </summary>
    public void CleanView()
    {
        txt_name.text = txt_score.text = string.Empty;
        img_no1.SetActive(false);
        img_no2.SetActive(false);
        // txt_num and img_team are checked for null, so layouts without them can still be cleaned.
        if (txt_num != null)
        {
            txt_num.text = string.Empty;
        }
        if(img_team!=null)this.img_team.color = Color.clear;
        this.jc1.gameObject.SetActive(false);
        this.jc2.gameObject.SetActive(false);
        // Clearing iconStr forces the next SetData to resolve the icon even if its key is
        // unchanged.
        iconStr = string.Empty;
    }

    
}
