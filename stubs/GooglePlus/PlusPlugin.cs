// Stand-in for the Google+ sign-in plugin (PlusPlugin): a plain local sign-in. The signed-in
// player is the local account of this machine; the session is kept in PlayerPrefs.
using System;
using UnityEngine;

public static class PlusPlugin
{
    private const string SESSION_KEY = "gplus_session_player";

    public static event Action onConnected;
    public static event Action onConnectionFailed;

    static bool _isSetup;

    /// <summary>
    /// The signed-in player's id, or an empty string when nobody is signed in.
    /// </summary>
    public static string playerID
    {
        get { return PlayerPrefs.GetString(SESSION_KEY, string.Empty); }
    }

    /// <summary>
    /// Binds the plugin afresh: listeners of an earlier binding are dropped.
    /// </summary>
    public static void Setup()
    {
        onConnected = null;
        onConnectionFailed = null;
        _isSetup = true;
    }

    public static bool CheckIfSetup()
    {
        return _isSetup;
    }

    /// <summary>
    /// Signs the local account in and raises onConnected; before Setup it raises onConnectionFailed.
    /// </summary>
    public static void Login()
    {
        if (!_isSetup)
        {
            if (onConnectionFailed != null)
            {
                onConnectionFailed();
            }
            return;
        }
        uint hash = 2166136261;
        foreach (char c in Environment.UserName)
        {
            hash = (hash ^ c) * 16777619;
        }
        PlayerPrefs.SetString(SESSION_KEY, "2" + hash);
        if (onConnected != null)
        {
            onConnected();
        }
    }

    public static void Logout()
    {
        PlayerPrefs.DeleteKey(SESSION_KEY);
    }
}
