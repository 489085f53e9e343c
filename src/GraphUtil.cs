using System;
using System.Collections.Generic;

/// <summary>
/// Reads the fields of Graph API entries as Facebook.MiniJSON gives them.
/// </summary>
public static class GraphUtil
{
    public static string getIdFromEntry(Dictionary<string, object> entry)
    {
        return entry["id"].ToString();
    }

    public static string getNameFromEntry(Dictionary<string, object> entry)
    {
        return entry["name"].ToString();
    }

    /// <summary>
    /// picture.data.url of an entry.
    /// </summary>
    public static string DeserializePictureURL(object entry)
    {
        var picture = (Dictionary<string, object>)((Dictionary<string, object>)entry)["picture"];
        var data = (Dictionary<string, object>)picture["data"];
        return data["url"].ToString();
    }

    /// <summary>
    /// total_count of a summary.
    /// </summary>
    public static int getTotalCount(object summary)
    {
        return Convert.ToInt32(((Dictionary<string, object>)summary)["total_count"]);
    }
}
