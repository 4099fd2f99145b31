/*
 * Builds hint lists of playable card groups from a hand of BetCard objects, and compares played
 * groups. GetCardTips dispatches on PokerCombo to one finder. Most finders sort the caller's list
 * in place with PokerRuleUtility.CompareCard, bucket cards by value in a Dictionary and pick
 * groups from those buckets, so the passed list comes back reordered. Combos with attachments
 * start from triples or runs of triples, then top them up with lone cards and after that with any
 * other unused hand cards. CompareCardList ranks two groups by bomb status, bomb size and the
 * value GetMaxValue picks.
 */
using System.Collections.Generic;
using Game;

public class PokerTipsUtility
{
    /// <summary>
    /// quenceCount only matters for Quence, QuencePair and Aircraft, and isAllCasd only for
    /// ThreeBandTwo and Aircraft. Any combo value without a case here leaves resultList null rather
    /// than empty.
    /// </summary>
    public static List<List<BetCard>> GetCardTips(PokerCombo type, List<BetCard> hasCardList,int quenceCount=0,bool isAllCasd = false)
    {
        List<List<BetCard>> resultList = null;
        switch (type)
        {
            case PokerCombo.Singal:
                    resultList = GetSingalCardTips(hasCardList);
                break;
            case PokerCombo.Pair:
                    resultList = GetPairCardTips(hasCardList);
                break;
            case PokerCombo.ThreeBandOne:
                    resultList = GetThreeBandOneCardTips(hasCardList);
                break;
            case PokerCombo.ThreeBandTwo:
                    resultList = GetThreeBandTowCardTips(hasCardList, isAllCasd);
                break;
            case PokerCombo.Quence:
                    resultList = GetQuenceCardTips(hasCardList, quenceCount);
                break;
            case PokerCombo.QuencePair:
                    resultList = GetQuencePairCardTips(hasCardList, quenceCount);
                break;
            case PokerCombo.Aircraft:
                    resultList = GetAircraftCardTips(hasCardList, quenceCount, isAllCasd);
                    break;
            case PokerCombo.Bomb:
                    resultList = FindAllBomb(hasCardList);
                    break;
        }
        return resultList;
    }

    public static List<List<BetCard>> GetSingalCardTips(List<BetCard> hasCardList)
    {
        // Every card becomes its own one-card tip, in sorted order, with duplicates of a value
        // included.
        hasCardList.Sort(PokerRuleUtility.CompareCard);
        List<List<BetCard>> resultList = new List<List<BetCard>>();
        foreach (BetCard item in hasCardList)
        {
            resultList.Add(new List<BetCard> { item });
        }
        return resultList;
    }

    public static List<List<BetCard>> GetPairCardTips(List<BetCard> hasCardList)
    {
        // Cards are grouped by value while walking the sorted hand, so each bucket holds its cards
        // in the order CompareCard gave them.
        hasCardList.Sort(PokerRuleUtility.CompareCard);
        List<List<BetCard>> resultList = new List<List<BetCard>>();
        Dictionary<int, List<BetCard>> dic = new Dictionary<int, List<BetCard>>();
        List<BetCard> cardList;
        foreach (BetCard item in hasCardList)
        {
            if (!dic.TryGetValue(item.value, out cardList))
            {
                cardList = new List<BetCard>();
                dic.Add(item.value, cardList);
            }
            cardList.Add(item);
        }
        foreach (List<BetCard> list in dic.Values)
        {
            if (list.Count >= 2)
            {
                // Trimming from the front keeps the last two cards of the value in sorted order.
                // For example, three 7s give one tip with the second and third 7. The bucket list
                // itself is added, not a copy.
                while (list.Count>2)
                {
                    list.RemoveAt(0);
                }
                resultList.Add(list);
            }
        }
        return resultList;
    }

    /// <summary>
    /// Uses the same bucketing as the pair finder, but only values below 16 count. Each value with
    /// at least three cards gives one tip holding its last three cards.
    /// </summary>
    public static List<List<BetCard>> GetThreeCardTips(List<BetCard> hasCardList)
    {
        hasCardList.Sort(PokerRuleUtility.CompareCard);
        List<List<BetCard>> resultList = new List<List<BetCard>>();
        Dictionary<int, List<BetCard>> dic = new Dictionary<int, List<BetCard>>();
        List<BetCard> cardList;
        foreach (BetCard item in hasCardList)
        {
            if (item.value < 16)
            {
                if (!dic.TryGetValue(item.value, out cardList))
                {
                    cardList = new List<BetCard>();
                    dic.Add(item.value, cardList);
                }
                cardList.Add(item);
            }
        }
        foreach (List<BetCard> list in dic.Values)
        {
            if (list.Count >= 3)
            {
                while (list.Count > 3)
                {
                    list.RemoveAt(0);
                }
                resultList.Add(list);
            }
        }
        return resultList;
    }

    /// <summary>
    /// 获取顺子提示
    /// </summary>
    /// <param name="count">几个数字的顺子</param>
    public static List<List<BetCard>> GetQuenceCardTips(List<BetCard> hasCardList, int count)
    {
        // The caller's list is sorted in place, and values of 15 and above are left out of runs.
        hasCardList.Sort(PokerRuleUtility.CompareCard);
        List<List<BetCard>> resultList = new List<List<BetCard>>();
        Dictionary<int, List<BetCard>> dic = new Dictionary<int, List<BetCard>>();
        List<BetCard> cardList;
        foreach (BetCard item in hasCardList)
        {
            if (item.value < 15)
            {
                if (!dic.TryGetValue(item.value, out cardList))
                {
                    cardList = new List<BetCard>();
                    dic.Add(item.value, cardList);
                }
                cardList.Add(item);
            }
        }
        // Runs are found by stepping through keyList and requiring each next key to be exactly one
        // more than the last. A run is therefore only seen when consecutive values sit next to
        // each other in keyList.
        List<int> keyList = new List<int>(dic.Keys);
        if (keyList.Count >= count)
        {
            for (int i = 0; i < keyList.Count; i++)
            {
                // Stops once fewer than count keys remain from i on. With keys 3,4,5,6 and count
                // 3, i=0 gives 3-4-5, i=1 gives 4-5-6, and i=2 breaks, so overlapping runs are all
                // returned.
                if ((keyList.Count - i) < count)
                {
                    break;
                }
                int srartCard = keyList[i];
                cardList = new List<BetCard>();
                // Only the first card of each value is used. The run ends at the first gap, and a
                // tip is kept only when it reaches exactly count cards.
                cardList.Add(dic[srartCard][0]);
                for (int k = i+1; k < keyList.Count; k++)
                {
                    if (keyList[k] == srartCard+1)
                    {
                        srartCard++;
                        cardList.Add(dic[srartCard][0]);
                        if (cardList.Count==count)
                        {
                            resultList.Add(cardList);
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
        return resultList;
    }

    /// <summary>
    /// 获取连对提示
    /// </summary>
    /// <param name="count">几个数字的连对</param>
    public static List<List<BetCard>> GetQuencePairCardTips(List<BetCard> hasCardList, int count)
    {
        hasCardList.Sort(PokerRuleUtility.CompareCard);
        List<List<BetCard>> resultList = new List<List<BetCard>>();
        Dictionary<int, List<BetCard>> dic = new Dictionary<int, List<BetCard>>();
        List<BetCard> cardList;
        foreach (BetCard item in hasCardList)
        {
            if (item.value < 15)
            {
                if (!dic.TryGetValue(item.value, out cardList))
                {
                    cardList = new List<BetCard>();
                    dic.Add(item.value, cardList);
                }
                cardList.Add(item);
            }
        }
        List<int> keyList = new List<int>(dic.Keys);
        if (keyList.Count >= count)
        {
            for (int i = 0; i < keyList.Count; i++)
            {
                if ((keyList.Count - i) < count)
                {
                    break;
                }
                int srartCard = keyList[i];
                // A start value with fewer than two cards is skipped, and any later value in the
                // run with fewer than two cards ends the run without a tip. Each value adds its
                // first two cards, so count 3 needs six cards such as 5,5,6,6,7,7.
                if (dic[srartCard].Count>=2)
                {
                    cardList = new List<BetCard>();
                    for (int m = 0; m < 2; m++)
                    {
                        cardList.Add(dic[srartCard][m]);
                    }
                    for (int k = i + 1; k < keyList.Count; k++)
                    {
                        if (keyList[k] == srartCard + 1)
                        {
                            srartCard++;
                            if (dic[srartCard].Count >= 2)
                            {
                                for (int m = 0; m < 2; m++)
                                {
                                    cardList.Add(dic[srartCard][m]);
                                }
                                if (cardList.Count == count * 2)
                                {
                                    resultList.Add(cardList);
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
        }
        return resultList;
    }

	public static List<List<BetCard>> GetThreeBandOneCardTips(List<BetCard> hasCardList)
    {
        hasCardList.Sort(PokerRuleUtility.CompareCard);
        List<List<BetCard>> resultList = new List<List<BetCard>>();
        List<BetCard> singalList = new List<BetCard>();
        Dictionary<int, List<BetCard>> dic = new Dictionary<int, List<BetCard>>();
        List<BetCard> cardList;
        foreach (BetCard item in hasCardList)
        {
            // Values above 15 are kept out of both triples and lone cards, though the fallback
            // below can still attach one because it scans the whole hand.
            if (item.value <= 15)
            {
                if (!dic.TryGetValue(item.value, out cardList))
                {
                    cardList = new List<BetCard>();
                    dic.Add(item.value, cardList);
                }
                cardList.Add(item);
            }
        }

        foreach (List<BetCard> list in dic.Values)
        {
            // A value held exactly once becomes a candidate kicker; values held twice are neither
            // kicker nor triple.
            if (list.Count == 1)
            {
                singalList.Add(list[0]);
            }
            if (list.Count >= 3)
            {
                while (list.Count > 3)
                {
                    list.RemoveAt(0);
                }
                resultList.Add(list);
            }
        }
        // Walks backward so RemoveAt(i) does not shift tips not yet visited. When lone cards
        // exist, every triple gets the same first lone card.
        for (int i = resultList.Count-1; i >= 0; i--)
        {
            if (singalList.Count>0)
            {
                resultList[i].Add(singalList[0]);
            }
            else
            {
                // With no lone card, the first card in sorted hand order that is not already in
                // this triple is attached. If none is found, the tip stays at three cards and is
                // dropped.
                foreach (BetCard card in hasCardList)
                {
                    if (resultList[i].IndexOf(card)==-1)
                    {
                        resultList[i].Add(card);
                        break;
                    }
                }
                if (resultList[i].Count != 4)
                {
                    resultList.RemoveAt(i);
                }
            }
        }
        return resultList;
    }

    public static List<List<BetCard>> GetThreeBandTowCardTips(List<BetCard> hasCardList, bool isAllCard = false)
    {
        hasCardList.Sort(PokerRuleUtility.CompareCard);
        List<List<BetCard>> resultList = new List<List<BetCard>>();
        List<BetCard> singalList = new List<BetCard>();
        Dictionary<int, List<BetCard>> dic = new Dictionary<int, List<BetCard>>();
        List<BetCard> cardList;
        foreach (BetCard item in hasCardList)
        {
            if (item.value <= 15)
            {
                if (!dic.TryGetValue(item.value, out cardList))
                {
                    cardList = new List<BetCard>();
                    dic.Add(item.value, cardList);
                }
                cardList.Add(item);
            }
        }

        foreach (List<BetCard> list in dic.Values)
        {
            if (list.Count == 1)
            {
                singalList.Add(list[0]);
            }
            if (list.Count >= 3)
            {
                while (list.Count > 3)
                {
                    list.RemoveAt(0);
                }
                resultList.Add(list);
            }
        }
        // With isAllCard, at least one triple and a hand of five cards or fewer, the whole hand is
        // returned as the only tip instead of building kickers.
        if (isAllCard && resultList.Count>0 && hasCardList.Count<=5)
        {
            resultList.Clear();
            cardList = new List<BetCard>();
            foreach (BetCard card in hasCardList)
            {
                cardList.Add(card);
            }
            resultList.Add(cardList);
            return resultList;
        }
        // Each triple is filled to five cards from lone cards first, then from other hand cards in
        // sorted order. For example, triple 9,9,9 with lone cards 3 and 12 reaches five directly,
        // while with only lone card 3 one more unused hand card is added. A tip still short of
        // five is removed.
        for (int i = resultList.Count - 1; i >= 0; i--)
        {
            if (singalList.Count > 0)
            {
                foreach (BetCard card in singalList)
                {
                    if (resultList[i].IndexOf(card) == -1)
                    {
                        resultList[i].Add(card);
                        if (resultList[i].Count == 5)
                        {
                            break;
                        }
                    }
                }
            }
            // Tips already filled from lone cards skip the general scan.
            if (resultList[i].Count == 5)
            {
                continue;
            }

            foreach (BetCard card in hasCardList)
            {
                if (resultList[i].IndexOf(card) == -1)
                {
                    resultList[i].Add(card);
                    if (resultList[i].Count == 5)
                    {
                        break;
                    }
                }
            }
            if (resultList[i].Count != 5)
            {
                resultList.RemoveAt(i);
            }
        }
        return resultList;
    }


    public static List<List<BetCard>> GetAircraftCardTips(List<BetCard> hasCardList, int count, bool isAllCard = false)
    {
        // Starts from runs of count triples, count*3 cards each, and fills each to count*5 cards
        // in the same way as the three-with-two finder. For example, count 2 turns a six-card run
        // into a ten-card tip.
        List<List<BetCard>> resultList = GetQuenceThreeCardTips(hasCardList, count);
        // The whole-hand shortcut applies when at least one run exists and the hand holds no more
        // than count*5 cards.
        if (isAllCard && resultList.Count > 0 && hasCardList.Count <= count * 5) 
        {
            resultList.Clear();
            List<BetCard> cardList = new List<BetCard>();
            foreach (BetCard card in hasCardList)
            {
                cardList.Add(card);
            }
            resultList.Add(cardList);
            return resultList;
        }
        // FindAllSingalCard sorts the hand again. Lone cards are attached first, then other hand
        // cards, and a run that cannot reach count*5 cards is removed.
        List<BetCard> singalList = FindAllSingalCard(hasCardList);
        for (int i = resultList.Count - 1; i >= 0; i--)
        {
            if (singalList.Count > 0)
            {
                foreach (BetCard card in singalList)
                {
                    if (resultList[i].IndexOf(card) == -1)
                    {
                        resultList[i].Add(card);
                        if (resultList[i].Count == 5*count)
                        {
                            break;
                        }
                    }
                }
            }
            // Tips already full from lone cards skip the general scan.
            if (resultList[i].Count == 5 * count)
            {
                continue;
            }

            foreach (BetCard card in hasCardList)
            {
                if (resultList[i].IndexOf(card) == -1)
                {
                    resultList[i].Add(card);
                    if (resultList[i].Count == 5*count)
                    {
                        break;
                    }
                }
            }
            if (resultList[i].Count != 5 * count)
            {
                resultList.RemoveAt(i);
            }
        }
        return resultList;
    }

    /// <summary>
    /// 顺三提示
    /// </summary>
    /// <param name="count">几组顺子</param>
    public static List<List<BetCard>> GetQuenceThreeCardTips(List<BetCard> hasCardList, int count)
    {
        hasCardList.Sort(PokerRuleUtility.CompareCard);
        List<List<BetCard>> resultList = new List<List<BetCard>>();
        Dictionary<int, List<BetCard>> dic = new Dictionary<int, List<BetCard>>();
        List<BetCard> cardList;
        foreach (BetCard item in hasCardList)
        {
            if (item.value < 15)
            {
                if (!dic.TryGetValue(item.value, out cardList))
                {
                    cardList = new List<BetCard>();
                    dic.Add(item.value, cardList);
                }
                cardList.Add(item);
            }
        }
        List<int> keyList = new List<int>(dic.Keys);
        if (keyList.Count >= count)
        {
            for (int i = 0; i < keyList.Count; i++)
            {
                if ((keyList.Count - i) < count)
                {
                    break;
                }
                int srartCard = keyList[i];
                // Uses the same run walk as the pair version, but needs three cards per value and
                // takes the first three. With count 2 and keys 7 and 8 each holding three or more
                // cards, one six-card tip results.
                if (dic[srartCard].Count >= 3)
                {
                    cardList = new List<BetCard>();
                    for (int m = 0; m < 3; m++)
                    {
                        cardList.Add(dic[srartCard][m]);
                    }
                    for (int k = i + 1; k < keyList.Count; k++)
                    {
                        if (keyList[k] == srartCard + 1)
                        {
                            srartCard++;
                            if (dic[srartCard].Count >= 3)
                            {
                                for (int m = 0; m < 3; m++)
                                {
                                    cardList.Add(dic[srartCard][m]);
                                }
                                // A run completes on reaching exactly count*3 cards; the loop then
                                // moves on to the next start key.
                                if (cardList.Count == count * 3)
                                {
                                    resultList.Add(cardList);
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
        }
        return resultList;
    }

    public static List<BetCard> FindAllSingalCard(List<BetCard> hasCardList)
    {
        hasCardList.Sort(PokerRuleUtility.CompareCard);
        List<BetCard> singalList = new List<BetCard>();
        Dictionary<int, List<BetCard>> dic = new Dictionary<int, List<BetCard>>();
        List<BetCard> cardList;
        foreach (BetCard item in hasCardList)
        {
            // Values above 15 are skipped, so only values up to 15 that are held exactly once are
            // returned, in sorted order.
            if (item.value >15)
            {
                continue;
            }
            if (!dic.TryGetValue(item.value, out cardList))
            {
                cardList = new List<BetCard>();
                dic.Add(item.value, cardList);
            }
            cardList.Add(item);
        }
        foreach (List<BetCard> list in dic.Values)
        {
            if (list.Count == 1)
            {
                singalList.Add(list[0]);
            }
        }
        return singalList;
    }

    /// <summary>
    /// Unlike the other finders, this one does not sort its input.
    /// </summary>
    public static List<List<BetCard>> FindAllBomb(List<BetCard> hasCardList ) 
    {
        List<BetCard> singalList = new List<BetCard>();
        Dictionary<int, List<BetCard>> dic = new Dictionary<int, List<BetCard>>();
        List<BetCard> cardList;
        foreach (BetCard item in hasCardList)
        {
            // Cards above 15 are set aside in singalList rather than bucketed.
            if (item.value > 15)
            {
                singalList.Add(item);
                continue;
            }
                
            if (!dic.TryGetValue(item.value, out cardList))
            {
                cardList = new List<BetCard>();
                dic.Add(item.value, cardList);
            }
            cardList.Add(item);
        }
        List<List<BetCard>> resultList = new List<List<BetCard>>();
        foreach (List<BetCard> item in dic.Values)
        {
            // Each value with four or more cards is a bomb holding all its cards. If any cards
            // above 15 exist, a second tip adds all of them to a copy of the bomb. For example,
            // four 6s plus two cards above 15 give a four-card tip and a six-card tip.
            if (item.Count>=4)
            {
                resultList.Add(item);
                if (singalList.Count>0)
                {
                    cardList = new List<BetCard>(item);
                    foreach (var singal in singalList)
                    {
                        cardList.Add(singal);
                    }
                    resultList.Add(cardList);
                }
                
            }
        }
        return resultList;
    }

    /// <summary>
    /// 比较两组牌
    /// </summary>
    public static int CompareCardList(List<BetCard> list1, PokerCombo type1, List<BetCard> list2, PokerCombo type2)
    { 
        // A bomb beats any non-bomb, and two bombs compare by card count first, then by
        // GetMaxValue. Returns 1 when list1 wins, -1 when list2 wins and 0 on a tie.
        if (type1 == PokerCombo.Bomb)
        {
            if (type2 != PokerCombo.Bomb)
            {
                return 1;
            }
            else 
            {
                // A five-card bomb beats any four-card bomb, whatever the values.
                int length = GetBombValue(list1);
                int length2 = GetBombValue(list2);
                if (length > length2)
                {
                    return 1;
                }
                if (length < length2)
                {
                    return -1;
                }
                int value1 = GetMaxValue(list1);
                int value2 = GetMaxValue(list2);
                if (value1 > value2)
                {
                    return 1;
                }
                if (value1 < value2)
                {
                    return -1;
                }
                return 0;
            }
        }
        else 
        {
            if (type2 == PokerCombo.Bomb)
            {
                return -1;
            }
            else
            {
                // Non-bomb groups compare only by GetMaxValue; the two combo types are not checked
                // against each other.
                int value1 = GetMaxValue(list1);
                int value2 = GetMaxValue(list2);
                if (value1 > value2)
                {
                    return 1;
                }
                if (value1 < value2)
                {
                    return -1;
                }
                return 0;
            }
        }
    }


    /// <summary>
    /// A bomb's strength here is simply its card count.
    /// </summary>
    public static int GetBombValue(List<BetCard> list)
    {
        int length=list.Count;

        return length;
    }

    /// <summary>
    /// Returns the value held most often in the list, breaking count ties toward the higher value,
    /// and 0 for an empty list. For example, 8,8,8,3,3 gives 8, and 9,9,10,10 gives 10.
    /// </summary>
    public static int GetMaxValue(List<BetCard> list)
    {
        Dictionary<int, List<BetCard>> formatDic = new Dictionary<int, List<BetCard>>();

        List<BetCard> tempCardList;
        foreach (BetCard card in list)
        {
            if (!formatDic.TryGetValue(card.value, out tempCardList))
            {
                tempCardList = new List<BetCard>();
                formatDic.Add(card.value, tempCardList);
            }
            tempCardList.Add(card);
        }
        int maxValue = 0;
        int maxValueNum = 0;
        foreach (int num in formatDic.Keys)
        {
            if (formatDic[num].Count > maxValueNum)
            {
                maxValueNum = formatDic[num].Count;
                maxValue = num;
            }
            else if (formatDic[num].Count == maxValueNum)
            {
                if (num > maxValue)
                {
                    maxValue = num;
                }
            }
        }
        return maxValue;
    }
}
