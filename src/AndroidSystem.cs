using UnityEngine;

/// <summary>
/// Keeps the device screen awake while the game runs.
/// </summary>
public class AndroidSystem
{
    public static void AquireScreenAwake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public static void ReleaseScreenAwake()
    {
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }
}
