using UnityEngine;

/// <summary>
/// Game constant.
/// </summary>
public static class GameConstant {

    //-----------------------------------  every version set  ------------------------------- 
    /// <summary>
    /// The name of the package.
    /// </summary>
    public const string PackageName = "com.lantevan.zeo";
    /// <summary>
    /// The old name of the package.
    /// 
    /// </summary>
    public const string OldPackageName = "com.lantevan.zeo";
    /// <summary>
    /// The game Version
    /// </summary>
    public const string GameVersion = "1.3.4";
    /// <summary>
    /// The versioncode
    /// </summary>
    public const string versioncode = "8";

    //-----------------------------------  countly info  ------------------------------- 
    /// <summary>
    /// The countly server
    /// </summary>
    public const string CountlyServer = "http://countly.zeo.example";
    /// <summary>
    /// The event countly server
    /// </summary>
    public const string EventCountlyServer = "http://event.zeo.example:8089";
    /// <summary>
    /// My countly key.
    /// </summary>
    public const string MyCountlyKey = PackageName;
    /// <summary>
    /// The countly app key.
    /// </summary>
    public const string CountlyAppKey = "YOUR_COUNTLY_APP_KEY";

    //-------------------------------------  contact info  ---------------------------------
    /// <summary>
    /// The email to feed back .
    /// </summary>
    public const string FeedEmail = "feedback@zeo.example";
    /// <summary>
    /// The store UR.
    /// </summary>
    public const string StoreURL = "market://details?id=com.lantevan.zeo";
    /// <summary>
    /// The APPP age.
    /// </summary>
    public const string APPPage = "https://www.facebook.com/ZombieEvilSaga";
}
