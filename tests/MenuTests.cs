/*
 * Covers the splash screen and the main menu: the splash sound and the switch to scene 1, the
 * defaults stored on a first start and kept on the next, settings panels opened and closed by
 * their buttons with the vibration and music switches stored, the free-coin countdown timed from a
 * stored CoinTimer, refusal of network games offline, and the quit dialog. Passing the data folder
 * returned by World.Start restarts the same player with its stored preferences.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashPlaysItsSoundThenOpensTheMenu()
    {
        World.Start(0, server: true);
        // After 1 s the sound has played but scene 0 is still up; by 3.5 s in total the menu has
        // loaded.
        World.Run(1f);
        Assert.True(World.Printed("Sound: Splash sound"));
        Assert.Equal(0, Engine.Scene);
        World.Run(2.5f);
        Assert.Equal(1, Engine.Scene);
    }

    [Fact]
    public void FirstStartStoresTheDefaultsAndASecondStartKeepsWhatIsStored()
    {
        var data = World.Start(1, server: true);
        World.Run(0.5f);
        // A first start stores 500 coins, table 1, vibration and music ON, not logged in, and
        // invites ON.
        Assert.Equal(500, PlayerPrefs.GetInt("Score"));
        Assert.Equal(1, PlayerPrefs.GetInt("Table"));
        Assert.Equal("ON", PlayerPrefs.GetString("Vibrat"));
        Assert.Equal("ON", PlayerPrefs.GetString("Music"));
        Assert.Equal("false", PlayerPrefs.GetString("IsLogin"));
        Assert.Equal("ON", PlayerPrefs.GetString("Invite"));
        Assert.Equal("500", World.Text("Score"));
        // Score is changed to 320 before a restart, so the label shows whether the stored value
        // wins over the default.
        PlayerPrefs.SetInt("Score", 320);
        World.Start(1, data, server: true);
        World.Run(0.5f);
        Assert.Equal("320", World.Text("Score"));
    }

    [Fact]
    public void SettingsPanelsOpenAndCloseAndTheSwitchesStayStored()
    {
        var data = World.Start(1, server: true);
        World.Run(0.2f);
        foreach (var panel in new[] { "Settings", "Table", "Credits", "GameInfo", "GamePlay", "Soon" })
        {
            World.Click(panel);
            World.Run(0.3f);
            Assert.True(Engine.Find(panel + "Panel").GetComponent<Animator>().GetBool("IsDisplayed"));
            World.Click(panel);
            World.Run(0.3f);
            // A closed panel passes whether it is hidden or still shown with IsDisplayed false.
            Assert.False(World.Shown(panel + "Panel") && Engine.Find(panel + "Panel").GetComponent<Animator>().GetBool("IsDisplayed"));
        }
        World.Click("Vibration");
        World.Click("Music");
        Assert.Equal("OFF", PlayerPrefs.GetString("Vibrat"));
        Assert.Equal("OFF", PlayerPrefs.GetString("Music"));
        World.Start(1, data, server: true);
        World.Run(0.2f);
        Assert.False(Engine.Find("Vibration").GetComponent<Toggle>().isOn);
        Assert.False(Engine.Find("Music").GetComponent<Toggle>().isOn);
        World.Click("Vibration");
        Assert.Equal("ON", PlayerPrefs.GetString("Vibrat"));
    }

    [Fact]
    public void FreeCoinsComeOnlyWhenTheServerTimedCountdownHasRunOut()
    {
        var data = World.Start(1, server: true);
        World.Run(1.5f);
        // A fresh 30-minute countdown reads "30 : 00" or "29 : 5x" after 1.5 s, and a click before
        // it runs out adds no coins.
        Assert.Matches("^(30 : 00|29 : 5\\d)$", World.Text("TimerLabel"));
        World.Click("TimerBG");
        Assert.Equal(500, PlayerPrefs.GetInt("Score"));

        // A CoinTimer 31 minutes in the past means the countdown has run out at the next start.
        // The click then shows Loading, adds 100 coins (500 to 600) and restarts the countdown.
        PlayerPrefs.SetString("CoinTimer", DateTime.Now.AddMinutes(-31).ToString("yyyy-MM-dd HH:mm:ss"));
        World.Start(1, data, server: true);
        World.Run(0.5f);
        Assert.True(World.Shown("CollectCoin"));
        World.Click("TimerBG");
        Assert.Equal("Loading", World.Text("TimerLabel"));
        Assert.Equal(600, PlayerPrefs.GetInt("Score"));
        Assert.Equal("600", World.Text("Score"));
        World.Run(0.5f);
        Assert.False(World.Shown("CollectCoin"));
        Assert.Matches("^(30 : 00|29 : 5\\d)$", World.Text("TimerLabel"));
    }

    [Fact]
    public void OfflineTheLobbyAndTimerAreOffAndNetworkGamesAreRefused()
    {
        World.Start(1, offline: true);
        World.Run(0.2f);
        Assert.False(Engine.Find("Lobby").GetComponent<Button>().interactable);
        Assert.False(Engine.Find("TimerBG").GetComponent<Button>().interactable);
        Assert.True(World.Shown("FBBtn"));
        World.Click("Friends");
        Assert.True(World.Shown("InfoPanel"));
        Assert.Equal("No Internet Connection", World.Text("InfoTitle"));
        World.Click("InfoOK");
        World.Run(0.3f);
        Assert.False(World.Shown("InfoPanel"));
        // Multiplayer is called directly because the Lobby button is disabled offline; it must
        // show the same notice and stay in scene 1.
        Engine.Find("Menu").GetComponent<MainMenu>().Multiplayer();
        Assert.Equal("No Internet Connection", World.Text("InfoTitle"));
        Assert.Equal(1, Engine.Scene);
    }

    [Fact]
    public void ExitAsksFirstAndQuitsOnYes()
    {
        World.Start(1);
        World.Run(0.2f);
        Engine.Press(KeyCode.Escape);
        World.Run(0.2f);
        Assert.True(World.Shown("QuitPanel"));
        World.Click("Exit");
        World.Run(0.3f);
        Assert.False(World.Shown("QuitPanel"));
        // Between the two openings of the dialog, Privacy must print an Open URL line with an
        // https address.
        World.Click("Privacy");
        Assert.Contains(World.Lines, l => l.StartsWith("Open URL: https://"));
        World.Click("Exit");
        World.Click("ExitYes");
        Assert.True(Engine.QuitRequested);
    }
}
