/*
 * Shows the local player's hand as pooled card views, lays them out in one centred row and raises
 * selected cards by 30 pixels. cardDic maps each card's data to its view, and SequenceCardUI
 * places the views in the dictionary's enumeration order. Every add, remove or sort re-runs that
 * layout, which also drops the selection. A click toggles a card, but tempSelectList stops the
 * same card toggling twice until mouse button 0 is released. The runner watches for that release,
 * and it only runs between ShowUI and HideUI.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;
using Game;

/// <summary>
/// 牌形选
/// </summary>
public class MyselfCardConUI : BaseUI
{
    /// <summary>
    /// Raised cards in the order they were selected; GetSelectCardList returns their data in this
    /// order.
    /// </summary>
    List<CardUI> selectList;
    GameRunner runner;
    public MyselfCardConUI(GameObject _assets) : base(_assets)
    {
    }
    /// <summary>
    /// Its enumeration order is the left-to-right layout order, so SortCard replaces it with a
    /// dictionary filled in sorted order.
    /// </summary>
    Dictionary<BetCard, CardUI> cardDic;
    /// <summary>
    /// Cards toggled since the last release of mouse button 0; OnCardClickHandle skips any card
    /// listed here.
    /// </summary>
    List<CardUI> tempSelectList;
    protected override void InitUI()
    {
        base.InitUI();
        cardDic = new Dictionary<BetCard, CardUI>();
        selectList = new List<CardUI>();
        tempSelectList = new List<CardUI>();
        runner = new GameRunner(RunnerHandle, 0f, 0f);
    }

    public override void ShowUI()
    {
        base.ShowUI();
        runner.Start();
    }

    public override void HideUI()
    {
        base.HideUI();
        runner.Stop();
    }
    /// <summary>
    /// Called by the runner while it runs; releasing the left button lets every card be toggled
    /// again.
    /// </summary>
    void RunnerHandle(float t)
    {
        if (Input.GetMouseButtonUp(0))
        {
            tempSelectList.Clear();
        }
    }
    /// <summary>
    /// 设置选中的牌
    /// </summary>
    /// <param name="list"></param>
    public void SetSelectCard(List<BetCard> list)
    {
        // Each card goes through the single-card overload, so cards already selected are skipped
        // and each newly selected card plays the sound.
        foreach (BetCard card in list)
        {
            SetSelectCard(card);
        }
    }

    /// <summary>
    /// 选中出牌
    /// </summary>
    /// <param name="card"></param>
    public void SetSelectCard(BetCard card)
    {
        // Matches the stored key itself, else a card of the same value and colour: after a play the
        // hand and GameManager may each have dropped a different one of two identical cards.
        CardUI ui = GetCardUI(card) ?? GetCardUI(ref card);
        if (ui != null)
        {

            // Selecting an already raised card does nothing here, unlike a click, which would
            // lower it.
            if (selectList.IndexOf(ui) == -1)
            {
                selectList.Add(ui);
                ui.transfrom.anchoredPosition = new Vector2(ui.transfrom.anchoredPosition.x, 30);//选中就上移30像素
                MusicManager.PlayAudio("选牌");
            }
        }
    }

    /// <summary>
    /// 取消选择所有牌
    /// </summary>
    public void DeSelectAllCard()
    {
        foreach (var item in selectList)
        {
            item.transfrom.anchoredPosition = new Vector2(item.transfrom.anchoredPosition.x, 0);
        }
        selectList.Clear();
    }

    /// <summary>
    /// 获取选择的牌列表
    /// </summary>
    /// <returns></returns>
    public List<BetCard> GetSelectCardList()
    {
        // The order follows selectList (selection order), not the layout.
        List<BetCard> list = new List<BetCard>();
        foreach (CardUI card in selectList)
        {
            list.Add(card.cardData);
        }
        return list;
    }

    /// <summary>
    /// 获取当前手中牌数量
    /// </summary>
    /// <returns></returns>
    public int HasCardCount()
    {
        return cardDic.Count;
    }

    public void AddCard(List<BetCard> cardDataList)
    {
        foreach (BetCard card in cardDataList)
        {
            AddCard(card);
        }
    }
    /// <summary>
    /// 增加牌
    /// </summary>
    /// <param name="cardData"></param>
    public void AddCard(BetCard cardData)
    {
        // A card that is already a key is ignored; otherwise a pooled view is parented here, given
        // the data and subscribed to clicks.
        if (!cardDic.ContainsKey(cardData))
        {
            CardUI ui = PoolManager.GetLCrad();
            ui.SetParent(transfrom);
            ui.SetData(cardData);
            ui.onSelect.AddListener(OnCardClickHandle);
            cardDic.Add(cardData, ui);
            // Layout runs once per added card, so adding a list re-lays the hand once for each
            // card.
            SequenceCardUI();
        }
    }

    /// <summary>
    /// Toggles one card between raised (y 30) and lowered (y 0), looking it up by exact key only.
    /// </summary>
    void OnCardClickHandle(EventData eda)
    {
        BetCard card = eda.GetParameter<BetCard>("card");
        CardUI ui = GetCardUI(card);
        if (ui != null)
        {
            if (!tempSelectList.Contains(ui))
            {
                if (selectList.IndexOf(ui) != -1)
                {
                    selectList.Remove(ui);
                    ui.transfrom.anchoredPosition = new Vector2(ui.transfrom.anchoredPosition.x, 0);
                    MusicManager.PlayAudio("选牌");
                }
                else
                {
                    selectList.Add(ui);
                    ui.transfrom.anchoredPosition = new Vector2(ui.transfrom.anchoredPosition.x, 30);//选中就上移30像素
                    MusicManager.PlayAudio("选牌");
                }
                // Recorded so further select events for this card are ignored until the button is
                // released.
                tempSelectList.Add(ui);
            }
        }
    }
    /// <summary>
    /// 删除牌
    /// </summary>
    public void RemoveCard(List<BetCard> cardDataList)
    {
        foreach (BetCard card in cardDataList)
        {
            RemoveCard(card);
        }
    }
    /// <summary>
    /// 删除牌
    /// </summary>
    /// <param name="cardData"></param>
    public void RemoveCard(BetCard cardData)
    {
        // HasCard swaps cardData for the stored key so the indexer and Remove find it. For
        // example, removing a card with value 17 matches a stored 17 of any colour.
        if (HasCard(ref cardData))
        {
            CardUI ui = cardDic[cardData];
            cardDic.Remove(cardData);
            // Unsubscribed before recycling, so a pooled view reused elsewhere no longer calls
            // this handler.
            ui.onSelect.RemoveListener(OnCardClickHandle);
            PoolManager.RecycedLCard(ui);
            SequenceCardUI();
        }
    }
    /// <summary>
    /// 排序牌
    /// </summary>
    public void SortCard()
    {
        // cardSortType picks SortCardList1 for TypeFirst and SortCardList2 otherwise.
        List<BetCard> list = new List<BetCard>(cardDic.Keys);

        if (GameManager.GetInstance().cardSortType == (int)CardSortType.TypeFirst)
        {
            list = PokerRuleUtility.SortCardList1(list);
        }
        else
        {
            list = PokerRuleUtility.SortCardList2(list);
        }
        Dictionary<BetCard, CardUI> newDic = new Dictionary<BetCard, CardUI>();
        foreach (BetCard card in list)
        {
            // The sorted list must hold the existing keys, or this lookup throws
            // KeyNotFoundException.
            newDic.Add(card, cardDic[card]);
        }
        cardDic.Clear();
        cardDic = newDic;
        SequenceCardUI();
    }

    void SequenceCardUI()
    {
        selectList.Clear();
        // Each card gets 1016 divided by the count, capped at 40, and the row is centred. For 20
        // cards: 50.8 is capped to 40, and posX = (1016 - 800) / 2 = 108. For 30 cards: about 33.9
        // each, and posX = 0. With no cards, 1016 / 0 is infinity, which is capped to 40, and the
        // loop does nothing.
        float totalWidth = 1016;//牌最大宽度
        float cardWidth = totalWidth / cardDic.Count;
        if (cardWidth > 40)//牌宽度最大40
        {
            cardWidth = 40;
        }
        float posX = (totalWidth - cardWidth * cardDic.Count) / 2;//左边空出多少距离
        int index = 0;
        foreach (CardUI card in cardDic.Values)
        {
            card.transfrom.anchoredPosition = new Vector2(index * cardWidth + posX, 0);
            index++;
            // The index is set after the increment, so the first card gets sibling 1 and each
            // later card is drawn over the one to its left.
            card.transfrom.SetSiblingIndex(index);
        }
    }

    public int GetCardNum()
    {
        return cardDic.Count;
    }

    /// <summary>
    /// 清除牌，回收牌
    /// </summary>
    public void CleanCard()
    {
        // tempSelectList is left as it is; the runner clears it on the next release.
        foreach (CardUI card in cardDic.Values)
        {
            card.onSelect.RemoveListener(OnCardClickHandle);
            PoolManager.RecycedLCard(card);
        }
        cardDic.Clear();
        selectList.Clear();
    }

    /// <summary>
    /// Jokers (value above 16) match on value alone; other cards need value and colour. The
    /// matching stored key is written back through card.
    /// </summary>
    bool HasCard(ref BetCard card)
    {
        foreach (BetCard lcard in cardDic.Keys)
        {
            if (lcard.value == card.value)
            {
                if (card.value > 16)//大小王
                {
                    card = lcard;
                    return true;
                }
                else//其它牌
                {
                    if (lcard.color == card.color)
                    {
                        card = lcard;
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Matches value and colour for every card, jokers included, and writes the stored key back
    /// through card.
    /// </summary>
    CardUI GetCardUI(ref BetCard card)
    {
        foreach (BetCard lcard in cardDic.Keys)
        {
            if (lcard.value == card.value)
            {
                if (lcard.color == card.color)
                {
                    card = lcard;
                    return cardDic[lcard];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Exact match with ==, used first when selecting and alone when handling a click.
    /// </summary>
    CardUI GetCardUI(BetCard card)
    {
        foreach (BetCard lcard in cardDic.Keys)
        {
            if (lcard == card)
            {
                return cardDic[lcard];
            }
        }
        return null;
    }
}
