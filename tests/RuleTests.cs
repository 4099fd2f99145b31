// Card rules. Values 3..15 (15 = the 2), jokers 16 and 17; colours 1..4.
using System.Collections.Generic;
using System.Linq;
using Game;
using Xunit;
using P = PokerCombo;

public class RuleTests
{
    static BetCard C(int value, int color = 1) => new BetCard { value = value, color = color };
    static List<BetCard> H(params int[] values) => values.Select((v, i) => C(v, i % 4 + 1)).ToList();
    static int Cmp(List<BetCard> a, P ta, List<BetCard> b, P tb) => PokerTipsUtility.CompareCardList(a, ta, b, tb);
    static List<List<BetCard>> Tips(P t, List<BetCard> hand, int n = 0, bool all = false) => PokerTipsUtility.GetCardTips(t, hand, n, all);
    static P Type(List<BetCard> cards, bool all = false) => PokerRuleUtility.GetPokerComboType(cards, all);
    static string V(List<BetCard> cards) => string.Join(",", cards.Select(c => c.value));

    [Theory]
    [InlineData(P.Singal, 5)]
    [InlineData(P.Pair, 8, 8)]
    [InlineData(P.Will, 8, 9)]
    [InlineData(P.Will, 16, 17)]
    [InlineData(P.K50, 13, 5, 10)]
    [InlineData(P.Will, 5, 10, 12)]
    [InlineData(P.Will, 7, 7, 7)]
    [InlineData(P.Bomb, 9, 9, 9, 9)]
    [InlineData(P.Bomb, 9, 9, 9, 9, 9)]
    [InlineData(P.Bomb, 9, 16, 9, 9, 9)]
    [InlineData(P.Bomb, 9, 9, 17, 9, 9, 16)]
    [InlineData(P.ThreeBandTwo, 9, 9, 9, 16, 17)]
    [InlineData(P.Quence, 7, 5, 3, 6, 4)]
    [InlineData(P.Quence, 10, 11, 12, 13, 14)]
    [InlineData(P.Quence, 3, 4, 5, 6, 7, 8)]
    [InlineData(P.Will, 3, 4, 5, 6)]
    [InlineData(P.Will, 3, 4, 4, 5, 6)]
    [InlineData(P.QuencePair, 6, 5, 6, 5)]
    [InlineData(P.QuencePair, 5, 5, 6, 6, 7, 7)]
    [InlineData(P.Will, 5, 5, 7, 7)]
    [InlineData(P.ThreeBandTwo, 8, 8, 8, 4, 4)]
    [InlineData(P.ThreeBandTwo, 8, 4, 8, 6, 8)]
    [InlineData(P.ThreeBandTwo, 4, 4, 4, 4, 8)]
    [InlineData(P.Aircraft, 3, 3, 3, 4, 4, 4, 7, 8, 9, 10)]
    [InlineData(P.Will, 3, 3, 3, 5, 5, 5, 7, 8, 9, 10)]
    [InlineData(P.Will, 3, 3, 3, 4, 4, 4, 9)]
    [InlineData(P.Will, 7, 7, 7, 3)]
    public void ComboType(P expected, params int[] values)
    {
        Assert.Equal(expected, Type(H(values)));
    }

    // A whole last hand: a triple with up to two cards, or a run of triples with fewer attachments.
    [Theory]
    [InlineData(P.ThreeBandTwo, 7, 7, 7)]
    [InlineData(P.ThreeBandTwo, 7, 7, 7, 3)]
    [InlineData(P.Aircraft, 3, 3, 3, 4, 4, 4, 9)]
    [InlineData(P.Will, 3, 3, 3, 5, 5, 5, 9)]
    [InlineData(P.Will, 7, 8, 9)]
    public void ComboTypeOfWholeHand(P expected, params int[] values)
    {
        Assert.Equal(expected, Type(H(values), true));
    }

    [Fact]
    public void CompareCardList()
    {
        // Same kind: by main value.
        Assert.Equal(1, Cmp(H(9, 9), P.Pair, H(8, 8), P.Pair));
        Assert.Equal(-1, Cmp(H(8, 8), P.Pair, H(15, 15), P.Pair));
        Assert.Equal(0, Cmp(H(8, 8), P.Pair, H(8, 8), P.Pair));
        Assert.Equal(1, Cmp(H(4, 5, 6, 7, 8), P.Quence, H(3, 4, 5, 6, 7), P.Quence));
        // Three with two: the triple decides, not the higher attachments.
        Assert.Equal(1, Cmp(H(9, 9, 9, 3, 4), P.ThreeBandTwo, H(8, 8, 8, 14, 14), P.ThreeBandTwo));
        // A bomb beats any other kind and loses to none.
        Assert.Equal(1, Cmp(H(3, 3, 3, 3), P.Bomb, H(15, 15), P.Pair));
        Assert.Equal(-1, Cmp(H(14, 14, 14, 13, 13), P.ThreeBandTwo, H(3, 3, 3, 3), P.Bomb));
        // Bombs: more cards first, then value; jokers count as cards.
        Assert.Equal(1, Cmp(H(3, 3, 3, 3, 3), P.Bomb, H(15, 15, 15, 15), P.Bomb));
        Assert.Equal(1, Cmp(H(3, 3, 3, 3, 16, 17), P.Bomb, H(15, 15, 15, 15, 15), P.Bomb));
        Assert.Equal(1, Cmp(H(9, 9, 9, 9), P.Bomb, H(8, 8, 8, 8), P.Bomb));
    }

    [Fact]
    public void PairTipsAndWhichBeatAPair()
    {
        BetCard n3 = C(3), n9a = C(9, 1), n9b = C(9, 3), q1 = C(12, 1), q2 = C(12, 2), q4 = C(12, 4);
        var hand = new List<BetCard> { q4, n9b, n3, q1, n9a, q2 };
        List<List<BetCard>> tips = Tips(P.Pair, hand);
        Assert.Equal(new[] { n9a, n9b }, tips[0]);
        // A triple gives its two highest-coloured cards.
        Assert.Equal(new[] { q2, q4 }, tips[1]);
        Assert.Equal("12,12", V(Assert.Single(tips, t => Cmp(t, P.Pair, H(10, 10), P.Pair) == 1)));
    }

    [Fact]
    public void BombTipsAgainstASmallerCombo()
    {
        var hand = H(7, 4, 7, 16, 7, 7, 17, 5, 5, 5);
        List<List<BetCard>> bombs = Tips(P.Bomb, hand);
        Assert.Equal(new[] { "7,7,7,7", "7,7,7,7,16,17" }, bombs.Select(V));
        Assert.All(bombs, b => Assert.Equal(P.Bomb, Type(new List<BetCard>(b))));
        Assert.All(bombs, b => Assert.Equal(1, Cmp(b, P.Bomb, H(15, 15, 15, 14, 14), P.ThreeBandTwo)));
        Assert.Empty(Tips(P.Bomb, H(7, 7, 7, 16, 17)));
    }

    [Fact]
    public void SequenceTripleAndAircraftTips()
    {
        Assert.Equal(new[] { "3,4,5,6,7", "4,5,6,7,8" }, Tips(P.Quence, H(8, 3, 5, 4, 6, 7, 5), 5).Select(V));
        // No straight through the 2 (15) or the jokers.
        Assert.Empty(Tips(P.Quence, H(11, 12, 13, 14, 15, 16), 5));
        Assert.Equal(new[] { "5,5,6,6", "6,6,7,7" }, Tips(P.QuencePair, H(7, 5, 6, 5, 7, 6, 9), 2).Select(V));
        Assert.Equal(new[] { "8,8,8,3,4" }, Tips(P.ThreeBandTwo, H(9, 8, 3, 8, 9, 4, 8)).Select(V));
        // Two cards left with the triple as the whole hand: offered as it is.
        Assert.Equal(new[] { "3,8,8,8" }, Tips(P.ThreeBandTwo, H(8, 3, 8, 8), 0, true).Select(V));
        Assert.Equal(new[] { "3,3,3,4,4,4,6,7,10,11" }, Tips(P.Aircraft, H(3, 4, 3, 12, 4, 6, 3, 4, 7, 11, 10), 2).Select(V));
        // K50 (510K) hints are left out: GetCardTips has no case for it yet (a known slip).
    }
}
