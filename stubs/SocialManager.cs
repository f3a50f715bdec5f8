// Stand-in for the Prime31-style social plugin: no Android share sheet here; calls log one line.
using UnityEngine;

public static class SocialManager
{
    public static void AndroidShare(string subject, string text)
    {
        Debug.Log("android share: " + subject + ": " + text);
    }
}

public static class ResultLogger
{
    public static void logObject(object result)
    {
        Debug.Log("result: " + result);
    }
}
