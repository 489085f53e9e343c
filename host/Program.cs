// The start: does the Unity player's part. Loads scene 0, runs about 30 frames a second in real
// time until Application.Quit, and turns typed lines into clicks and key presses.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load(0);
        var typed = new ConcurrentQueue<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) typed.Enqueue(line);
        }) { IsBackground = true }.Start();
        var clock = Stopwatch.StartNew();
        double last = 0;
        while (!Engine.QuitRequested)
        {
            while (typed.TryDequeue(out var line)) Command(line);
            Thread.Sleep(33);
            double now = clock.Elapsed.TotalSeconds;
            Engine.Step((float)(now - last));
            last = now;
        }
    }

    /// <summary>click NAME [N] (the Nth active object of that name), key NAME, show.</summary>
    public static void Command(string line)
    {
        var words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (words[0] == "click" && words.Length > 1)
        {
            int nth = 1;
            if (words.Length > 2 && !int.TryParse(words[2], out nth)) nth = 1;
            if (!Engine.Click(words[1], nth)) Engine.Print("Nothing named " + words[1] + " is shown");
        }
        else if (words[0] == "key" && words.Length > 1 && Enum.TryParse(words[1], true, out KeyCode key)) Engine.Press(key);
        else if (words[0] == "show")
        {
            foreach (var shown in Engine.Shown(true)) Engine.Print(shown);
        }
        else Engine.Print("Commands: click NAME [N], key NAME (Escape, Return, Space, Backspace), show");
    }
}
