using System.Globalization;

/// <summary>
/// Facts about the device the game runs on.
/// </summary>
public class PlatformUtil
{
    /// <summary>
    /// The device's region, e.g. "US".
    /// </summary>
    public static string country
    {
        get { return RegionInfo.CurrentRegion.TwoLetterISORegionName; }
    }
}
