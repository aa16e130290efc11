using System;
using System.Collections.Generic;
using com.lantevan.userinfo;

/// <summary>
/// The player's account as the server last sent it: currencies, level, guns, devices, materials
/// and titles. Each currency setter tells its change delegate the new value.
/// </summary>
public class UserInformation
{
    public static int userID;
    public static string nickName;
    public static int defaultImageIndex;
    public static string imageURL;

    public static int level = 1;
    public static int experience;
    public static int currLevelExp = 1;
    public static int fullWP;
    public static int refulePoint;
    public static int hitPoint;
    /// <summary>
    /// Technology level per gun category (4) and property (5: damage, fire rate, clip, reload, special).
    /// </summary>
    public static int[,] weaponLevel = new int[4, 5];

    public static int logonDay;
    public static int logonLevel;
    public static bool hasGetBonus;
    public static int shareTimes;
    public static int carryTimes;
    public static bool isPaidUser;
    public static bool hasFreeTickets;
    public static int freeGachaCount;
    public static bool hasNewTitle;

    /// <summary>
    /// Parallel lists: entry i of each describes the same gun.
    /// </summary>
    public static List<int> gunList = new List<int>();
    public static List<int> gunsUID = new List<int>();
    public static List<int> gunsLevel = new List<int>();
    public static List<int> gunsQuality = new List<int>();
    public static bool[] hasNewGun = new bool[4];

    /// <summary>
    /// Device id to the star level of each researched grade; the count is the research level.
    /// </summary>
    public static Dictionary<int, List<int>> deviceList = new Dictionary<int, List<int>>();
    /// <summary>
    /// Normal material id to the amount held.
    /// </summary>
    public static Dictionary<int, int> materialNormal = new Dictionary<int, int>();
    public static List<int> materialKey = new List<int>();

    /// <summary>
    /// One entry per title, at the index of its TitleType; level 0 is not yet earned.
    /// </summary>
    public static List<Title> titleList = new List<Title>();
    public static Title currentTitle;

    public static event Action<int> delegateOnCoinsChange;
    public static event Action<int> delegateOnDiamondsChange;
    public static event Action<int> delegateOnUpgradeStoneChange;
    public static event Action<int> delegateOnWarPointChange;
    public static event Action<int> delegateOnFriendPointChange;
    public static event Action<int> delegateOnTicketsChange;

    private static int _coins;
    private static int _diamond;
    private static int _upgradeStones;
    private static int _warPoint;
    private static int _friendPoints;
    private static int _tickets;

    public static int coins
    {
        get { return _coins; }
        set
        {
            _coins = value;
            if (delegateOnCoinsChange != null)
                delegateOnCoinsChange(value);
        }
    }

    public static int diamond
    {
        get { return _diamond; }
        set
        {
            _diamond = value;
            if (delegateOnDiamondsChange != null)
                delegateOnDiamondsChange(value);
        }
    }

    public static int upgradeStones
    {
        get { return _upgradeStones; }
        set
        {
            _upgradeStones = value;
            if (delegateOnUpgradeStoneChange != null)
                delegateOnUpgradeStoneChange(value);
        }
    }

    public static int warPoint
    {
        get { return _warPoint; }
        set
        {
            _warPoint = value;
            if (delegateOnWarPointChange != null)
                delegateOnWarPointChange(value);
        }
    }

    public static int friendPoints
    {
        get { return _friendPoints; }
        set
        {
            _friendPoints = value;
            if (delegateOnFriendPointChange != null)
                delegateOnFriendPointChange(value);
        }
    }

    public static int tickets
    {
        get { return _tickets; }
        set
        {
            _tickets = value;
            if (delegateOnTicketsChange != null)
                delegateOnTicketsChange(value);
        }
    }

    /// <summary>
    /// Takes the currencies of a server status as they stand (absolute values).
    /// </summary>
    public static void SetResource(UserStatus status)
    {
        if (status == null)
            return;
        coins = status.Coins;
        diamond = status.Diamond;
        upgradeStones = status.UpgradeStones;
        tickets = status.Tickets;
        friendPoints = status.FriendPoints;
        warPoint = status.WarPoint;
    }

    /// <summary>
    /// Drops every currency listener; the screens that add them call it when they close.
    /// </summary>
    public static void ResetDelegate()
    {
        delegateOnCoinsChange = null;
        delegateOnDiamondsChange = null;
        delegateOnUpgradeStoneChange = null;
        delegateOnWarPointChange = null;
        delegateOnFriendPointChange = null;
        delegateOnTicketsChange = null;
    }

    #region guns
    public static void AddGun(int id, int gunLevel, int quality, int uid)
    {
        gunList.Add(id);
        gunsUID.Add(uid);
        gunsLevel.Add(gunLevel);
        gunsQuality.Add(quality);
        hasNewGun[GetGunCategory(id)] = true;
        GameGlobal.newGunUId.Add(uid);
    }

    public static void DeleteGun(int uid)
    {
        int index = gunsUID.IndexOf(uid);
        if (index < 0)
            return;
        gunList.RemoveAt(index);
        gunsUID.RemoveAt(index);
        gunsLevel.RemoveAt(index);
        gunsQuality.RemoveAt(index);
    }

    /// <summary>
    /// -1 for a uid the player does not own.
    /// </summary>
    public static int GetGunIdByUid(int uid)
    {
        int index = gunsUID.IndexOf(uid);
        return index < 0 ? -1 : gunList[index];
    }

    public static int GetGunLevelByUid(int uid)
    {
        int index = gunsUID.IndexOf(uid);
        return index < 0 ? 0 : gunsLevel[index];
    }

    public static int GetGunQualityByUid(int uid)
    {
        int index = gunsUID.IndexOf(uid);
        return index < 0 ? 0 : gunsQuality[index];
    }

    /// <summary>
    /// Whether nothing is equipped in the category though the player owns a gun of it.
    /// </summary>
    public static bool HasGunUnEquiped(GunCategory category)
    {
        if (GameGlobal.currentGunsUId[(int)category] != -1)
            return false;
        foreach (int id in gunList)
        {
            if (GetGunCategory(id) == (int)category)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Gun ids are 1CTT: the hundreds digit is the category plus one (1204 is a flame gun).
    /// </summary>
    static int GetGunCategory(int id)
    {
        return id % 1000 / 100 - 1;
    }
    #endregion

    #region devices and materials
    /// <summary>
    /// How many grades of the device are researched (0-3).
    /// </summary>
    public static int GetDeviceResearchLevel(int id)
    {
        List<int> grades;
        return deviceList.TryGetValue(id, out grades) ? grades.Count : 0;
    }

    /// <summary>
    /// The stars (0-5) of a researched grade (1-3); 0 when the grade is not researched.
    /// </summary>
    public static int GetDeviceUpgradeLevel(int id, int grade)
    {
        List<int> grades;
        if (!deviceList.TryGetValue(id, out grades) || grade < 1 || grade > grades.Count)
            return 0;
        return grades[grade - 1];
    }

    public static void AddNormalMaterial(int id, int amount)
    {
        materialNormal[id] = GetMaterialAmount(id) + amount;
    }

    public static int GetMaterialAmount(int id)
    {
        int amount;
        return materialNormal.TryGetValue(id, out amount) ? amount : 0;
    }

    public static void AddKeyMaterial(int id)
    {
        if (!materialKey.Contains(id))
            materialKey.Add(id);
    }

    public static bool CheckKeymaterial(int id)
    {
        return materialKey.Contains(id);
    }
    #endregion

    #region titles
    /// <summary>
    /// 0 for a title not earned, and before login (ConstantData's static setup asks).
    /// </summary>
    public static int GetTitleLevel(int titleIndex)
    {
        foreach (Title title in titleList)
        {
            if (title.Id == titleIndex)
                return title.Level;
        }
        return 0;
    }

    /// <summary>
    /// Title reward ids are 600N, N being the title's index plus one.
    /// </summary>
    public static bool CheckHasTitle(int rewardId)
    {
        return GetTitleLevel(rewardId % 10 - 1) > 0;
    }

    /// <summary>
    /// Raises each earned title whose experience has reached the next level and marks it new.
    /// </summary>
    public static void CheckTitleLevel()
    {
        foreach (Title title in titleList)
        {
            if (title.Level > 0 && title.NeedExp > 0 && title.CurrExp >= title.NeedExp)
            {
                title.CurrExp -= title.NeedExp;
                title.Level++;
                hasNewTitle = true;
            }
        }
    }
    #endregion
}
