// Test helpers: a fresh engine with the host's scene builders, its printed lines, frames stepped
// with a fixed time step, and the game-server stand-in on a free port of this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class World
{
    public static readonly List<string> Lines = new List<string>();
    static readonly string root = Path.Combine(Path.GetTempPath(), "mendicot-tests");
    static string server;

    static World()
    {
        if (Directory.Exists(root)) Directory.Delete(root, true);
        Scenes.Register();
        Engine.Output = line => { lock (Lines) Lines.Add(line); };
    }

    /// <summary>A new player: fresh data folder (unless one is given), online, no server.</summary>
    public static string Start(int scene, string data = null, bool server = false, bool offline = false)
    {
        data = data ?? Directory.CreateDirectory(Path.Combine(root, Guid.NewGuid().ToString("N"))).FullName;
        Environment.SetEnvironmentVariable("GAME_DATA", data);
        Environment.SetEnvironmentVariable("GAME_SERVER", server ? Server() : null);
        Environment.SetEnvironmentVariable("GAME_OFFLINE", offline ? "1" : null);
        Engine.Reset();
        lock (Lines) Lines.Clear();
        Engine.Load(scene);
        return data;
    }

    public static string Server()
    {
        if (server == null)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            GameServer.Start(port);
            server = "http://127.0.0.1:" + port;
        }
        return server;
    }

    public static void Run(float seconds, float step = 0.1f)
    {
        for (float t = 0; t < seconds; t += step) Engine.Step(step);
    }

    /// <summary>Steps frames (and real time, for other threads) until done or the game time runs out.</summary>
    public static bool RunUntil(Func<bool> done, float seconds = 30, float step = 0.1f)
    {
        for (float t = 0; t < seconds && !done(); t += step)
        {
            Engine.Step(step);
            Thread.Sleep(1);
        }
        return done();
    }

    public static void Click(string name, int nth = 1) { Assert.True(Engine.Click(name, nth), name + " is not shown"); }

    public static bool Shown(string name) { return Engine.Find(name) != null; }

    public static string Text(string name) { return Engine.Find(name).GetComponent<Text>().text; }

    public static bool Printed(string line) { lock (Lines) return Lines.Contains(line); }
}
