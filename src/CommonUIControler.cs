/*
 * Two static events let UI elements refresh gun items and upgrade buttons without references to
 * each other, and the check methods compare a required amount against the matching UserInformation
 * balance. Diamond and friend point shortfalls open a ConfirmWindow message, while coin and stone
 * shortfalls just return false. CheckEnough routes a CostType to the matching check.
 */
using com.lantevan.shop;
using System;
using UnityEngine;

public class CommonUIControler
{
    public static event Action eventOnRefreshGunItem;

    public static event Action eventOnRefreshUpgradeButton;

    public static void RefreshGunItem()
    {
        // The null check skips the call when nothing has subscribed.
        if (eventOnRefreshGunItem != null) eventOnRefreshGunItem();
    }

    public static void RefreshUpgradeButton()
    {
        if (eventOnRefreshUpgradeButton != null) eventOnRefreshUpgradeButton();
    }

    public static bool CheckCoins(int needValue)
    {
        // An equal amount passes: needing 100 with exactly 100 coins returns true.
        if (needValue > UserInformation.coins) return false;
        return true;
    }

    public static bool CheckEnough(int needValue, CostType type)
    {
        if (type == CostType.Coin) return CheckCoins(needValue);
        if (type == CostType.Diamond) return CheckDiamonds(needValue);
        if (type == CostType.UpgradeStone) return CheckStones(needValue);
        if (type == CostType.FriendPoint) return CheckFriendPoint(needValue);
        // Any CostType without a branch above counts as not enough.
        return false;
    }

    public static bool CheckFriendPoint(int needValue)
    {
        if (needValue > UserInformation.friendPoints)
        {
            ConfirmWindow.GetInstance().InitialWindow("You don't have enough friend points!");
            return false;
        }
        return true;
    }

    public static bool CheckStones(int needValue)
    {
        if (needValue > UserInformation.upgradeStones) return false;
        return true;
    }

    public static bool CheckDiamonds(int needValue)
    {
        if (needValue > UserInformation.diamond)
        {
            // The second argument is a callback that opens the gem window.
            ConfirmWindow.GetInstance().InitialWindow("You don't have enough Gems! Go and buy some gems now?",
                () => { GemsWindowView.GetInstance().Show(); });
            return false;
        }
        return true;
    }

    public static bool CheckTickets()
    {
        // Zero or a negative count fails, and any positive count passes.
        if (UserInformation.tickets <= 0)
            return false;
        return true;
    }
}
