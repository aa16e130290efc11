// Stand-in for the Facebook SDK's FB entry point: a plain local sign-in. The signed-in user is the
// local account of this machine; the session is kept in PlayerPrefs as the SDK keeps its token on
// the device. Graph calls answer from that session only: the user's id and name, and no friends.
using System;
using System.Collections.Generic;
using com.lantevan.http;
using Facebook;
using UnityEngine;

public static class FB
{
    private const string SESSION_KEY = "fb_session_user";

    /// <summary>
    /// True once Login has run on this device and until Logout.
    /// </summary>
    public static bool IsLoggedIn
    {
        get { return PlayerPrefs.HasKey(SESSION_KEY); }
    }

    /// <summary>
    /// The signed-in user's id, or an empty string when nobody is signed in.
    /// </summary>
    public static string UserId
    {
        get { return PlayerPrefs.GetString(SESSION_KEY, string.Empty); }
    }

    public static void Init(Action onInitComplete, Action<bool> onHideUnity = null, string authResponse = null)
    {
        if (onInitComplete != null)
        {
            onInitComplete();
        }
    }

    public static void PublishInstall(FacebookDelegate callback = null)
    {
        if (callback != null)
        {
            callback(new FBResult("true"));
        }
    }

    /// <summary>
    /// Signs the local account in: its id is derived from the machine's user name, so a later start
    /// signs in as the same user.
    /// </summary>
    public static void Login(string scope = "", FacebookDelegate callback = null)
    {
        uint hash = 2166136261;
        foreach (char c in Environment.UserName)
        {
            hash = (hash ^ c) * 16777619;
        }
        PlayerPrefs.SetString(SESSION_KEY, "10000" + hash);
        if (callback != null)
        {
            callback(new FBResult("{\"is_logged_in\":true,\"user_id\":\"" + UserId + "\"}"));
        }
    }

    public static void Logout()
    {
        PlayerPrefs.DeleteKey(SESSION_KEY);
    }

    /// <summary>
    /// "me" queries answer the user's id and name; every other query answers an empty list.
    /// </summary>
    public static void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
    {
        string text;
        if (!IsLoggedIn)
        {
            text = "{\"error\":\"not logged in\"}";
        }
        else if (query.StartsWith("me?"))
        {
            text = "{\"id\":\"" + UserId + "\",\"name\":\"" + Environment.UserName + "\"}";
        }
        else
        {
            text = "{\"data\":[]}";
        }
        if (callback != null)
        {
            callback(new FBResult(text));
        }
    }

    /// <summary>
    /// Nothing is posted: the dialog answers as if the user closed it.
    /// </summary>
    public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "",
        string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "",
        string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null,
        FacebookDelegate callback = null)
    {
        if (callback != null)
        {
            callback(new FBResult("{\"cancelled\":true}"));
        }
    }

    /// <summary>
    /// No request is sent: the dialog answers as if the user closed it.
    /// </summary>
    public static void AppRequest(string message, string[] to = null, string filters = "", string[] excludeIds = null,
        int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
    {
        if (callback != null)
        {
            callback(new FBResult("{\"cancelled\":true}"));
        }
    }

    public static class Canvas
    {
        /// <summary>
        /// Every payment ends unpaid.
        /// </summary>
        public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null,
            int? quantityMax = null, string requestId = null, string pricepointId = null, string testCurrency = null,
            FacebookDelegate callback = null)
        {
            if (callback != null)
            {
                callback(new FBResult("{\"error_code\":1383010,\"error_message\":\"User canceled the order.\"}"));
            }
        }
    }
}
