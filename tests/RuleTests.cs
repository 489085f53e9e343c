/*
 * Checks the trick rules, the end-of-round verdict, and AI and user play on a scene-2 table, with
 * cards put straight into ScoreManeger instead of dealt. Val builds a CardVal from card text.
 * Trick places each card in its seat's Arena slot and calls NextCall with the seat and the card's
 * place in the trick. The asserts read the team trick counts, currentPlayerIndex, the trump and
 * the result window.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the solo game rests on, on a table that deals nothing (no coins), with
/// cards set by the test. A card is written colour letter (H, D, C, S) and value; a played card
/// has its seat in front.</summary>
public class RuleTests
{
    static GameManeger Table()
    {
        World.Start(2);
        return GameManeger.instance;
    }

    static CardVal Val(string card)
    {
        // The colour is the letter's 1-based place in "HDCS", and the value is the rest of the
        // text, so S12 gives colour 4 and value 12. The sprite name keeps the card text for later
        // asserts.
        return new CardVal { CSprite = new Sprite { name = card }, CColor = "HDCS".IndexOf(card[0]) + 1, CValue = int.Parse(card.Substring(1)) };
    }

    static CardVal[] Hand(string cards) { return cards.Split(' ').Select(Val).ToArray(); }

    /// <summary>Plays a trick, the leader first.</summary>
    static void Trick(string cards)
    {
        int position = 1;
        foreach (var played in cards.Split(' '))
        {
            // The first character is the seat digit, 0 to 3, so "2D10" puts D10 in seat 2, and
            // position counts 1 to 4 in playing order.
            int seat = played[0] - '0';
            ScoreManeger.instance.Arena[seat].GetComponent<Card>().setVal(Val(played.Substring(1)));
            ScoreManeger.instance.NextCall(seat, position++);
        }
    }

    static string Shown(int seat) { return ScoreManeger.instance.Arena[seat].GetComponent<Card>().CSprite.name; }

    [Fact]
    public void TrickGoesToTheHighestLedCardUntilTrumpIsNamedThenToTheHighestTrump()
    {
        var gm = Table();
        // No trump is named and all cards are hearts, so seat 2's H13 wins. Seats 0 and 2 count
        // for TeamA, and in every trick here the asserted currentPlayerIndex is one below the
        // winning seat.
        Trick("0H5 1H11 2H13 3H2");
        Assert.Equal("1", Engine.Find("TeamAScoreG").GetComponent<Text>().text);
        Assert.Equal(1, gm.currentPlayerIndex);
        Assert.False(ScoreManeger.instance.isTramp);

        // Seat 3 cannot follow diamonds and plays S2, which names spades (colour 4) as trump and
        // takes the trick for TeamB.
        Trick("2D10 3S2 0D13 1D12");
        Assert.Equal(4, ScoreManeger.instance.TrampColor);
        Assert.Equal("S2", ScoreManeger.instance.Trump.GetComponent<Card>().CSprite.name);
        Assert.Equal("1", Engine.Find("TeamBScoreG").GetComponent<Text>().text);
        Assert.Equal(2, gm.currentPlayerIndex);

        // No spade is played, so hearts decide. Values compare as numbers, so seat 0's H12 beats
        // seat 1's H1 and seat 3's H10.
        Trick("3H10 0H12 1H1 2C13");
        Assert.Equal("2", Engine.Find("TeamAScoreG").GetComponent<Text>().text);
        Assert.Equal(3, gm.currentPlayerIndex);

        // Seat 1's trump S3 beats seat 3's C12 in the led colour.
        Trick("0C2 1S3 2D3 3C12");
        Assert.Equal("2", Engine.Find("TeamBScoreG").GetComponent<Text>().text);
        Assert.Equal(0, gm.currentPlayerIndex);
    }

    /// <summary>
    /// Across the rows, all four nines to TeamA gives "You Gave A Cot" and 100 coins, and all four
    /// to TeamB gives "You Got A Cot". A win pays 50 only in the row where TeamA holds three nines.
    /// With two nines each, row three ends "You Win" on 2 tricks to 1, and row four, which adds a
    /// trick won by seat 1, ends "You Lost".
    /// </summary>
    [Theory]
    [InlineData("0S9 1H9 2D9 3C9", 4, "You Gave A Cot", 100)]
    [InlineData("0S9 1H9 2D9 3C7|0C2 1C9 2C3 3C4", 3, "You Win", 50)]
    [InlineData("0S9 1H9 2C7 3C6|0C2 1C9 2C3 3D9", 2, "You Win", 0)]
    [InlineData("0D2 1D5 2D4 3D3|0S9 1H9 2C7 3C6|0C2 1C9 2C3 3D9", 2, "You Lost", 0)]
    [InlineData("0D2 1S9 2D9 3C9|0H9 1H4 2H5 3H6", 1, "You Lose", 0)]
    [InlineData("0H9 1S9 2D9 3C9", 0, "You Got A Cot", 0)]
    public void TheNinesGoToTheTrickWinnersAndDecideTheRound(string tricks, int teamANines, string outcome, int award)
    {
        var gm = Table();
        gm.mRound = 13;
        // In this opening trick seat 2 cannot follow and plays S2, which names spades as trump, so
        // in each row S9 wins any trick it is played in. For example, "0H9 1S9 2D9 3C9" sends all
        // four nines to TeamB.
        Trick("0H13 1H2 2S2 3H3");
        foreach (var trick in tricks.Split('|')) Trick(trick);
        World.Run(3f);
        Assert.Equal(teamANines, ScoreManeger.instance.TeamA.Count(t => t.GetComponent<Image>().sprite != null));
        Assert.Equal(4 - teamANines, ScoreManeger.instance.TeamB.Count(t => t.GetComponent<Image>().sprite != null));
        // The number of nines among the first four Mendi entries must equal the number of nines
        // TeamA won.
        Assert.Equal(teamANines, ScoreManeger.instance.Mendi.Take(4).Count(m => m.GetComponent<Card>().CValue == 9));
        Assert.Equal(outcome, World.Text("resultTitle"));
        // This table starts with no coins, so Score holds only the award.
        Assert.Equal(award, PlayerPrefs.GetInt("Score"));
        Assert.Equal(award.ToString(), World.Text("ScoreT"));
    }

    [Fact]
    public void AIPlayerLeadsLowFromItsShortestColourAndFollowsOrDiscards()
    {
        var gm = Table();
        var leader = gm.PlayArea[0].GetComponent<AIPlayer>();
        leader.Init(Hand("H13 H5 H2 D10 D4 C7 C4 C3 S12 S11 S6 S5 S3"));
        gm.currentPlayerIndex = 1;
        // Diamonds are the shortest colour in this hand with two cards, so the leader plays D4,
        // the lower of them, into seat 1.
        leader.TurnUpdate(1, 1, 0);
        Assert.Equal("D4", Shown(1));

        gm = Table();
        Trick("0H8");
        var follower = gm.PlayArea[0].GetComponent<AIPlayer>();
        follower.Init(Hand("H13 H5 H2 D10 D4 C7 C4 C3 S12 S11 S6 S5 S3"));
        gm.currentPlayerIndex = 1;
        // Hearts are led with H8, and the follower plays H13, its one heart above H8.
        follower.TurnUpdate(1, 2, 1);
        Assert.Equal("H13", Shown(1));

        var discarder = gm.PlayArea[1].GetComponent<AIPlayer>();
        discarder.Init(Hand("D10 D4 D2 C7 C4 C3 C2 S12 S11 S6 S5 S3 S2"));
        gm.currentPlayerIndex = 2;
        // With no hearts in hand, this player discards S2 instead of following.
        discarder.TurnUpdate(1, 3, 1);
        Assert.Equal("S2", Shown(2));
    }

    [Fact]
    public void UserPlayerPlaysOnlyOnItsTurnAndFollowsTheLedColour()
    {
        var gm = Table();
        var user = gm.PlayArea[3].GetComponent<UserPlayer>();
        user.Init(Hand("S13 H4 C8 H3 C7 C6 C5 C4 C3 C2 S5 S4 S3"));
        // H4 at index 0 and S13 at index 9 fit an order of hearts, then clubs, then spades, each
        // from high to low: H4, H3, the seven clubs at 2 to 8, then S13.
        user.SortHand();
        Assert.Equal("H4", user.HandCards[0].GetComponent<Card>().CSprite.name);
        Assert.Equal("S13", user.HandCards[9].GetComponent<Card>().CSprite.name);

        // Before TurnUpdate no card leaves the hand. In the turn, S13 is refused, H4 is played
        // into seat 0's Arena slot, and a second card, H3, is then refused.
        user.PlayCard(0);
        Assert.True(user.HandCards[0].activeSelf);
        user.TurnUpdate(1, 2, 1);
        user.PlayCard(9);
        Assert.True(user.HandCards[9].activeSelf);
        user.PlayCard(0);
        Assert.False(user.HandCards[0].activeSelf);
        Assert.Equal("H4", Shown(0));
        user.PlayCard(1);
        Assert.True(user.HandCards[1].activeSelf);

        // In the next turn, index 0 is already played and S13 is now accepted.
        user.TurnUpdate(2, 2, 2);
        user.PlayCard(0);
        user.PlayCard(9);
        Assert.False(user.HandCards[9].activeSelf);
        Assert.Equal("S13", Shown(0));
    }
}
