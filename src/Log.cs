/*
 * Writes TAG-prefixed messages to the Unity console at error, normal or warning level, only while
 * showLog is set; it starts false.
 */
using UnityEngine;

public class Log
{
    public const string TAG = "ZEO";
    public static bool showLog = false;

    public static void Error(string text)
    {
        if (showLog) Debug.LogError(TAG + ":  " + text);
    }

    public static void Normal(string text)
    {
        if (showLog) Debug.Log(TAG + ":  " + text);
    }

    public static void Warn(string text)
    {
        if (showLog) Debug.LogWarning(TAG + ":  " + text);
    }
}
