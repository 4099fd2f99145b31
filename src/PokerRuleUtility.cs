/*
 * Classifies a list of cards into a PokerCombo and offers helpers to sort and shuffle hands.
 * GetPokerComboType branches on the card count and calls the Check predicates, most of which tally
 * cards per value in a dictionary and then test those counts. CompareCard (value, then color)
 * drives every card sort; CheckIsQuence and CheckIsPairQuence sort the list they are given, so
 * classifying a hand can reorder the caller's list. SortCardList1, SortCardList2 and
 * DisturbCardList also work on the passed list rather than a copy, and DisturbCardList empties it.
 */
using System;
using System.Collections.Generic;
using Game;
using UnityEngine;

/// <summary>
/// 斗地主规则
/// </summary>
public class PokerRuleUtility : BaseSingle<PokerRuleUtility>
{
    static Comparison<BetCard> comparisonCard = null;
    static Comparison<BetCard> comparisonCard1 = null;
    static Comparison<BetCard> comparisonCard2 = null;
    static Comparison<BetCard> comparisonCard3 = null;
    public PokerRuleUtility() { }
    /// <summary>
    /// 获取一组牌的类型
    /// </summary>
    /// <returns>The poker combo type.</returns>
    /// <param name="cardList">手牌</param>
    /// <param name="isAllCard">是否全部牌</param>
    public static PokerCombo GetPokerComboType(List<BetCard> cardList, bool isAllCard = false)
    {
        // For each count, checks run from most to least specific, and the first match wins;
        // anything unmatched returns Will. A count of 3 that is not 5-10-13, or a count of 4 that
        // is neither bomb nor pair run, falls through to the later blocks, where only isAllCard
        // can still give it a type.
        int count = cardList.Count;
        //单
        if (count == 1)
        {
            return PokerCombo.Singal;
        }
        //两张
        if (count == 2)
        {
            if (CheckPokerValueEqual(cardList))
            {
                //对子
                return PokerCombo.Pair;
            }
            // Two cards of different value are not a combo.
            return PokerCombo.Will;
        }
        //三张
        if (count == 3)
        {
            if (CheckIs50K(cardList))
            {
                //50K
                return PokerCombo.K50;
            }
        }
        //炸弹
        else if (count == 4)
        {
            // Compares value only, so four cards of one value are a bomb whatever their colors.
            if (CheckPokerValueEqual(cardList))
            {
                return PokerCombo.Bomb;
            }
            if (CheckIsPairQuence(cardList))
            {
                return PokerCombo.QuencePair;
            }
        }
        else if (count == 5)
        {
            //炸弹
            if (CheckIsBomb(cardList))
            {
                return PokerCombo.Bomb;
            }
            //顺子
            if (CheckIsQuence(cardList))
            {
                return PokerCombo.Quence;
            }
            //三带二
            if (CheckIsThreeBandTwo(cardList))
            {
                return PokerCombo.ThreeBandTwo;
            }
            // Five-card hands always return inside this branch, so the isAllCard rules below never
            // see a count of 5.
            return PokerCombo.Will;
        }
        else
        {
            //炸弹
            if (CheckIsBomb(cardList))
            {
                // For six or more cards a bomb is four or more of one value plus any 16 or 17
                // cards, e.g. 8,8,8,8,8,16.
                return PokerCombo.Bomb;
            }

            //顺子
            if (CheckIsQuence(cardList))
            {
                return PokerCombo.Quence;
            }
        }
        //不等于5张的
        if (count >= 4)
        {
            //连对
            if (count % 2 == 0)
            {
                // For 4 cards this repeats the check made above with the same result; it matters
                // for even counts of six or more.
                if (CheckIsPairQuence(cardList))
                {
                    return PokerCombo.QuencePair;
                }
            }
            //飞机（不带二）
            if (count >= 10 && count % 5 == 0)
            {
                // Aircraft here means consecutive triples each carrying two cards, so the total is
                // a multiple of 5: two triples take 10 cards, three take 15.
                if (CheckIsAircraft(cardList))
                {
                    return PokerCombo.Aircraft;
                }
            }
        }

        if (isAllCard)
        {
            // Count 5 never reaches here, so this covers three of a kind (7,7,7) or three plus one
            // (7,7,7,3), reported as ThreeBandTwo only when the whole hand is being judged.
            if (count >= 3 && count <= 5 && CheckIsThreeCard(cardList))
            {
                return PokerCombo.ThreeBandTwo;
            }
            // Looser aircraft: consecutive triples with at most two extra cards each, so
            // 5,5,5,6,6,6,9 (7 cards) qualifies.
            if (count >= 6 && CheckIsAircraft2(cardList))
            {
                return PokerCombo.Aircraft;
            }
        }
        return PokerCombo.Will;
    }

    //说一下，只用来检测当前牌里是不是炸弹
    public static bool CheckIsBomb(List<BetCard> cardList)
    {
        // Counts cards per value; the same tally opens most checks below.
        var dict = new Dictionary<int, int>();
        int value;
        for (int i = 0; i < cardList.Count; i++)
        {
            value = cardList[i].value;
            if (dict.ContainsKey(value))
            {
                dict[value]++;
            }
            else
            {
                dict.Add(value, 1);
            }
        }
        value = 0;
        foreach (int key in dict.Keys)
        {
            // Only values below 16 can form the bomb core, so a hand made only of 16s and 17s
            // keeps value at 0 and fails.
            if (key < 16 && dict[key] > value)
            {
                value = dict[key];
            }
        }
        if (value < 4)
        {
            return false;
        }
        // 16 and 17 may sit alongside the core; once they are removed exactly one value must
        // remain. So 7,7,7,7,17 passes but 7,7,7,7,3 fails.
        dict.Remove(16);
        dict.Remove(17);
        if (dict.Count != 1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 检测牌的数值是否相同（大小王不相同）
    /// </summary>
    public static bool CheckPokerValueEqual(List<BetCard> cardList)
    {
        // An empty or single-card list counts as equal.
        if (cardList.Count <= 1)
        {
            return true;
        }
        var value = cardList[0].value;
        for (int i = 1; i < cardList.Count; i++)
        {
            if (cardList[i].value != value)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 检测是不是50K
    /// </summary>
    public static bool CheckIs50K(List<BetCard> cardList)
    {
        // True only for three cards that include the values 5, 10 and 13; with three cards and
        // three required values, each appears exactly once.
        if (cardList.Count != 3)
        {
            return false;
        }
        var has45 = false;
        var has46 = false;
        var has47 = false;
        for (int i = 0; i < cardList.Count; i++)
        {
            if (cardList[i].value == 5)
            {
                has46 = true;
            }
            if (cardList[i].value == 10)
            {
                has47 = true;
            }
            if (cardList[i].value == 13)
            {
                has45 = true;
            }
        }
        return has46 && has47 && has45;
    }

    /// <summary>
    /// 检测是不是顺子
    /// </summary>
    public static bool CheckIsQuence(List<BetCard> cardList)
    {
        if (cardList.Count < 5)
        {
            return false;
        }
        // Sorting ascending by value then color reorders the caller's list; after it each card
        // must be exactly one above the previous, so any repeated value fails. Only the lowest
        // card is bounded (at most 14); e.g. 10,11,12,13,14 passes.
        cardList.Sort(CompareCard);
        int last = cardList[0].value;
        if (last > 14)
        {
            return false;
        }
        for (int i = 1; i < cardList.Count; i++)
        {
            last++;
            if (cardList[i].value != last)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 检测是不是连对
    /// </summary>
    public static bool CheckIsPairQuence(List<BetCard> cardList)
    {
        if (cardList.Count < 4)
        {
            return false;
        }
        if (cardList.Count % 2 != 0)
        {
            return false;
        }
        // The same in-place sort also means dictionary keys are added in ascending order, which
        // the loop below walks expecting each key to be one more than the last.
        cardList.Sort(CompareCard);
        var dict = new Dictionary<int, int>();
        int value;
        for (int i = 0; i < cardList.Count; i++)
        {
            value = cardList[i].value;
            if (dict.ContainsKey(value))
            {
                dict[value]++;
            }
            else
            {
                dict.Add(value, 1);
            }
        }
        value = -1;
        foreach (int key in dict.Keys)
        {
            if (value == -1)
            {
                value = key;
                if (value > 14)
                {
                    return false;
                }
            }
            else
            {
                value++;
                if (value != key)
                {
                    return false;
                }
            }
            // Each value must appear exactly twice: 3,3,4,4,5,5 passes, 3,3,3,4,4,4 fails.
            if (dict[key] != 2)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 检测是不是三带二
    /// </summary>
    public static bool CheckIsThreeBandTwo(List<BetCard> cardList, bool towIsQuence = false)
    {
        if (cardList.Count != 5)
        {
            return false;
        }
        var dict = new Dictionary<int, int>();
        int value;
        for (int i = 0; i < cardList.Count; i++)
        {
            value = cardList[i].value;
            if (dict.ContainsKey(value))
            {
                dict[value]++;
            }
            else
            {
                dict.Add(value, 1);
            }
        }
        // With towIsQuence the five cards may hold only two values, i.e. 3+2 or 4+1; without it
        // any value seen three or more times suffices, so 7,7,7,3,9 passes.
        if (towIsQuence && dict.Count != 2)
        {
            return false;
        }
        foreach (int k in dict.Values)
        {
            if (k >= 3)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 三带牌
    /// </summary>
    public static bool CheckIsThreeCard(List<BetCard> cardList)
    {
        var dict = new Dictionary<int, int>();
        int value;
        for (int i = 0; i < cardList.Count; i++)
        {
            value = cardList[i].value;
            if (dict.ContainsKey(value))
            {
                dict[value]++;
            }
            else
            {
                dict.Add(value, 1);
            }
        }
        foreach (int k in dict.Values)
        {
            // The size test does not depend on k: at most two cards may accompany the three.
            if (k >= 3 && cardList.Count - 3 <= 2)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 飞机
    /// </summary>
    public static bool CheckIsAircraft(List<BetCard> cardList)
    {
        if (cardList.Count < 10)
        {
            return false;
        }
        if (cardList.Count % 5 != 0)
        {
            return false;
        }
        var dict = new Dictionary<int, int>();
        int value;
        for (int i = 0; i < cardList.Count; i++)
        {
            value = cardList[i].value;
            if (dict.ContainsKey(value))
            {
                dict[value]++;
            }
            else
            {
                dict.Add(value, 1);
            }
        }
        var list = new List<int>();
        foreach (int key in dict.Keys)
        {
            // Any value with three or more cards, including four of a kind, can serve as a triple.
            if (dict[key] >= 3)
            {
                list.Add(key);
            }
        }
        //转机至少要2个以上的，才叫飞机
        if (list.Count < 2)
        {
            return false;
        }
        // Sorted triple values are scanned for consecutive runs; only the lowest is checked
        // against 14.
        list.Sort();
        value = list[0];
        if (value > 14)
        {
            return false;
        }
        int num = 1;
        // For each start i the inner loop extends a run while values rise by one, counting its
        // length in num. A broken run is accepted if num triples times 5 cards equals the hand,
        // else num resets to 1. At the last index the inner loop is empty, so the outer loop
        // always exits through the break below. Example: triples 3,4,8 in 10 cards: from 3 the run
        // 3,4 breaks at 8 with num 2, and 2×5=10 returns true.
        for (int i = 0; i < list.Count; i++)
        {
            value = list[i];
            bool broken = false;
            for (int j = i + 1; j < list.Count; j++)
            {
                value++;
                if (list[j] != value)
                {
                    broken = true;
                    break;
                }
                num++;
            }
            if (!broken)
            {
                break;
            }
            if (num * 5 == cardList.Count)
            {
                return true;
            }
            num = 1;

        }
        // Here num is the length of the run that reached the list's end; it must hold at least
        // count/5 triples, e.g. triples 3,4,5 in 15 cards give num 3 and pass.
        if (num < 2)
        {
            return false;
        }
        if (num < cardList.Count / 5)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 20170506:添加7人场，全部牌中是否包含飞机
    /// </summary>
    /// <returns><c>true</c>, if is aircraft2 was checked, <c>false</c> otherwise.</returns>
    /// <param name="cardList">Card list.</param>
    public static bool CheckIsAircraft2(List<BetCard> cardList)
    {
        var dict = new Dictionary<int, int>();
        int value;
        for (int i = 0; i < cardList.Count; i++)
        {
            value = cardList[i].value;
            if (dict.ContainsKey(value))
            {
                dict[value]++;
            }
            else
            {
                dict.Add(value, 1);
            }
        }
        var list = new List<int>();
        foreach (var key in dict.Keys)
        {
            if (dict[key] >= 3)
            {
                list.Add(key);
            }
        }
        //转机至少要2个以上的，才叫飞机
        if (list.Count < 2)
        {
            return false;
        }
        list.Sort();
        value = list[0];
        if (value > 14)
        {
            return false;
        }
        int num = 1;
        for (int i = 0; i < list.Count; i++)
        {
            value = list[i];
            bool broken = false;
            for (int j = i + 1; j < list.Count; j++)
            {
                value++;
                if (list[j] != value)
                {
                    broken = true;
                    break;
                }
                num++;
            }
            if (!broken)
            {
                break;
            }
            // Unlike CheckIsAircraft, cards left after num triples must be at most two per triple:
            // 8 cards with triples 5,6 leave 2, which is within 4, and pass.
            if (cardList.Count - num * 3 <= num * 2)
            {
                return true;
            }
            num = 1;

        }
        if (num < 2)
        {
            return false;
        }
        if (cardList.Count - num * 3 <= num * 2)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 大排前面排后面小的牌
    /// </summary>
    /// <param name="list">List.</param>
    public static List<BetCard> SortCardList1(List<BetCard> list)
    {
        // Sorts in place and returns the same list, highest value first and, within a value,
        // highest color first.
        list.Sort(CompareCard);
        list.Reverse();
        return list;
    }
    /// <summary>
    /// Sorts the card list2.
    /// </summary>
    /// <returns>The card list2.</returns>
    /// <param name="list">List.</param>
    public static List<BetCard> SortCardList2(List<BetCard> list)
    {
        list.Sort(CompareCard);
        list.Reverse();
        // Groups are keyed by value; each group keeps the descending order from the sort.
        var dict = new Dictionary<int, List<BetCard>>();
        List<BetCard> temp;
        foreach (BetCard card in list)
        {
            if (!dict.TryGetValue(card.value, out temp))
            {
                temp = new List<BetCard>();
                dict.Add(card.value, temp);
            }
            temp.Add(card);
        }
        list.Clear();
        //大小王一起出
        if (dict.TryGetValue(16, out temp))
        {
            // The 16 group and then the 17 group go first, before any grouping by size.
            list.AddRange(temp);
            dict.Remove(16);
        }
        if (dict.TryGetValue(17, out temp))
        {
            list.AddRange(temp);
            dict.Remove(17);
        }
        // Remaining groups are emitted largest first; on equal sizes the group met first while
        // enumerating wins, because the test is strictly greater. Example: 13,9,9,9,5,5 becomes
        // 9,9,9,5,5,13.
        while (dict.Count > 0)
        {
            temp = null;
            int maxValueIndex = 0;
            int lastKey = -1;
            foreach (var tempKey in dict.Keys)
            {
                if (temp == null)
                {
                    temp = dict[tempKey];
                    maxValueIndex = temp.Count;
                    lastKey = tempKey;
                }
                else
                {
                    if (dict[tempKey].Count > maxValueIndex)
                    {
                        temp = dict[tempKey];
                        maxValueIndex = temp.Count;
                        lastKey = tempKey;
                    }
                }
            }
            if (temp != null)
            {
                list.AddRange(temp);
                dict.Remove(lastKey);
            }
        }
        return list;
    }
    /// <summary>
    /// 随机打乱
    /// </summary>
    /// <returns>The card list.</returns>
    /// <param name="list">List.</param>
    public static List<BetCard> DisturbCardList(List<BetCard> list)
    {
        // Picks a random index each round (Range's upper bound is exclusive for ints) and moves
        // that card out, so the input list ends up empty and the shuffled cards are in the new
        // returned list.
        var result = new List<BetCard>();
        while (list.Count > 0)
        {
            var card = list[UnityEngine.Random.Range(0, list.Count)];
            result.Add(card);
            list.Remove(card);
        }
        return result;
    }

    /// <summary>
    /// 两个牌比较
    /// </summary>
    public static int CompareCard(BetCard x, BetCard y)
    {
        // A null card orders before any card and two nulls are equal; otherwise order is by value,
        // then by color on ties.
        if (x == null)
        {
            if (y == null)
            {
                return 0;
            }
            return -1;
        }
        if (y == null)
        {
            return 1;
        }
        var result = x.value.CompareTo(y.value);
        if (result == 0)
        {
            result = x.color.CompareTo(y.color);
        }
        return result;
    }
}
