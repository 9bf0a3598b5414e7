using System;
using System.Collections.Generic;
using UnityEngine;

public static class Util
{
    public static bool IsSameDay(DateTime a, DateTime b)
    {
        return a.Date == b.Date;
    }

    /// <summary>
    /// Unix seconds to local time.
    /// </summary>
    public static DateTime TimeStamp2DateTime(int timeStamp)
    {
        return DateTimeOffset.FromUnixTimeSeconds(timeStamp).LocalDateTime;
    }

    public static int DateTime2TimeStamp(DateTime time)
    {
        return (int)new DateTimeOffset(time).ToUnixTimeSeconds();
    }

    /// <summary>
    /// Calls the action on the transform and on every one below it.
    /// </summary>
    public static void DoForAllChild(Transform transform, Action<Transform> action)
    {
        action(transform);
        for (int i = 0; i < transform.childCount; i++)
        {
            DoForAllChild(transform.GetChild(i), action);
        }
    }

    /// <summary>
    /// Reads a config table from Resources: a header line, then a comma-separated row per id.
    /// </summary>
    public static Dictionary<int, string[]> LoadTable(string path)
    {
        Dictionary<int, string[]> table = new Dictionary<int, string[]>();
        string[] lines = Resources.Load<TextAsset>(path).text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 1; i < lines.Length; i++)
        {
            string[] row = lines[i].Split(',');
            table[int.Parse(row[0])] = row;
        }
        return table;
    }
}
