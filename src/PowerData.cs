using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Per-stage static data, read once from the tab-separated table Resources/Data/GamingData/PowerData:
/// the stage rows and the gun and device each stage recommends.
/// </summary>
public class PowerData
{
    private static Dictionary<int, LevelStaticData> _gamingData;
    private static Dictionary<int, int[]> _needGunPower;
    private static Dictionary<int, int[]> _needDevicePower;

    public static Dictionary<int, LevelStaticData> gamingData
    {
        get
        {
            Load();
            return _gamingData;
        }
    }

    /// <summary>
    /// {gun category + 1, firepower}; {0, 0} when the stage recommends no gun.
    /// </summary>
    public static int[] GetNeedGunPower(int taskId)
    {
        Load();
        return _needGunPower.ContainsKey(taskId) ? _needGunPower[taskId] : new int[2];
    }

    /// <summary>
    /// {device id, research grade, upgrade level}; {0, 0, 0} when the stage recommends no device.
    /// </summary>
    public static int[] GetNeedDevicePower(int taskId)
    {
        Load();
        return _needDevicePower.ContainsKey(taskId) ? _needDevicePower[taskId] : new int[3];
    }

    /// <summary>
    /// Columns: id, wpCost, gun category + 1, firepower, device id, grade, level, personType,
    /// zombieType, personTips, zombieTips, zombieSmallTips; the first line is the header.
    /// </summary>
    private static void Load()
    {
        if (_gamingData != null)
        {
            return;
        }
        _gamingData = new Dictionary<int, LevelStaticData>();
        _needGunPower = new Dictionary<int, int[]>();
        _needDevicePower = new Dictionary<int, int[]>();
        TextAsset asset = Resources.Load("Data/GamingData/PowerData") as TextAsset;
        if (asset == null)
        {
            Debug.LogError("Cannot find PowerData");
            return;
        }
        string[] lines = asset.text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            string[] cells = lines[i].TrimEnd('\r').Split('\t');
            if (cells.Length < 12)
            {
                continue;
            }
            int id = int.Parse(cells[0]);
            LevelStaticData level = new LevelStaticData();
            level.wpCost = int.Parse(cells[1]);
            level.personType = int.Parse(cells[7]);
            level.zombieType = int.Parse(cells[8]);
            level.personTips = cells[9];
            level.zombieTips = cells[10];
            level.zombieSmallTips = cells[11];
            _gamingData[id] = level;
            _needGunPower[id] = new int[] { int.Parse(cells[2]), int.Parse(cells[3]) };
            _needDevicePower[id] = new int[] { int.Parse(cells[4]), int.Parse(cells[5]), int.Parse(cells[6]) };
        }
    }
}
