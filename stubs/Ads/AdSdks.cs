// Stand-ins for the ad SDKs (AppLovin, Chartboost, Vungle, FTGameAdLoader, Lantevan.BannerAd,
// AdxController): they record the calls they get and show nothing; a Vungle video ends on the next frame.
using System;
using System.Collections.Generic;

public static class AdSdkCalls
{
    /// <summary>
    /// Every call made on an ad SDK, in order, e.g. "Chartboost.init".
    /// </summary>
    public static List<string> calls = new List<string>();
}

public static class AppLovin
{
    public static void InitializeSdk()
    {
        AdSdkCalls.calls.Add("AppLovin.InitializeSdk");
    }
}

namespace Chartboost
{
    public static class CBBinding
    {
        public static void init(string appId, string appSignature)
        {
            AdSdkCalls.calls.Add("Chartboost.init");
        }

        public static void pause(bool paused)
        {
            AdSdkCalls.calls.Add("Chartboost.pause");
        }

        public static void destroy()
        {
            AdSdkCalls.calls.Add("Chartboost.destroy");
        }
    }
}

public static class VunglePlugin
{
    /// <summary>
    /// Raised when a video ad ends.
    /// </summary>
    public static event Action onAndroidVungleAdEnd;

    internal static void AdEnd()
    {
        if (onAndroidVungleAdEnd != null)
        {
            onAndroidVungleAdEnd();
        }
    }
}

public static class VungleController
{
    /// <summary>
    /// Plays no ad: the ad ends on the next frame, as a finished one would.
    /// </summary>
    public static void Show()
    {
        AdSdkCalls.calls.Add("Vungle.Show");
        GameServer.GameClient.Later(VunglePlugin.AdEnd);
    }
}

/// <summary>
/// The ad loader: its load ends at once with no ads.
/// </summary>
public static class FTGameAdLoader
{
    public static bool isDone;

    public static void StartLoad(int adCount)
    {
        AdSdkCalls.calls.Add("FTGameAdLoader.StartLoad");
        isDone = true;
    }
}

namespace Lantevan.BannerAd
{
    /// <summary>
    /// The banner settings: their load ends at once with none.
    /// </summary>
    public static class FTAdGlobalSetting
    {
        public static bool isDone;

        public static void LoadSetting()
        {
            AdSdkCalls.calls.Add("FTAdGlobalSetting.LoadSetting");
            isDone = true;
        }
    }
}

public class AdxController
{
    public static readonly AdxController INSTANCE = new AdxController();

    public void recordEvent(string eventName)
    {
        AdSdkCalls.calls.Add("Adx.recordEvent " + eventName);
    }
}
