/*
 * Reveals up to four players' hands in the slots com1 to com4 when a RENDER_TAN_PAI event arrives
 * while the panel is shown. Each hand is sorted, then dealt card by card from a coroutine that
 * lays out its slot again after every card. After the first slot finishes, a burst of effect
 * images plays, and TAN_PAI_OVER is sent ten seconds later. Cards are taken from PoolManager and
 * returned to it when the panel is next shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Game;
public class ShowCardUI : BaseUI
{
	public const string UIName = "ShowCardUI";
    Text txt_name1;
    Transform com1;
    Text txt_name2;
    Transform com2;
    Text txt_name3;
    Transform com3;
    Text txt_name4;
    Transform com4;
    Image img_eff;

    UGUIAminatiom anim_bomb;

    List<CardUI> cardList;
    List<CardUI> cardList2;
    List<CardUI> cardList3;
    List<CardUI> cardList4;
    public ShowCardUI(GameObject _assets)  : base(_assets)
	{
		
	}
	
	protected override void InitUI()
	{
		base.InitUI();


        this.txt_name1 = base.GetComponentByChild<Text>("txt_name1");

        this.com1 = transfrom.Find("com1");
        this.txt_name2 = base.GetComponentByChild<Text>("txt_name2");

        this.com2 = transfrom.Find("com2");
        this.txt_name3 = base.GetComponentByChild<Text>("txt_name3");

        this.com3 = transfrom.Find("com3");
        this.txt_name4 = base.GetComponentByChild<Text>("txt_name4");

        this.com4 = transfrom.Find("com4");

        this.img_eff = base.GetComponentByChild<Image>("img_eff");
        this.img_eff.gameObject.SetActive(false);

        cardList = new List<CardUI>();
        cardList2 = new List<CardUI>();
        cardList3 = new List<CardUI>();
        cardList4 = new List<CardUI>();
    }
    public override void ShowUI()
    {
        base.ShowUI();
        CleanCard();
        // Old cards are recycled and the names cleared before listening starts, so each new reveal
        // begins from empty slots.
        txt_name4.text = txt_name3.text = txt_name2.text = txt_name1.text = string.Empty;
        AddListener();
    }
    public override void HideUI()
    {
        base.HideUI();
        RemoveListener();
    }
    protected override void AddListener()
    {
        eventMgr.AddListener("RENDER_TAN_PAI",OnRenderPaiHandle);
    }
    protected override void RemoveListener()
    {
        eventMgr.RemoveListener("RENDER_TAN_PAI", OnRenderPaiHandle);
    }
    /// <summary>
    /// Set from each event before ShowCard runs, then read per player to pick the base-score
    /// suffix.
    /// </summary>
    private int type = 0;
    void OnRenderPaiHandle(EventData e)
    {
        List<PlayerBetCard> list = e.GetParameter<List<PlayerBetCard>>("list");
        type = e.GetParameter<int>("type");

        ShowCard(list);
    }
    void ShowCard(List<PlayerBetCard> list)
    {

        // Expects at least one entry. Entries map by index to the four slots, and any after the
        // fourth are ignored.
        int count = list.Count;
        ShowCard(list[0], txt_name1, com1, cardList);
        if (count > 1)
        {
            ShowCard(list[1], txt_name2, com2, cardList2);
        }
        if (count > 2)
        {
            ShowCard(list[2], txt_name3, com3,cardList3);
        }
        if (count > 3)
        {
            ShowCard(list[3], txt_name4, com4, cardList4);
        }

    }

    void ShowCard(PlayerBetCard info, Text txt, Transform tran,List<CardUI> list)
    {
        Room.RoomPlayerInfo roomInfo = BaseSingle<GameManager>.GetInstance().GetRoomPlayerInfo(info.uid);
        if (roomInfo != null)
        {
            // The name is set only when the player is found in the room, but the cards are dealt
            // either way. The suffix is 1 for Roundtimeover, 0.5 for OverAllEvent, and absent for
            // other types.
            txt.text = roomInfo.name + "      ";

            if(type==(int)GameOverType.Roundtimeover)
            {
                txt.text += "底分:" + 1;
            }
            else if(type==(int)GameOverType.OverAllEvent)
            {
                txt.text += "底分:" + 0.5f;
            }

            txt.rectTransform.sizeDelta = new Vector2(txt.preferredWidth, txt.preferredHeight);
        }

        // Sorted in place with CompareCard and then reversed, so cards are dealt in the opposite
        // of the comparer's ascending order.
        info.cards.Sort(PokerRuleUtility.CompareCard);
        info.cards.Reverse();
        
        // The four slots each get their own coroutine on GameRunner.CurrMainRunner, so they deal
        // in parallel, one card per 0.1 s.
        GameRunner.CurrMainRunner.StartCoroutine(AddMyselfCard(info.cards, tran,list));
    }

    System.Collections.IEnumerator AddMyselfCard(List<BetCard> list, Transform tran,List<CardUI> uilist)
    {
        for (int i = 0; i < list.Count; i++)
        {
            CardUI cui = PoolManager.GetLCrad();
            cui.SetParent(tran);
            cui.SetData(list[i]);
            uilist.Add(cui);

            SequenceCardUI(tran, uilist);

            MusicManager.PlayAudio("发牌");
            yield return new WaitForSeconds(0.1f);
        }

        // Only the com1 coroutine plays the burst and sends TAN_PAI_OVER, so the end event follows
        // the first slot's hand, whether or not the other slots have finished.
        if (tran == com1)
        {

            // Integer Random.Range excludes its maximum, so 7, 8 or 9 effects spawn, 0.5 s apart.
            int ran = UnityEngine.Random.Range(7, 10);
            while (ran > 0)
            {
                ran--;
                // Each effect is a clone of the hidden img_eff template under the same parent,
                // placed at a random point within the screen size. Its OnComplete handler destroys
                // the clone and cleans up the animation.
                Image img = UnityEngine.Object.Instantiate(img_eff.gameObject).gameObject.GetComponent<Image>();
                img.rectTransform.SetParent(img_eff.rectTransform.parent);
                img.rectTransform.anchoredPosition = new Vector2(UnityEngine.Random.Range(0, Screen.width), UnityEngine.Random.Range(0, Screen.height));

                BaseSingle<MusicController>.GetInstance().Play(BaseSingle<MusicController>.GetInstance().LoadAudioClip("Audio/5炸"), Vector3.zero, false);

                UGUIAminatiom anim_bomb = new UGUIAminatiom(img);
                anim_bomb.OnComplete.AddListener((EventData eda) =>
                {
                    UGUIAminatiom ani = eda.GetParameter<UGUIAminatiom>("obj");
                    UnityEngine.Object.Destroy(ani.image.gameObject);
                    ani.CleanUp();
                });
                img.gameObject.SetActive(true);
                anim_bomb.SetAnimAtionData(AssetsManager.animDic["bomb5"]);
                anim_bomb.Play(10,false,false);
                yield return new WaitForSeconds(0.5f);
            }
            yield return new WaitForSeconds(10);
            eventMgr.Send("TAN_PAI_OVER");
        }
    }

    void SequenceCardUI(Transform tran, List<CardUI> list)
    {
        Vector2 sze = (tran as RectTransform).sizeDelta;
        float bor = sze.x;
        // Cards take 120 units each. If the row fits, it is centered: width 800 with 5 cards gives
        // offset 100 and x = 100, 220 … 580. Otherwise cards overlap with a step of (width − 80) /
        // count, so width 600 with 6 cards gives a step of about 86.7.
        float len = 120 * list.Count;
        float offset = 0;
        int i = 0;
        if (len <= bor)
        {
            offset = (bor - len) * 0.5f;
            i = 0;
            foreach (CardUI dd in list)
            {
                dd.transfrom.anchoredPosition = new Vector2(i * 120 + offset, 0);
                i++;
                // Sibling index follows list order, so each later card draws above the earlier
                // ones.
                dd.transfrom.SetSiblingIndex(i);

            }
        }
        else
        {
            offset = (bor - 80) / list.Count;
            i = 0;
            foreach (CardUI dd in list)
            {
                dd.transfrom.anchoredPosition = new Vector2(i * offset, 0);
                i++;
                dd.transfrom.SetSiblingIndex(i);

            }
        }
    }

    void CleanCard()
    {
        foreach (CardUI ui in cardList)
        {
            PoolManager.RecycedLCard(ui);
        }
        cardList.Clear();

        foreach (CardUI ui in cardList2)
        {
            PoolManager.RecycedLCard(ui);
        }
        cardList2.Clear();

        foreach (CardUI ui in cardList3)
        {
            PoolManager.RecycedLCard(ui);
        }
        cardList3.Clear();


        foreach (CardUI ui in cardList4)
        {
            PoolManager.RecycedLCard(ui);
        }
        cardList4.Clear();
    }
}
