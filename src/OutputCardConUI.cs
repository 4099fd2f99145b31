/*
 * Shows one seat's played cards as small pooled views in rows of nine. Cards come in as card data
 * or as JSON objects (or arrays of them) with "value" and "color" fields. The seat number sets the
 * direction each row grows and, for seat 0, recentres the panel. Layout follows cardDic's
 * enumeration order and runs again after each add or remove.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;

/// <summary>
/// 牌形选
/// </summary>
public class OutputCardConUI : BaseUI
{
    /// <summary>
    /// Enumeration order decides each card's grid position.
    /// </summary>
    Dictionary<BetCard, CardUI> cardDic;
    /// <summary>
    /// Seats 1 and 2 lay rows right to left, and seat 0 is centred horizontally; any other value
    /// gets the default left-to-right grid.
    /// </summary>
    int sit;
    public OutputCardConUI(GameObject _assets, int sit) : base(_assets)
    {
        this.sit = sit;
    }

    protected override void InitUI()
    {
        base.InitUI();
        cardDic = new Dictionary<BetCard, CardUI>();
    }
    /// <summary>
    /// 增加牌
    /// </summary>
    /// <param name="cardDatas"></param>
    public void AddCard(List<BetCard> cardDatas)
    {
        foreach (BetCard card in cardDatas)
        {
            AddCard(card);
        }
    }
    /// <summary>
    /// 增加牌
    /// </summary>
    /// <param name="cardData"></param>
    public void AddCard(LitJson.JsonData cardData)
    {
        // An array is read element by element; anything else is read as a single card object.
        // int.Parse throws FormatException on a non-integer field.
        if (cardData.IsArray)
        {
            foreach (LitJson.JsonData jsArray in cardData)
            {
                BetCard card = new BetCard();
                card.value = int.Parse(jsArray["value"].ToString());
                card.color = int.Parse(jsArray["color"].ToString());
                AddCard(card);
            }
        }
        else
        {
            BetCard card = new BetCard();
            card.value = int.Parse(cardData["value"].ToString());
            card.color = int.Parse(cardData["color"].ToString());
            AddCard(card);
        }
    }
    /// <summary>
    /// 增加牌
    /// </summary>
    /// <param name="cardData"></param>
    public void AddCard(BetCard cardData)
    {
        // Callers must not add a card that is already a key: Dictionary.Add throws
        // ArgumentException for an existing key.
        CardUI ui = PoolManager.GetSCrad();
        ui.SetParent(transfrom);
        ui.SetData(cardData);
        ui.transfrom.SetAsLastSibling();
        cardDic.Add(cardData, ui);
        SequenceCardUI();
    }
    /// <summary>
    /// 删除牌
    /// </summary>
    /// <param name="cardData"></param>
    public void RemoveCard(BetCard cardData)
    {
        // Values above 13 match on value alone, and HasCard writes the stored key back so the
        // indexer and Remove work.
        if (HasCard(ref cardData))
        {
            CardUI ui = cardDic[cardData];
            cardDic.Remove(cardData);
            // Copied without the freed slot, so a card added later is laid out at the end.
            cardDic = new Dictionary<BetCard, CardUI>(cardDic);
            PoolManager.RecycedSCard(ui);
            SequenceCardUI();
        }
    }

    void SequenceCardUI()
    {
        int index = 0;
        // Column is index % 9, and row is index / 9 at 28 pixels down. For example, card 10 goes
        // to (25, -28), or to (-25, -28) for seats 1 and 2.
        int cloumnum = 9;//每排张数
        float cardWidth = 25;
        if (sit == 1 || sit == 2)
        {
            cardWidth = -cardWidth;
        }
        index = 0;
        foreach (CardUI card in cardDic.Values)
        {
            card.transfrom.anchoredPosition = new Vector2(index % cloumnum * cardWidth, index / cloumnum * -28);
            if (sit == 1 || sit == 2)
            {
                // Each card of a row is moved to that row's first sibling slot (0, 9, 18 and so
                // on), so within a row later cards come before earlier ones in sibling order.
                card.transfrom.SetSiblingIndex(index / cloumnum * cloumnum);
            }
            index++;
        }
        if (sit == 0)
        {
            // Centres at most nine columns. For example, 5 cards give posX = -62.5, and 10 or more
            // give -112.5.
            float posX;
            if (cardDic.Count > 9)
            {
                posX = -(9 * cardWidth / 2);
            }
            else
            {
                posX = -(cardDic.Count * cardWidth / 2);
            }
            transfrom.anchoredPosition = new Vector2(posX, transfrom.anchoredPosition.y);
        }
    }

    /// <summary>
    /// 清除牌，回收牌
    /// </summary>
    public void CleanCard()
    {
        foreach (CardUI card in cardDic.Values)
        {
            PoolManager.RecycedSCard(card);
        }
        cardDic.Clear();
    }

    /// <summary>
    /// Writes the matching stored key back through card.
    /// </summary>
    bool HasCard(ref BetCard card)
    {
        foreach (BetCard lcard in cardDic.Keys)
        {
            if (lcard.value == card.value)
            {
                if (card.value > 13)//大小王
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
    /// Matches value and colour, and writes the stored key back through card.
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
