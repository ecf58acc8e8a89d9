using System;
using System.Collections.Generic;
using System.Linq;
using DouDiZhu;
using Xunit;

// Cards: suit in the high nibble, face in the low one (1 = ace, 13 = king); 0x4E/0x4F jokers.
public class DouDiZhuTests
{
    static CGameAndroidLogic.tagOutCardTypeResult[] Analyse(CGameAndroidLogic.tagOutCardTypeResult[] results, params byte[] hand)
    {
        new CGameAndroidLogic().AnalyseOutCardType(hand, (byte)hand.Length, results);
        return results;
    }

    // Each combination of one type as "39-29-19", in the order listed.
    static string[] Entries(CGameAndroidLogic.tagOutCardTypeResult result)
    {
        var list = new List<string>();
        for (int k = 0; k < result.cbCardTypeCount; k++)
            list.Add(BitConverter.ToString(result.cbCardData[k], 0, result.cbEachHandCardCount[k]));
        return list.ToArray();
    }

    [Fact]
    public void AnalyseOutCardType_ListsEveryTypeOfARepresentativeHand()
    {
        // Rocket, a two, a pair of queens, nines and eights three each, a pair of sevens, 6, 5
        // and four threes; given unsorted.
        var r = Analyse(new CGameAndroidLogic.tagOutCardTypeResult[12],
            0x05, 0x33, 0x4E, 0x19, 0x2C, 0x27, 0x02, 0x38, 0x13, 0x4F,
            0x06, 0x29, 0x18, 0x3C, 0x03, 0x37, 0x28, 0x23, 0x39);

        Assert.Equal(new[] { "4F", "4E", "02", "3C", "2C", "39", "29", "19", "38", "28", "18", "37", "27", "06", "05", "33", "23", "13", "03" },
            Entries(r[CCMDGame.CT_SINGLE]));
        Assert.Equal(new[] { "3C-2C", "39-29", "38-28", "37-27", "33-23" }, Entries(r[CCMDGame.CT_DOUBLE]));
        Assert.Equal(new[] { "39-29-19", "38-28-18", "33-23-13" }, Entries(r[CCMDGame.CT_THREE]));
        Assert.Equal(new[] { "4F-4E", "33-23-13-03" }, Entries(r[CCMDGame.CT_BOMB_CARD]));
        Assert.Equal(new[] { "39-38-37-06-05" }, Entries(r[CCMDGame.CT_SINGLE_LINE]));
        Assert.Equal(new[] { "39-29-38-28-37-27" }, Entries(r[CCMDGame.CT_DOUBLE_LINE]));
        Assert.Equal(new[] { "39-29-19-38-28-18" }, Entries(r[CCMDGame.CT_THREE_LINE]));

        // Take-one: the 9s and 8s (the 3s are a bomb) each with one of the 7 cards in neither a
        // bomb nor a triple (2, Q, Q, 7, 7, 6, 5), then the 9-8 run with any 2 of them: 14 + 21.
        string[] takeOne = Entries(r[CCMDGame.CT_THREE_TAKE_ONE]);
        Assert.Equal(14, takeOne.Count(e => e.Length == 11));
        Assert.Equal(21, takeOne.Count(e => e.Length == 23));
        Assert.Equal(35, takeOne.Length);
        Assert.Contains("39-29-19-02", takeOne);
        Assert.Contains("38-28-18-05", takeOne);
        Assert.Contains("39-29-19-38-28-18-37-27", takeOne);
        Assert.DoesNotContain(takeOne, e => e.Contains("4F") || e.Contains("03"));

        // Take-two: the 9s, 8s and 3s (bomb included) each with the queens or the sevens, then the
        // 9-8 run with both pairs.
        Assert.Equal(new[] {
            "39-29-19-3C-2C", "39-29-19-37-27", "38-28-18-3C-2C", "38-28-18-37-27",
            "33-23-13-3C-2C", "33-23-13-37-27", "39-29-19-38-28-18-3C-2C-37-27" },
            Entries(r[CCMDGame.CT_THREE_TAKE_TWO]));
    }

    [Fact]
    public void AnalyseSinleCardCount_GivesTheFewestSinglesOverAllOrders()
    {
        // 3 3 4 4 5 5 6 7 K, playing the K. Taking the straight 3-7 first leaves 3 4 5 (three
        // singles); taking the pairs first leaves 6 7 (two), the best of all orders.
        var logic = new CGameAndroidLogic();
        byte[] hand = { 0x03, 0x13, 0x04, 0x14, 0x05, 0x15, 0x06, 0x07, 0x0D };
        Assert.Equal(2, logic.AnalyseSinleCardCount(hand, 9, new byte[] { 0x0D }, 1));
    }

    [Fact]
    public void SortCardList_PutsJokersThenTwosThenAcesFirst()
    {
        byte[] cards = { 0x03, 0x02, 0x4E, 0x01, 0x0D, 0x4F, 0x12, 0x00 };
        new CGameAndroidLogic().SortCardList(cards, 7, CCMDGame.ST_ORDER);
        Assert.Equal(new byte[] { 0x4F, 0x4E, 0x12, 0x02, 0x01, 0x0D, 0x03, 0x00 }, cards);
    }

    [Fact]
    public void Straights_StopAtTheAce_GiveTheirWindows_AndTheRocketIsABomb()
    {
        // Jokers, 2, A K Q J 10 9. The six-card run gives itself, K-9 and A-10; the 2 and the
        // jokers join none. Analysing twice into the same results must not add up.
        var results = new CGameAndroidLogic.tagOutCardTypeResult[12];
        byte[] hand = { 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x01, 0x02, 0x4E, 0x4F };
        Analyse(results, hand);
        var r = Analyse(results, hand);
        Assert.Equal(new[] { "01-0D-0C-0B-0A-09", "0D-0C-0B-0A-09", "01-0D-0C-0B-0A" }, Entries(r[CCMDGame.CT_SINGLE_LINE]));
        Assert.Equal(new[] { "4F-4E" }, Entries(r[CCMDGame.CT_BOMB_CARD]));
        Assert.Empty(Entries(r[CCMDGame.CT_DOUBLE]));

        var logic = new CGameAndroidLogic();
        // Rocket and a pair: nothing loose. 2 A K Q J is no straight: five singles; A K Q J 10 is.
        Assert.Equal(0, logic.AnalyseSinleCardCount(new byte[] { 0x4F, 0x4E, 0x03, 0x13 }, 4, null, 0));
        Assert.Equal(5, logic.AnalyseSinleCardCount(new byte[] { 0x02, 0x01, 0x0D, 0x0C, 0x0B }, 5, null, 0));
        Assert.Equal(0, logic.AnalyseSinleCardCount(new byte[] { 0x01, 0x0D, 0x0C, 0x0B, 0x0A }, 5, null, 0));
    }

    [Fact]
    public void PlanesWithWings_FindEveryRunOfTriples_WingsOnlyFromLooseCards()
    {
        // 888 777 444 333 KK JJ: two planes, each with any 2 of K K J J or with both pairs.
        var r = Analyse(new CGameAndroidLogic.tagOutCardTypeResult[12],
            0x08, 0x18, 0x28, 0x07, 0x17, 0x27, 0x04, 0x14, 0x24, 0x03, 0x13, 0x23, 0x0D, 0x1D, 0x0B, 0x1B);
        string[] takeOne = Entries(r[CCMDGame.CT_THREE_TAKE_ONE]);
        Assert.Equal(28, takeOne.Length);
        string[] planes = takeOne.Where(e => e.Length == 23).ToArray();
        Assert.Equal(6, planes.Count(e => e.StartsWith("28-18-08-27-17-07-")));
        Assert.Equal(6, planes.Count(e => e.StartsWith("24-14-04-23-13-03-")));
        Assert.All(planes, e => Assert.All(e.Substring(18).Split('-'), c => Assert.Contains(c, new[] { "1D", "0D", "1B", "0B" })));
        string[] takeTwo = Entries(r[CCMDGame.CT_THREE_TAKE_TWO]);
        Assert.Equal(10, takeTwo.Length);
        Assert.Contains("28-18-08-27-17-07-1D-0D-1B-0B", takeTwo);
        Assert.Contains("24-14-04-23-13-03-1D-0D-1B-0B", takeTwo);
    }

    [Fact]
    public void TwentyCardHand_JudgesItsLastPairRunAndTripleRun()
    {
        // Rocket, 2 2 2, A A, K K, Q, J, 10, 9, then 55 44 333 at the low end.
        var pairs = Analyse(new CGameAndroidLogic.tagOutCardTypeResult[12],
            0x4F, 0x4E, 0x02, 0x12, 0x22, 0x01, 0x11, 0x0D, 0x1D, 0x0C, 0x0B, 0x0A, 0x09, 0x15, 0x05, 0x14, 0x04, 0x23, 0x13, 0x03);
        Assert.Contains("15-05-14-04-23-13", Entries(pairs[CCMDGame.CT_DOUBLE_LINE]));
        // Rocket, 2 2, A, K K, J, 10, 9, then 777 666 5555.
        var triples = Analyse(new CGameAndroidLogic.tagOutCardTypeResult[12],
            0x4F, 0x4E, 0x02, 0x12, 0x01, 0x0D, 0x1D, 0x0B, 0x0A, 0x09, 0x27, 0x17, 0x07, 0x26, 0x16, 0x06, 0x35, 0x25, 0x15, 0x05);
        Assert.Equal(new[] { "27-17-07-26-16-06-35-25-15" }, Entries(triples[CCMDGame.CT_THREE_LINE]));
    }
}
