// Stand-in for the game's web server (the *.php addresses in the game's code): its clock, the
// friend invites and the master server's list of hosted tables, kept in memory.
// Start: dotnet run --project stubs/GameServer -- PORT   (serves http://127.0.0.1:PORT/)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;

public static class GameServer
{
    static readonly Dictionary<string, NameValueCollection> hosts = new Dictionary<string, NameValueCollection>();
    /// <summary>The players invited to each game.</summary>
    public static readonly Dictionary<string, List<string>> Invites = new Dictionary<string, List<string>>();

    public static void Main(string[] args)
    {
        Start(int.Parse(args[0]));
        Console.WriteLine("Game server stand-in on http://127.0.0.1:" + args[0] + "/");
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }

    /// <summary>Serves on 127.0.0.1:port until the process ends.</summary>
    public static HttpListener Start(int port)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new System.Threading.Thread(() =>
        {
            while (listener.IsListening)
            {
                try
                {
                    var context = listener.GetContext();
                    string answer;
                    lock (hosts) answer = Answer(context.Request.Url.AbsolutePath.Trim('/'), context.Request.QueryString);
                    var bytes = Encoding.UTF8.GetBytes(answer);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception e)
                {
                    if (listener.IsListening) Console.WriteLine(e.Message);
                }
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    static string Answer(string page, NameValueCollection q)
    {
        var key = q["gameType"] + "/" + q["gameName"];
        switch (page)
        {
            case "Time.php":
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            case "RegisterREQ.php":
                if (!Invites.ContainsKey(q["gameID"])) Invites[q["gameID"]] = new List<string>();
                Invites[q["gameID"]].Add(q["PlayerID"]);
                Console.WriteLine("Invite: game " + q["gameID"] + " to player " + q["PlayerID"]);
                return "OK";
            case "RegisterHost.php":
                hosts[key] = new NameValueCollection(q);
                Console.WriteLine("Host registered: " + key + " at " + q["guid"]);
                return "OK";
            case "UpdatePlayerHost.php":
                if (hosts.ContainsKey(key)) hosts[key]["connectedPlayers"] = q["connectedPlayers"];
                return "OK";
            case "UpdateHost.php":
                if (hosts.ContainsKey(key)) hosts[key]["GameStart"] = "Y";
                return "OK";
            case "UnregisterHost.php":
                hosts.Remove(key);
                Console.WriteLine("Host unregistered: " + key);
                return "OK";
            case "QueryMS.php":
                var open = hosts.Values.Where(h => h["gameType"] == q["gameType"] && h["GameStart"] != "Y"
                    && int.Parse(h["connectedPlayers"] ?? "1") <= int.Parse(h["playerLimit"] ?? "0"));
                return string.Concat(open.Select(h => string.Join("&", h.AllKeys.Select(k => k + "=" + Uri.EscapeDataString(h[k] ?? ""))) + "\n"));
            default:
                return "";
        }
    }
}
