/*
 * Plays whole solo games in scene 2, starting from the menu: the 25-coin charge for a game, a
 * round played by clicking any playable hand card until the result shows, the award, the
 * next-round countdown, the quit dialog and its restart, too few coins, and the vibration and
 * music switches. StartSolo stores the coins and then restarts the same player so the menu reads
 * them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoloTests
{
    /// <summary>Clicks the hand cards in order until one is played; false when none is.</summary>
    static bool PlayAnyCard()
    {
        for (int i = 0; i < 13; i++)
        {
            // A card counts as played when its click is accepted and the card then disappears.
            // Engine.Click is used instead of World.Click so that a hidden or refused card does
            // not fail the test.
            if (Engine.Click("Card" + i) && !World.Shown("Card" + i)) return true;
        }
        return false;
    }

    /// <summary>From a menu with the given coins, into a dealt solo game.</summary>
    static void StartSolo(int coins = 500)
    {
        var data = World.Start(1, server: true);
        World.Run(0.2f);
        PlayerPrefs.SetInt("Score", coins);
        World.Start(1, data, server: true);
        World.Run(0.2f);
        World.Click("Solo");
        // 13 s of game time is the span the other tests wait before DealHand shows.
        World.Run(13f);
    }

    static void PlayUntilResult()
    {
        // Tries at most one card per check and steps frames for up to 400 s of game time until
        // NextRound appears.
        Assert.True(World.RunUntil(() => { PlayAnyCard(); return World.Shown("NextRound"); }, 400));
    }

    [Fact]
    public void SoloGameIsDealtPlayedAndScored()
    {
        StartSolo();
        Assert.Equal(2, Engine.Scene);
        // 500 coins minus the 25 charged for the game leaves 475.
        Assert.Equal(475, PlayerPrefs.GetInt("Score"));
        int start = World.Lines.Count;
        PlayUntilResult();
        var game = World.Lines.Skip(start).ToList();
        Assert.DoesNotContain(game, l => l.Contains("Exception"));
        Assert.Contains(game, l => l.StartsWith("Trump: ["));
        Assert.Contains(game, l => l.StartsWith("Mendi"));
        int tricks = int.Parse(World.Text("SCA")) + int.Parse(World.Text("SCB"));
        Assert.InRange(tricks, 1, 13);
        var title = World.Text("resultTitle");
        // 100 for a cot given; 50 for a win when more than two printed TeamA lines have a sixth
        // character other than S; otherwise nothing.
        int award = title == "You Gave A Cot" ? 100 : title == "You Win" && game.Count(l => l.StartsWith("TeamA") && l[5] != 'S') > 2 ? 50 : 0;
        Assert.Equal(475 + award, PlayerPrefs.GetInt("Score"));
        Assert.Equal((475 + award).ToString(), World.Text("ScoreT"));
    }

    [Fact]
    public void NextRoundCountsDownAndDealsAgainAndQuitKeepsTheCoins()
    {
        StartSolo();
        PlayUntilResult();
        int coins = PlayerPrefs.GetInt("Score");
        World.Click("NextRound");
        // The countdown starts at 5. About 5.2 s later a new round has charged another 25 coins.
        Assert.Equal("5", World.Text("MSGPanel"));
        World.Run(5.2f);
        Assert.Equal(2, Engine.Scene);
        Assert.Equal(coins - 25, PlayerPrefs.GetInt("Score"));
        World.Run(13f);
        Assert.True(World.Shown("DealHand"));
        Engine.Press(KeyCode.Escape);
        World.Run(0.2f);
        World.Click("QuitGame");
        World.Run(0.2f);
        Assert.Equal(1, Engine.Scene);
        Assert.Equal((coins - 25).ToString(), World.Text("Score"));
    }

    [Fact]
    public void EscapeShowsTheQuitDialogWhichCancelsOrRestarts()
    {
        StartSolo();
        Engine.Press(KeyCode.Escape);
        World.Run(0.2f);
        Assert.True(World.Shown("QuitIDE"));
        World.Click("Cancel");
        Assert.False(World.Shown("ResultWindow"));
        Engine.Press(KeyCode.Escape);
        World.Run(0.2f);
        World.Click("Restart");
        World.Run(0.2f);
        // Restart charges 25 again, taking 475 to 450, and the hand is dealt again only after the
        // wait.
        Assert.Equal(450, PlayerPrefs.GetInt("Score"));
        Assert.False(World.Shown("DealHand"));
        World.Run(13f);
        Assert.True(World.Shown("DealHand"));
    }

    [Fact]
    public void TooFewCoinsShowInfoAndDealNothingAndNoCoinsStayInTheMenu()
    {
        // With 10 coins the game scene opens but shows Info and deals nothing; with 0 coins the
        // menu refuses and scene 1 stays.
        StartSolo(10);
        Assert.Equal(2, Engine.Scene);
        Assert.True(World.Shown("Info"));
        Assert.False(World.Shown("DealHand"));
        Assert.False(World.Printed("Sack0: shown"));
        World.Click("InfoQuit");
        World.Run(0.2f);
        Assert.Equal(1, Engine.Scene);
        StartSolo(0);
        Assert.Equal(1, Engine.Scene);
        Assert.Equal("You don't have enough coins", World.Text("InfoTitle"));
    }

    [Fact]
    public void VibrationAndMusicFollowTheSettings()
    {
        StartSolo();
        PlayUntilResult();
        Assert.Contains("Vibrate", World.Lines);
        Assert.Contains("Sound: swip", World.Lines);
        PlayerPrefs.SetString("Vibrat", "OFF");
        PlayerPrefs.SetString("Music", "OFF");
        World.Click("NextRound");
        // Lines are cleared after the wait so that only the new round's output is checked for
        // vibration and sound.
        World.Run(18.5f);
        World.Lines.Clear();
        PlayUntilResult();
        Assert.DoesNotContain("Vibrate", World.Lines);
        Assert.DoesNotContain("Sound: swip", World.Lines);
    }
}
