using UnityEngine;

/// <summary>
/// Analytics events. The analytics service is not here, so an event is written to the log.
/// </summary>
public static class CollectInfoEvent
{
    /// <summary>
    /// keyValues holds key, value, key, value...
    /// </summary>
    public static void SendEvent(EventType eventType, string[] keyValues)
    {
        string text = "Event " + eventType;
        for (int i = 0; i + 1 < keyValues.Length; i += 2)
        {
            text += " " + keyValues[i] + "=" + keyValues[i + 1];
        }
        Debug.Log(text);
    }
}
