using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Asks the master server for the open hosts of gameType, keeps them and hands on to the
/// WELVONORNetworkManeger beside it, which joins the first or hosts a table itself.
/// </summary>
public class PHPMasterServerConnect : MonoBehaviour
{
    public string gameType = "Mendicot";
    public string comment = string.Empty;

    private List<HostData> hostList = new List<HostData>();

    public void GetGame()
    {
        StartCoroutine(QueryMS());
    }

    /// <summary>
    /// The answer holds one open host a line, its fields as a query string.
    /// </summary>
    IEnumerator QueryMS()
    {
        string url = "https://www.cardgame-server.example/QueryMS.php?gameType=" + gameType;
        WWW www = new WWW(url);
        yield return www;
        hostList.Clear();
        foreach (string line in www.text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            HostData host = new HostData();
            foreach (string pair in line.Trim().Split('&'))
            {
                string[] field = pair.Split('=');
                if (field[0] == "guid")
                {
                    host.guid = Uri.UnescapeDataString(field[1]);
                }
            }
            hostList.Add(host);
        }
        GetComponent<WELVONORNetworkManeger>().NetworkGame();
    }

    /// <summary>
    /// The first open host, or null when there is none.
    /// </summary>
    public HostData Host()
    {
        return hostList.Count > 0 ? hostList[0] : null;
    }
}
