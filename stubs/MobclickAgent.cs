// Stand-in for the Umeng analytics SDK (MobclickAgent): no server; every call logs one line.
using System.Collections.Generic;
using UnityEngine;

public static class MobclickAgent
{
    static void Log(string call, params object[] args)
    {
        Debug.Log("analytics: " + call + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
    }

    public static void onEvent(string eventId) { Log("onEvent", eventId); }
    public static void onEvent(string eventId, string label) { Log("onEvent", eventId, label); }

    public static void onEvent(string eventId, Dictionary<string, string> attributes)
    {
        List<string> pairs = new List<string>();
        foreach (KeyValuePair<string, string> pair in attributes)
            pairs.Add(pair.Key + "=" + pair.Value);
        Log("onEvent", eventId, string.Join(",", pairs));
    }

    public static void onPageStart(string page) { Log("onPageStart", page); }
    public static void onPageEnd(string page) { Log("onPageEnd", page); }
    public static void onStartLevel(string level) { Log("onStartLevel", level); }
    public static void onFinishLevel(string level) { Log("onFinishLevel", level); }
    public static void onFailLevel(string level) { Log("onFailLevel", level); }
    public static void pay(double cash, string item, int amount) { Log("pay", cash, item, amount); }
    public static void onPause() { Log("onPause"); }
}
