// Stand-ins for the Countly analytics SDK (Countly, CountlyForZEO, CountlyEvent) and Apsalar:
// they record the events posted to them and send nothing.
using System.Collections.Generic;
using UnityEngine;

public class CountlyEvent
{
    public string Key;
    public int Count;
    public double Sum;
    public Dictionary<string, string> Segmentation;
}

public class Countly : MonoBehaviour
{
    public static Countly Instance { get; private set; }

    /// <summary>
    /// Every event posted since Init, in order.
    /// </summary>
    public List<CountlyEvent> events = new List<CountlyEvent>();

    public void Init(string serverUrl, string appKey, string appVersion)
    {
        Instance = this;
    }

    public void PostEvent(CountlyEvent evt)
    {
        events.Add(evt);
    }
}

public class CountlyForZEO : MonoBehaviour
{
    public static CountlyForZEO Instance { get; private set; }

    public List<CountlyEvent> events = new List<CountlyEvent>();

    public void Init(string serverUrl, string appKey, string appVersion)
    {
        Instance = this;
    }

    public void PostEvent(CountlyEvent evt, bool sendNow = true)
    {
        events.Add(evt);
    }
}

public static class Apsalar
{
    public static List<string> events = new List<string>();

    public static void SendEvent(Dictionary<string, object> args, string eventName)
    {
        events.Add(eventName);
    }
}
