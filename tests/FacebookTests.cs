/*
 * Drives the menu's Facebook flows against the local game server: login showing the user's name,
 * picture and 1000 coins, the score kept on the server, recall of the login across starts, the
 * invite list sent in batches with a one-day wait before inviting again, and friend invites
 * leading to a friend table in scene 2. LoggedIn returns the player's data folder, and passing
 * that folder to World.Start restarts the same player with what it stored.
 */
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FacebookTests
{
    /// <summary>A menu whose user has logged in with Facebook.</summary>
    static string LoggedIn()
    {
        // The returned folder is what later World.Start calls take to bring back this same player.
        var data = World.Start(1, server: true);
        World.Run(0.2f);
        World.Click("FBBtn");
        World.Run(0.5f);
        return data;
    }

    static string KeptScore()
    {
        string kept = null;
        // The callback stores the server's score, and the 0.1 s run gives it time to arrive; null
        // means no reply came in that time.
        FB.API("/me/scores", HttpMethod.GET, result => kept = result.ResultDictionary["scores"].ToString());
        World.Run(0.1f);
        return kept;
    }

    /// <summary>
    /// Counts only instances of the given prefab among objects tagged Friend LIST, matching the
    /// "(Clone)" suffix Unity gives instantiated copies.
    /// </summary>
    static int Entries(string prefab) { return GameObject.FindGameObjectsWithTag("Friend LIST").Count(o => o.name == prefab + "(Clone)"); }

    [Fact]
    public void LoginShowsTheUserAddsCoinsAndIsRememberedButNotOffline()
    {
        var data = LoggedIn();
        Assert.Equal("Asha", World.Text("UserName"));
        Assert.NotNull(Engine.Find("UserDP").GetComponent<Image>().sprite);
        Assert.Equal(1000, PlayerPrefs.GetInt("Score"));
        Assert.Equal("1000", KeptScore());
        Assert.False(World.Shown("FBBtn"));

        World.Start(1, data, server: true);
        World.Run(0.1f);
        Assert.Equal("Asha", World.Text("UserName"));
        Assert.NotNull(Engine.Find("Pic").GetComponent<Image>().sprite);

        // With playerInfo.dat deleted, the name must still show and no exception may be printed.
        System.IO.File.Delete(Application.persistentDataPath + "/playerInfo.dat");
        World.Start(1, data, server: true);
        World.Run(0.1f);
        Assert.Equal("Asha", World.Text("UserName"));
        Assert.DoesNotContain(World.Lines, l => l.Contains("Exception"));

        // Offline, a click on the Facebook button leaves IsLogin at "false" and the button still
        // shown.
        World.Start(1, offline: true);
        World.Run(0.2f);
        World.Click("FBBtn");
        World.Run(0.5f);
        Assert.Equal("false", PlayerPrefs.GetString("IsLogin"));
        Assert.True(World.Shown("FBBtn"));
    }

    [Fact]
    public void EachOnlineMenuStartFetchesTheKeptScoreAndPostsTheCoins()
    {
        var data = LoggedIn();
        // Local coins are set to 1234 before a restart; afterwards the server's 1000 replaces them
        // locally, while 1234 is what the server keeps as the score.
        PlayerPrefs.SetInt("Score", 1234);
        World.Start(1, data, server: true);
        World.Run(0.3f);
        Assert.Equal(1000, PlayerPrefs.GetInt("Score"));
        Assert.Equal("1234", KeptScore());
    }

    [Fact]
    public void InviteListsTheInvitableFriendsAndSendsTheRequestsInBatches()
    {
        World.Start(1, server: true);
        World.Run(0.2f);
        // Without a login, the invite button only opens the login prompt.
        World.Click("InviteBTN");
        Assert.Equal("Login To Facebook", World.Text("InfoTitle"));

        var data = LoggedIn();
        World.Click("InviteBTN");
        World.Run(0.3f);
        Assert.Equal(60, Entries("FriendFAB"));
        Assert.Contains(World.Lines, l => l == "Name: \"Aarav Shah\"");
        Assert.Equal("60 out of 64And93", World.Text("InviteMiniTitle"));
        Assert.Equal(60f / 64, Engine.Find("BAR").GetComponent<Image>().fillAmount, 3);

        World.Click("SendInvites");
        World.Run(0.3f);
        // Takes the text of each AppRequest line between " to " and the next ":"; the expected 1,
        // 50 and 9 add up to the 60 listed friends.
        var batches = World.Lines.Where(l => l.StartsWith("AppRequest")).Select(l => l.Split(" to ")[1].Split(':')[0]);
        Assert.Equal(new[] { "1", "50", "9" }, batches);
        Assert.False(Engine.Find("InvitePanel").GetComponent<Animator>().GetBool("IsDisplayed"));
        Assert.False(World.Shown("InviteBTN"));
        Assert.Equal("OFF", PlayerPrefs.GetString("Invite"));
        Assert.NotEqual("", PlayerPrefs.GetString("inviteTime"));

        // Setting inviteTime one day and five seconds in the past turns Invite back ON at the next
        // start, so the invite button returns.
        PlayerPrefs.SetString("inviteTime", System.DateTime.Now.AddDays(-1).AddSeconds(-5).ToString());
        World.Start(1, data, server: true);
        World.Run(0.5f);
        Assert.Equal("ON", PlayerPrefs.GetString("Invite"));
        Assert.True(World.Shown("InviteBTN"));
    }

    [Fact]
    public void FriendsPlayInvitesUpToThreeFriendsAndOpensAFriendTable()
    {
        World.Start(1, server: true);
        World.Run(0.2f);
        // The first Friends click logs in; the second opens the list of four invitable friends.
        World.Click("Friends");
        World.Run(0.3f);
        Assert.Equal("true", PlayerPrefs.GetString("IsLogin"));

        World.Click("Friends");
        World.Run(0.3f);
        Assert.Equal(4, Entries("IFriendFAB"));
        // Clears the server's invites for 10001 so only this run's count. All four Invite buttons
        // are clicked and the fourth is clicked again, yet only three friends may be recorded.
        GameServer.Invites.Remove("10001");
        for (int i = 1; i <= 4; i++) World.Click("Invite", i);
        World.Click("Invite", 4);
        World.Run(0.1f);
        Assert.Equal(new[] { "20001", "20002", "20003" }, GameServer.Invites["10001"]);
        Assert.True(World.Shown("SE"));
        World.Click("Send");
        World.Run(0.1f);
        Assert.Equal(0, Entries("IFriendFAB"));

        World.Click("FriendsPlay");
        // After FriendsPlay, 13.5 s of game time is enough for scene 2 to load with IsFriend ON
        // and a hand dealt.
        World.Run(13.5f);
        Assert.Equal(2, Engine.Scene);
        Assert.Equal("ON", PlayerPrefs.GetString("IsFriend"));
        Assert.True(World.Shown("DealHand"));
    }
}
