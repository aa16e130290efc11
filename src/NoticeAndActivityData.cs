/*
 * Holds static daily task, activity and reward data for the whole game. Kill and refuel counters
 * gather during play, and SubmitDailyTask sends each kill or cost task's value to the server.
 * SetActivityData turns the active event list into multipliers, first resetting them to neutral
 * values. The rewards array and page paths are only stored here.
 */
using System.Collections.Generic;
public class NoticeAndActivityData
{
    /// <summary>
    /// Active events; SetActivityData reads each entry's type and value.
    /// </summary>
    public static List<com.lantevan.logon.Activity> activityList = new List<com.lantevan.logon.Activity>();
    public static List<com.lantevan.logon.DailyTask> dailyTaskList = new List<com.lantevan.logon.DailyTask>();
    /// <summary>
    /// Three reward slots, empty until filled.
    /// </summary>
    public static com.lantevan.shop.Commodity[] rewards = new com.lantevan.shop.Commodity[3];

    public static string noticesUrl = null;
    public static string helpUrl = null;
    public static string baseUrl = null;
    /// <summary>
    /// Fixed relative page paths.
    /// </summary>
    public static string weaponUrl = "/Weapons.htm";
    public static string deviceUrl = "/Devices.htm";
    public static string shopUrl = "/Shop.htm";
    public static string missionUrl = "/Levels.htm";
    public static string gachaUrl = "/Casino.htm";
    public static string titleUrl = "/Titles.htm";

    #region data
    /// <summary>
    /// One kill counter per gun, chosen in SubmitDailyTask by GunType minus 1.
    /// </summary>
    public static int[] killZombieAmountByGun = new int[4];
    public static int killZombieTotalAmount;
    public static int killZombieFlyAmount;
    /// <summary>
    /// Counted for tasks of the CostValue type.
    /// </summary>
    public static int costRefulePoint;

    /// <summary>
    /// All multipliers start at 1 so they have no effect until an event sets them.
    /// </summary>
    public static int freeGachaCount = 0;
    public static float titleExpAddPercent = 1;
    public static float damageAddPercent = 1;
    public static float bossRateAddPercent = 1;
    public static float wpCostPercent = 1;
    public static float coinsAddPercent = 1;
    public static float expAddPercent = 1;
    public static float shopDiscountPercent = 1;
    public static float weaponUpgradeStonePercent = 1;
    public static float stoneRatePercent = 1;
    public static float materialRatePercent = 1;
    public static float coinsRatePercent = 1;
    public static float refulePointPercent = 1;
    public static float friendPointPercent = 1;

    /// <summary>
    /// Puts every activity value back to neutral before the active events are applied again.
    /// </summary>
    static void ResetActivityData()
    {
        freeGachaCount = 0;
        titleExpAddPercent = 1;
        damageAddPercent = 1;
        bossRateAddPercent = 1;
        wpCostPercent = 1;
        coinsAddPercent = 1;
        expAddPercent = 1;
        shopDiscountPercent = 1;
        weaponUpgradeStonePercent = 1;
        stoneRatePercent = 1;
        materialRatePercent = 1;
        coinsRatePercent = 1;
        refulePointPercent = 1;
        friendPointPercent = 1;
    }

    #endregion

    #region daily task
    /// <summary>
    /// Clears the refuel cost as well as the kill counters.
    /// </summary>
    public static void ResetTaskData()
    {
        costRefulePoint = 0;
        // A new array replaces the old one rather than clearing it.
        killZombieAmountByGun = new int[4];
        killZombieFlyAmount = 0;
        killZombieTotalAmount = 0;
    }

    /// <summary>
    /// Unlike ResetTaskData, this keeps the refuel cost.
    /// </summary>
    public static void ResetKillData()
    {
        killZombieAmountByGun = new int[4];
        killZombieTotalAmount = 0;
        killZombieFlyAmount = 0;
    }

    /// <summary>
    /// Only the first task with a matching ID is updated; an unknown ID changes nothing.
    /// </summary>
    public static void RefreshTaskByID(int id, int amount)
    {
        for (int i = 0; i < dailyTaskList.Count; i++)
        {
            if (dailyTaskList[i].TaskID == id)
            {
                dailyTaskList[i].CurrValue = amount;
                return;
            }
        }
    }

    /// <summary>
    /// Gives true when the list is empty. The loop does not stop at the first unfinished task.
    /// </summary>
    public static bool CheckAllTaskFinished()
    {
        var result = true;

        foreach (var dailyTask in dailyTaskList)
        {
            if (dailyTask.CurrValue < dailyTask.TargetValue)
                result = false;
        }
        return result;
    }

    public static void SubmitDailyTask()
    {
        //Task : Kill Count
        for (int i = 0; i < dailyTaskList.Count; i++)
        {
            var daily = dailyTaskList[i];
            if (daily.Type == com.lantevan.logon.TaskType.Kill)
            {
                int value = killZombieTotalAmount;
                if (daily.Target == 0)//killed by any weapon
                {
                    if (daily.GunType == 0)//Any Weapon
                    {
                        value = killZombieTotalAmount;
                    }
                    else//specific gun
                    {
                        // GunType 1 to 4 maps to array slots 0 to 3.
                        value = killZombieAmountByGun[daily.GunType - 1];//1~4
                    }
                }
                else if (daily.Target == 1)//killed zombie bug
                {
                    value = killZombieTotalAmount - killZombieFlyAmount;
                }
                else//flies
                {
                    value = killZombieFlyAmount;
                }
                // Tasks of any other type are not submitted.
                NetworkCenter.SubmitDailyTask(dailyTaskList[i].TaskID, value, null);
            }
            else if (daily.Type == com.lantevan.logon.TaskType.CostValue)
            {
                NetworkCenter.SubmitDailyTask(dailyTaskList[i].TaskID, costRefulePoint, null);
            }
        }
    }

    #endregion

    public static void SetActivityData()
    {
        // The reset comes first so events that have ended no longer apply.
        ResetActivityData();
        for (int i = 0; i < activityList.Count; i++)
        {
            // If two events share a type, the later one in the list wins; unknown types are
            // ignored.
            switch (activityList[i].Type)
            {
                case 1//Gacha mode4 continuous roll times for free
                    :
                    freeGachaCount = (int)activityList[i].Value;
                    break;
                case 2//Titles will gain more experience for improving levels.
                    :
                    titleExpAddPercent = (float)activityList[i].Value;
                    break;
                case 3//Weapon damage will increase
                    :
                    damageAddPercent = (float)activityList[i].Value;
                    break;
                case 4//more BOSES will show up in the mission
                    :
                    bossRateAddPercent = (float)activityList[i].Value;
                    break;
                case 5//Weapon costs will be limited
                    :
                    wpCostPercent = (float)activityList[i].Value;
                    break;
                case 6//gain more coins all ways
                    :
                    coinsAddPercent = (float)activityList[i].Value;
                    break;
                case 7//gain more experience all ways
                    :
                    expAddPercent = (float)activityList[i].Value;
                    break;
                case 8//Shop Items will get discount
                    :
                    shopDiscountPercent = (float)activityList[i].Value;
                    break;
                case 9//weapon upgrade costs will decrease
                    :
                    weaponUpgradeStonePercent = (float)activityList[i].Value;
                    break;
                case 10//Weapon upgrade stones will be easy to get
                    :
                    stoneRatePercent = (float)activityList[i].Value;
                    break;
                case 11//Weapon upgrade materials will be easy to get
                    :
                    materialRatePercent = (float)activityList[i].Value;
                    break;
                case 12// More coins will gain in result interface.
                    :
                    coinsRatePercent = (float)activityList[i].Value;
                    break;
                case 13// refule point gain bonus
                    :
                    refulePointPercent = (float)activityList[i].Value;
                    break;
                case 14// friends point gain bonus
                    :
                    friendPointPercent = (float)activityList[i].Value;
                    break;
                default:
                    break;
            }
        }
    }
}
