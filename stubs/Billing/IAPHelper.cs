// Stand-in for the in-app billing plugin (IAPHelper): every purchase ends unpaid and nothing is
// credited; the cache of bought items stays empty.
using System.Collections.Generic;

public static class IAPHelper
{
    /// <summary>
    /// Product ids of the six gem packs, in the order of ConstantData.gemsData.
    /// </summary>
    public static string[] iapEvent = { "gems_1", "gems_2", "gems_3", "gems_4", "gems_5", "gems_6" };

    /// <summary>
    /// The product ids of every purchase launched, in order.
    /// </summary>
    public static List<string> launched = new List<string>();

    static int _gemsId;

    public static void Setup()
    {
    }

    public static void SetGemsID(int gemsId)
    {
        _gemsId = gemsId;
    }

    /// <summary>
    /// The purchase ends unpaid: nothing is bought.
    /// </summary>
    public static void LaunchPurchase(string productId)
    {
        launched.Add(productId);
    }

    public static void ConsumeCachedItems()
    {
    }
}
