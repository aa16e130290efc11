/*
 * Builds analytics events for game actions and posts them through the Countly reporters, with some
 * purchase events also sent to Apsalar and an ad tracker. Most public methods follow one pattern:
 * CreateUserSegment starts a string map holding the user ID, the method adds its own keys, sets
 * Count to 1, then posts to CountlyForZEO.Instance, Countly.Instance or both. Values such as
 * level, gems, current mission and unlocked level are read from global state at the moment of the
 * call, so each event reports the state as it stands then. UseSkill and UseDevice send nothing in
 * test mode.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataAnalysis
{
    /// <summary>
    /// Display prices for the purchase tiers, sent as the gems value and to the ad tracker; iapSum
    /// holds the same prices as numbers at the same indexes, so both arrays must keep their six
    /// entries in the same order.
    /// </summary>
    public static System.String[] iap = { "1.99", "4.99", "9.99", "19.99", "49.99", "99.99" };
    /// <summary>
    /// Numeric twin of iap used as the event Sum; index 2, for example, gives 9.99f here and "9.99"
    /// there.
    /// </summary>
    public static System.Single[] iapSum = new System.Single[] { 1.99f, 4.99f, 9.99f, 19.99f, 49.99f, 99.99f };

    /// <summary>
    /// Starts every segmentation map with the key userID; because Dictionary.Add throws on a
    /// repeated key, callers must not add userID themselves.
    /// </summary>
    private static Dictionary<string, string> CreateUserSegment()
    {
        Dictionary<string, string> seg = new Dictionary<string, string>();
        seg.Add("userID", UserInformation.userID.ToString());
        return seg;
    }

    /// <summary>
    /// Turns a Countly event into an Apsalar event: every segmentation entry is copied under the
    /// same key, userID is dropped, and the event key becomes the Apsalar event name.
    /// </summary>
    public static void SendApsalarEvent(CountlyEvent evt)
    {
        Dictionary<string, object> args = new Dictionary<string, object>();

        foreach (var item in evt.Segmentation.Keys)
        {
            args.Add(item, evt.Segmentation[item]);
        }

        // Remove does nothing if userID is absent, so events built without CreateUserSegment still
        // pass through.
        args.Remove("userID");

        // buy_gems events are not forwarded here; BuyDiamond reports those purchases to Apsalar
        // through ApsalarBuy instead.
        if (evt.Key == "buy_gems") return;

        Apsalar.SendEvent(args, evt.Key);
    }

    /// <summary>
    /// The event name is built from the tier ID, so index "3" yields Buy3; the user ID goes under
    /// UserId, not userID.
    /// </summary>
    public static void ApsalarBuy(string index)
    {
        Dictionary<string, object> eventArgs = new Dictionary<string, object>();
        eventArgs.Add("UserId", UserInformation.userID);
        Apsalar.SendEvent(eventArgs, "Buy" + index);
    }

    /// <summary>
    /// Reports only to CountlyForZEO, recording the enum member name of the help type.
    /// </summary>
    public static void ClickHelp(URLType helpType)
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "ClickHelp";
        var seg = CreateUserSegment();
        seg.Add("HelpType", helpType.ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void ClickPay(int index)
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "PayStart";
        var seg = CreateUserSegment();
        seg.Add("PayStartType", index.ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        // The same event object is posted to both Countly.Instance and CountlyForZEO.Instance.
        Countly.Instance.PostEvent(evt);
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void PayFailed(string reason)
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "PayFailed";
        var seg = CreateUserSegment();
        seg.Add("Reason", reason);
        evt.Segmentation = seg;
        evt.Count = 1;
        Countly.Instance.PostEvent(evt);
        CountlyForZEO.Instance.PostEvent(evt);
    }

    /// <summary>
    /// Records a completed purchase by tier index: for gemsIndex 2 the event carries gems "9.99"
    /// and Sum 9.99f, and the ad tracker receives "9.99". An index outside 0 to 5 throws
    /// IndexOutOfRangeException before anything is posted. Only Countly.Instance receives this
    /// event.
    /// </summary>
    public static void BuyGems(int gemsIndex)
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "IAP";
        var seg = CreateUserSegment();
        seg.Add("gems", iap[gemsIndex]);
        evt.Segmentation = seg;
        evt.Count = 1;
        evt.Sum = iapSum[gemsIndex];
        Countly.Instance.PostEvent(evt);
        AdxController.INSTANCE.recordEvent(iap[gemsIndex]);
    }

    public static void ClickOfferwall(string clickPlace)
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "ClickOfferwall";
        var seg = CreateUserSegment();
        seg.Add("clickPlace", clickPlace);
        evt.Segmentation = seg;
        evt.Count = 1;
        Countly.Instance.PostEvent(evt);
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void CompleteOfferwall(string result)
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "CompleteOfferwall";
        var seg = CreateUserSegment();
        seg.Add("complete", result);
        evt.Segmentation = seg;
        evt.Count = 1;
        Countly.Instance.PostEvent(evt);
        CountlyForZEO.Instance.PostEvent(evt);
    }

    //获得钻石数统计
    public static void BuyDiamond(string gemsID)
    {
        // Snapshots the player's level, gems, coins, crystals and unlocked level next to the
        // purchased gems ID, posts to CountlyForZEO, then reports the same purchase to Apsalar via
        // ApsalarBuy. A null gemsID throws at ToString before anything is sent.
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "buy_gems";
        var seg = CreateUserSegment();
        seg.Add("gemsID", gemsID.ToString());
        seg.Add("userLevel", UserInformation.level.ToString());
        seg.Add("gems", UserInformation.diamond.ToString());
        seg.Add("passedMission", MissionData.GetUnlockedLevelID().ToString());
        seg.Add("coins", UserInformation.coins.ToString());
        seg.Add("crystals", UserInformation.upgradeStones.ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);

        ApsalarBuy(gemsID);
    }

    public static void OffwallSPComplete(string result)
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "SP Complete";
        var seg = CreateUserSegment();
        seg.Add("SP", result);
        seg.Add("TJ", string.Empty);
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void BeginBattle()
    {

        // Reads GameGlobal.currentTaskID at call time, so it must run after the current mission is
        // set; UnlockMission comes from MissionData.
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "mission";
        var seg = CreateUserSegment();
        seg.Add("currMission", GameGlobal.currentTaskID.ToString());
        seg.Add("UnlockMission", MissionData.GetUnlockedLevelID().ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void FinishBattle(bool isWin)
    {

        CountlyEvent evt = new CountlyEvent();
        evt.Key = "finish mission";
        var seg = CreateUserSegment();
        seg.Add("currMission", GameGlobal.currentTaskID.ToString());
        seg.Add("UnlockMission", MissionData.GetUnlockedLevelID().ToString());
        // Sent as bool text, "True" or "False".
        seg.Add("Win", isWin.ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void BuyResources(string cost)
    {

        CountlyEvent evt = new CountlyEvent();
        evt.Key = "buy_resources";
        var seg = CreateUserSegment();
        seg.Add("gemsCost", cost);
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void BuyTickets(string ticketsId)
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "buy_tickets";
        var seg = CreateUserSegment();
        seg.Add("ticketsID", ticketsId);
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void GoodsRefresh()
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "goods_refresh";
        evt.Segmentation = CreateUserSegment();
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void dailyTaskRefresh()
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "dailyTask_refresh";
        evt.Segmentation = CreateUserSegment();
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    /// <summary>
    /// costType comes first in the signature but goodsType is added first; swapped arguments at a
    /// call site would silently swap the two fields.
    /// </summary>
    public static void BuyGoods(string costType, string goodsType)
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "buy_goods";
        var seg = CreateUserSegment();
        seg.Add("goodsType", goodsType);
        seg.Add("costType", costType);
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void BuyWp()
    {

        // BuyWp, BuyRevive and ShareRevive send the same three fields and differ only in event
        // key; gems is UserInformation.diamond as it stands when called, so whether it reflects
        // the spend depends on whether the caller deducts first.
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "buy_warPoint";
        var seg = CreateUserSegment();
        seg.Add("userLevel", UserInformation.level.ToString());
        seg.Add("currMission", GameGlobal.currentTaskID.ToString());
        seg.Add("gems", UserInformation.diamond.ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void BuyRevive()
    {

        CountlyEvent evt = new CountlyEvent();
        evt.Key = "buy_revival";
        var seg = CreateUserSegment();
        seg.Add("userLevel", UserInformation.level.ToString());
        seg.Add("currMission", GameGlobal.currentTaskID.ToString());
        seg.Add("gems", UserInformation.diamond.ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void ShareRevive()
    {

        CountlyEvent evt = new CountlyEvent();
        evt.Key = "share_revival";
        var seg = CreateUserSegment();
        seg.Add("userLevel", UserInformation.level.ToString());
        seg.Add("currMission", GameGlobal.currentTaskID.ToString());
        seg.Add("gems", UserInformation.diamond.ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void UpgradeGun(int gunID, int gunLevel, int gunQuality)
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "upgrade_weapons";
        var seg = CreateUserSegment();
        seg.Add("userLevel", UserInformation.level.ToString());
        seg.Add("passedMission", MissionData.GetUnlockedLevelID().ToString());
        seg.Add("gunID", gunID.ToString());
        seg.Add("gunQuality", gunQuality.ToString());
        seg.Add("gunLevel", gunLevel.ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void UpgradeDevice(int deviceId, int deviceLevel, int deviceResearchLevel)
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "upgrade_devices";
        var seg = CreateUserSegment();
        seg.Add("userLevel", UserInformation.level.ToString());
        seg.Add("passedMission", MissionData.GetUnlockedLevelID().ToString());
        seg.Add("deviceID", deviceId.ToString());
        seg.Add("deviceResearchLevel", deviceResearchLevel.ToString());
        seg.Add("deviceLevel", deviceLevel.ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void ResearchDevice(int deviceID, int researchLevel)
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "research_devices";
        var seg = CreateUserSegment();
        seg.Add("deviceID", deviceID.ToString());
        seg.Add("userLevel", UserInformation.level.ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void GachaEvent(bool isFree)
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "gacha_count";
        var seg = CreateUserSegment();
        seg.Add("isFree", isFree.ToString());
        seg.Add("userLevel", UserInformation.level.ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void CheckWeapons()
    {
        CountlyEvent evt = new CountlyEvent();
        // check_weapons and check_devices carry the same fields; only the key tells them apart.
        evt.Key = "check_weapons";
        var seg = CreateUserSegment();
        seg.Add("userLevel", UserInformation.level.ToString());
        seg.Add("currMission", GameGlobal.currentTaskID.ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void CheckDevices()
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "check_devices";
        var seg = CreateUserSegment();
        seg.Add("userLevel", UserInformation.level.ToString());
        seg.Add("currMission", GameGlobal.currentTaskID.ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void UpgradeGunTec(int gunCategory, int type, int level)
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "upgrade_guntec";
        var seg = CreateUserSegment();
        seg.Add("userLevel", UserInformation.level.ToString());
        seg.Add("passedMission", MissionData.GetUnlockedLevelID().ToString());
        seg.Add("gunTecType", type.ToString());
        seg.Add("gunTecLevel", level.ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    public static void CheckDownLoad(string country, string op)
    {
        CountlyEvent evt = new CountlyEvent();
        evt.Key = "check_download";
        var seg = CreateUserSegment();
        seg.Add("downloadPlace", country);
        seg.Add("startOrFinish", op);
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt);
    }

    //-------------------------核心统计----------------------

    public static void UseSkill(string skill)
    {
        // In test mode the method returns before any event is built, so nothing reaches the
        // reporter.
        if (GameGlobal.isTest) return;

        CountlyEvent evt = new CountlyEvent();
        evt.Key = "use_skill";
        var seg = CreateUserSegment();
        seg.Add("currMission", GameGlobal.currentTaskID.ToString());
        seg.Add("SkillID", skill);
        evt.Segmentation = seg;
        evt.Count = 1;
        // Uses the two-argument PostEvent with false, unlike the other events in this class.
        CountlyForZEO.Instance.PostEvent(evt, false);
    }

    public static void UseDevice(int deviceID)
    {
        if (GameGlobal.isTest) return;

        CountlyEvent evt = new CountlyEvent();
        evt.Key = "use_devices";
        var seg = CreateUserSegment();
        seg.Add("deviceID", deviceID.ToString());
        // deviceLevel is filled from the device's research level, looked up by ID at call time,
        // not from a caller argument.
        seg.Add("deviceLevel", UserInformation.GetDeviceResearchLevel(deviceID).ToString());
        evt.Segmentation = seg;
        evt.Count = 1;
        CountlyForZEO.Instance.PostEvent(evt, false);
    }
}
