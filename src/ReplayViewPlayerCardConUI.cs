/*
 * Holds one seat's hand during a replay as a dictionary from BetCard to a pooled CardUI, laid out
 * in a 500-unit-wide row. Cards arrive as JSON objects or arrays with value and color fields.
 * Adding a card takes a CardUI from PoolManager and removing one returns it, and both redo the
 * layout. SortCard reorders the dictionary by GameManager's sort type, because the layout follows
 * the dictionary's enumeration order.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;
using Game;
/// <summary>
/// 卡牌UI容器
/// </summary>
public class ReplayViewPlayerCardConUI : BaseUI{
    /// <summary>
    /// 牌数列表
    /// </summary>
    private Dictionary<BetCard, CardUI> cardDic;
    private int sit;
    public ReplayViewPlayerCardConUI(GameObject _assets, int sit) : base(_assets)
    {
        this.sit = sit;
    }
    protected override void InitUI()
    {
        base.InitUI();
        cardDic = new Dictionary<BetCard, CardUI>();
    }

    public override void ShowUI()
    {
        base.ShowUI();
    }

    public override void HideUI()
    {
        base.HideUI();
    }

    /// <summary>
    /// 获取持有卡牌的数量
    /// </summary>
    /// <returns></returns>
    public int HasCardCount()
    {
        return cardDic.Count;
    }
    /// <summary>
    /// 添加一组牌
    /// </summary>
    /// <param name="cardData"></param>
    public void AddCard(JsonData cardData)
    {
        // An array adds each of its elements, and a single object adds one card; both read integer
        // value and color fields.
        if (cardData.IsArray)
        {
            foreach (JsonData card in cardData)
            {
                var card2 = new BetCard();
                card2.value = int.Parse(card["value"].ToString());
                card2.color = int.Parse(card["color"].ToString());
                AddCard(card2);
            }
        }
        else
        {
            var card = new BetCard();
            card.value = int.Parse(cardData["value"].ToString());
            card.color = int.Parse(cardData["color"].ToString());
            AddCard(card);
        }

    }

    /// <summary>
    /// 添加一张牌
    /// </summary>
    /// <param name="cardData"></param>
    public void AddCard(BetCard cardData)
    {
        // A card already held as a key is ignored, so adding the same card twice creates no second
        // CardUI.
        if (!cardDic.ContainsKey(cardData))
        {
            CardUI card = PoolManager.GetSCrad();
            card.SetParent(transfrom);
            card.SetData(cardData);
            cardDic.Add(cardData, card);
            SequenceCardUI();
        }
    }

    /// <summary>
    /// 移除一组牌
    /// </summary>
    public void RemoveCard(JsonData cardData)
    {
        if (cardData.IsArray)
        {
            foreach (JsonData item in cardData)
            {
                // GetCard maps the parsed pair to the instance stored as a key, because
                // RemoveCard(BetCard) looks the card up in the dictionary.
                var card = GetCard(int.Parse(item["value"].ToString()), int.Parse(item["color"].ToString()));
                RemoveCard(card);
            }
        }
        else
        {
            var card = GetCard(int.Parse(cardData["value"].ToString()), int.Parse(cardData["color"].ToString()));
            RemoveCard(card);
        }
    }
    /// <summary>
    /// 移除一张牌
    /// </summary>
    public void RemoveCard(BetCard cardData)
    {
        // The card must be held: the indexer throws for a key that is not present, including the
        // null that GetCard returns for an unheld pair.
        CardUI card = cardDic[cardData];
        
        cardDic.Remove(cardData);
        PoolManager.RecycedSCard(card);
        SequenceCardUI();
    }
    /// <summary>
    /// 设置牌序UI
    /// </summary>
    public void SortCard()
    {
        List<Game.BetCard> list = new List<Game.BetCard>(cardDic.Keys);
        // cardSortType decides the rule: TypeFirst uses SortCardList1, and any other value uses
        // SortCardList2.
        if (BaseSingle<GameManager>.GetInstance().cardSortType == (int)CardSortType.TypeFirst)
        {
            list = PokerRuleUtility.SortCardList1(list);
        }
        else
        {
            list = PokerRuleUtility.SortCardList2(list);
        }

        // The sorted keys are added to a new dictionary because SequenceCardUI places cards in the
        // order the dictionary yields them.
        var temp = new Dictionary<BetCard, CardUI>();
        foreach (var item in list)
        {
            temp.Add(item, cardDic[item]);
        }
        cardDic.Clear();
        cardDic = temp;
        SequenceCardUI();
    }
    /// <summary>
    /// 排序卡片
    /// </summary>
    private void SequenceCardUI()
    {
        // Cards are spread over 500 units with a step of 500/count capped at 40, and the row is
        // centred. For example, 5 cards give a step of 40, a margin of (500 - 200)/2 = 150 and x
        // from 150 to 310; 20 cards give a step of 25 and a margin of 0.
        float width = 500;
        float offsetW = width / cardDic.Count;
        if (offsetW > 40) offsetW = 40;
        float offsetX = (width - offsetW * cardDic.Count) * 0.5f;

        int index = 0;

        foreach (var item in cardDic.Values)
        {
            item.transfrom.anchoredPosition = new Vector2(index * offsetW + offsetX, 0);
            index++;
            // Sibling indices run from 1 to count in layout order, so each card draws above the
            // one to its left.
            item.transfrom.SetSiblingIndex(index);
        }
    }

    /// <summary>
    /// 获取持有卡牌数
    /// </summary>
    /// <returns></returns>
    public int GetCardNum()
    {
        return cardDic.Count;
    }


    /// <summary>
    /// 清除当前出牌区的卡牌
    /// </summary>
    public void CleanCard()
    {
        // Every CardUI goes back to the pool; no relayout is needed because the row is now empty.
        foreach (var item in cardDic.Values)
        {
            PoolManager.RecycedSCard(item);
        }
        cardDic.Clear();
    }

    /// <summary>
    /// 查找指定卡片
    /// </summary>
    /// <param name="card"></param>
    /// <returns></returns>
    private bool HasCard(ref BetCard card)
    {
        foreach (var item in this.cardDic.Keys)
        {
            // Cards with a value above 16 match on value alone; others also need the same color.
            // On a match the stored key replaces the argument.
            if (item.value == card.value)
            {
                if (card.value > 16)
                {
                    card = item;
                    return true;
                }
                else
                if (item.color == card.color)
                {
                    card = item;
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 获取指定卡片
    /// </summary>
    /// <param name="value">卡牌数值</param>
    /// <param name="color">卡牌颜色</param>
    /// <returns></returns>
    private BetCard GetCard(int value, int color)
    {
        foreach (var item in this.cardDic.Keys)
        {
            if (item.value == value && item.color == color)
            {
                return item;
            }
        }
        return null;
    }
    /// <summary>
    /// Matches on value and color, swapping the caller's card for the stored key before returning
    /// its CardUI.
    /// </summary>
    private CardUI GetCardUI(ref BetCard card) {
        foreach (var item in this.cardDic.Keys)
        {
            if (item.value == card.value && item.color == card.color)
            {
                card = item;
                return cardDic[item];
            }
        }
        return null;
    }
    private CardUI GetCardUI(BetCard card)
    {
        foreach (var item in this.cardDic.Keys)
        {
            if (item == card)
            {
                return cardDic[item];
            }
        }
        return null;
    }
}
