// A stand-in for the game's server (not the real one): the checks of a play (4003), made with the
// project's own PokerRuleUtility and PokerTipsUtility, and the deal of two decks.
using System;
using System.Collections.Generic;
using Game;

namespace GameServer
{
    public static class PlayRules
    {
        public const int Pass = (int)PokerCombo.Will;

        /// <summary>Heart is the third suit: PokerType.Heart (2) counted from 1, as the cards' colours 1-4 are.</summary>
        public const int HeartColor = (int)PokerType.Heart + 1;

        /// <summary>Two decks: values 3-15 in colours 1-4, jokers 16 and 17 (colour 0), 108 cards.</summary>
        public static List<BetCard> TwoDecks()
        {
            List<BetCard> cards = new List<BetCard>();
            for (int deck = 0; deck < 2; deck++)
            {
                for (int value = 3; value <= 15; value++)
                {
                    for (int color = 1; color <= 4; color++)
                    {
                        cards.Add(Card(value, color));
                    }
                }
                cards.Add(Card(16, 0));
                cards.Add(Card(17, 0));
            }
            return cards;
        }

        public static BetCard Card(int value, int color)
        {
            BetCard c = new BetCard();
            c.value = value;
            c.color = color;
            return c;
        }

        public static List<BetCard> Copy(IEnumerable<BetCard> cards)
        {
            List<BetCard> list = new List<BetCard>();
            foreach (BetCard c in cards)
            {
                list.Add(Card(c.value, c.color));
            }
            return list;
        }

        /// <summary>Points of a trick's cards: 5 → 5, 10 → 10, K → 10.</summary>
        public static int PointsOf(IEnumerable<BetCard> cards)
        {
            int points = 0;
            foreach (BetCard c in cards)
            {
                if (c.value == 5) { points += 5; }
                else if (c.value == 10 || c.value == 13) { points += 10; }
            }
            return points;
        }

        /// <summary>True when every card is in the hand (each card of the hand counted once).</summary>
        public static bool Holds(List<BetCard> hand, List<BetCard> cards)
        {
            List<BetCard> left = new List<BetCard>(hand);
            foreach (BetCard c in cards)
            {
                int i = left.FindIndex(h => h.value == c.value && h.color == c.color);
                if (i < 0)
                {
                    return false;
                }
                left.RemoveAt(i);
            }
            return true;
        }

        public static void Remove(List<BetCard> hand, List<BetCard> cards)
        {
            foreach (BetCard c in cards)
            {
                int i = hand.FindIndex(h => h.value == c.value && h.color == c.color);
                if (i >= 0)
                {
                    hand.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Checks one play against the hand and the play to beat (null when leading). Returns 0 or
        /// ErrorConst's code: 4003 a card not held, 4004 cards that do not make the type sent,
        /// 4005 a pass when leading, 4006 not big enough. The type is the project's own reading
        /// of the cards (PokerRuleUtility.GetPokerComboType, the whole hand counted as such).
        /// </summary>
        public static int Check(List<BetCard> hand, PlayerBetCard last, int type, List<BetCard> cards)
        {
            if (cards == null || cards.Count == 0 || type == Pass)
            {
                if (last == null)
                {
                    return ErrorConst.MUST_PUSH_CARD;
                }
                return cards != null && cards.Count > 0 ? ErrorConst.INVALID_TYPE : 0;
            }
            if (!Holds(hand, cards))
            {
                return ErrorConst.NO_HAS_CARD;
            }
            bool isAll = cards.Count == hand.Count;
            PokerCombo combo = PokerRuleUtility.GetPokerComboType(Copy(cards), isAll);
            if (combo == PokerCombo.Will || (int)combo != type)
            {
                return ErrorConst.INVALID_TYPE;
            }
            if (last == null)
            {
                return 0;
            }
            return Beats(combo, cards, (PokerCombo)last.type, last.cards, isAll) ? 0 : ErrorConst.NO_LARGE_CARD;
        }

        /// <summary>
        /// A bomb beats any other type and a smaller bomb (more cards first, then value); a 510K
        /// beats anything but a bomb or another 510K; otherwise the same type with the same number
        /// of cards (a whole last hand may be shorter for a triple or a plane) and a higher main
        /// value (PokerTipsUtility.CompareCardList).
        /// </summary>
        public static bool Beats(PokerCombo combo, List<BetCard> cards, PokerCombo lastCombo, List<BetCard> lastCards, bool isAll)
        {
            if (combo == PokerCombo.Bomb)
            {
                return PokerTipsUtility.CompareCardList(Copy(cards), PokerCombo.Bomb, Copy(lastCards), lastCombo) == 1;
            }
            if (combo == PokerCombo.K50)
            {
                return lastCombo != PokerCombo.Bomb && lastCombo != PokerCombo.K50;
            }
            if (combo != lastCombo)
            {
                return false;
            }
            bool shortLast = isAll && (combo == PokerCombo.ThreeBandTwo || combo == PokerCombo.Aircraft) && cards.Count < lastCards.Count;
            if (cards.Count != lastCards.Count && !shortLast)
            {
                return false;
            }
            return PokerTipsUtility.CompareCardList(Copy(cards), combo, Copy(lastCards), lastCombo) == 1;
        }

        /// <summary>The smallest single of a hand (what a stand-in player leads).</summary>
        public static BetCard Smallest(List<BetCard> hand)
        {
            List<BetCard> sorted = new List<BetCard>(hand);
            sorted.Sort(PokerRuleUtility.CompareCard);
            return sorted[0];
        }
    }
}
