/*
 * Exercises the Mendicot table flow against the master server's pages, reached over HTTP at the
 * address from World.Server. The test process is the game peer, and the other players are raw TCP
 * connections to its port. A TcpListener acts as a listed host that accepts a client and then
 * drops it, or as a host whose port is closed before it is listed. Lobby unregisters the names
 * these tests use, so each test starts with no table listed.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>The test process is one peer; the others are plain loopback connections.</summary>
public class MultiplayerTests
{
    static string Master(string page)
    {
        // Blocks on the result and returns the page body; the tests expect an empty body when no
        // table is listed.
        using (var http = new HttpClient()) return http.GetStringAsync(World.Server() + "/" + page).Result;
    }

    /// <summary>A logged-in player on the master server with no table listed, clicking multiplayer.</summary>
    static void Lobby()
    {
        foreach (var name in new[] { "10001", "raw", "gone" }) Master("UnregisterHost.php?gameType=Mendicot&gameName=" + name);
        World.Start(1, server: true);
        World.Run(0.2f);
        World.Click("FBBtn");
        World.Run(0.3f);
    }

    static void Register(string name, int port)
    {
        // Lists a table at a loopback address and port with connectedPlayers 1, playerLimit 3 and
        // GameStart N.
        Master("RegisterHost.php?gameType=Mendicot&gameName=" + name + "&guid=127.0.0.1:" + port + "&connectedPlayers=1&playerLimit=3&GameStart=N");
    }

    [Fact]
    public void FirstPlayerHostsARegisteredTableThatStartsWhenThreeJoin()
    {
        Lobby();
        World.Click("Lobby");
        Assert.True(World.RunUntil(() => World.Shown("mDebug") && World.Text("mDebug") == "Server Done", 5));
        Assert.True(World.Shown("Wait"));
        var guid = Network.player.guid;
        // The query result holds the guid URL-encoded, so ":" appears as %3A.
        Assert.Contains("guid=" + guid.Replace(":", "%3A"), Master("QueryMS.php?gameType=Mendicot"));

        var peers = new List<TcpClient>();
        for (int i = 1; i <= 3; i++)
        {
            peers.Add(new TcpClient("127.0.0.1", Network.player.port));
            // Each new TCP connection must raise mDebug to the joined count: 1, then 2, then 3.
            Assert.True(World.RunUntil(() => World.Text("mDebug") == i.ToString(), 5));
        }
        Assert.False(World.Shown("Wait"));
        // currentPlayerIndex is private, so it is read by reflection. After three joins it must be
        // 3, and the full table is no longer listed.
        var seat = typeof(WELVONORNetworkManeger).GetField("currentPlayerIndex", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        Assert.Equal(3, seat.GetValue(Engine.Find("NetManeger").GetComponent<WELVONORNetworkManeger>()));
        Assert.Equal("", Master("QueryMS.php?gameType=Mendicot"));
        peers.ForEach(p => p.Close());
    }

    [Fact]
    public void LeavingUnregistersTheTableAndItsClientsLoseTheServer()
    {
        Lobby();
        World.Click("Lobby");
        Assert.True(World.RunUntil(() => Network.peerType == NetworkPeerType.Server && World.Text("mDebug") == "Server Done", 5));
        var peer = new TcpClient("127.0.0.1", Network.player.port);
        Assert.True(World.RunUntil(() => World.Text("mDebug") == "1", 5));
        World.Click("Leave");
        World.Run(0.2f);
        Assert.Equal(1, Engine.Scene);
        Assert.Equal("", Master("QueryMS.php?gameType=Mendicot"));
        Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
        peer.ReceiveTimeout = 2000;
        // A read that returns 0 bytes means the peer saw the connection close; the 2 s receive
        // timeout bounds the wait.
        Assert.Equal(0, peer.GetStream().Read(new byte[1], 0, 1));

        Lobby();
        var table = new TcpListener(IPAddress.Loopback, 0);
        table.Start();
        Register("raw", ((IPEndPoint)table.LocalEndpoint).Port);
        World.Click("Lobby");
        var joined = table.AcceptTcpClientAsync();
        Assert.True(World.RunUntil(() => World.Shown("mDebug") && World.Text("mDebug") == "1", 5));
        Assert.Equal(NetworkPeerType.Client, Network.peerType);
        // Closing the accepted connection and stopping the listener drops the client, which must
        // then show Server Not Reachable.
        joined.Result.Close();
        table.Stop();
        Assert.True(World.RunUntil(() => World.Shown("InfoScreen"), 5));
        Assert.Equal("Server Not Reachable", World.Text("NetInfo"));
    }

    [Fact]
    public void JoiningAListedHostThatIsGoneShowsMaintenance()
    {
        Lobby();
        // Binding port 0 and stopping at once gives a port where nothing listens, so joining the
        // listed host fails.
        var gone = new TcpListener(IPAddress.Loopback, 0);
        gone.Start();
        int port = ((IPEndPoint)gone.LocalEndpoint).Port;
        gone.Stop();
        Register("gone", port);
        World.Click("Lobby");
        Assert.True(World.RunUntil(() => World.Shown("InfoScreen"), 5));
        Assert.Equal("Server Under Maintenance", World.Text("NetInfo"));
        Master("UnregisterHost.php?gameType=Mendicot&gameName=gone");
    }
}
