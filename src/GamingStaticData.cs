using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static game tables read once from Resources/Data/GamingData (tab-separated, first line a header),
/// and the battle's ammo cost multiplier.
/// </summary>
public class GamingStaticData
{
    /// <summary>
    /// Multiplies each shot's ammo cost; a title skill sets it to 0 while it lasts.
    /// </summary>
    public static float ammoCostPercent = 1;

    private static Dictionary<short, TaskStaticData> _taskData;
    private static Dictionary<int, LogonBonusData> _logonBonus;

    /// <summary>
    /// Daily tasks by id. Columns: id, type, target, gun type, target value, name, description.
    /// </summary>
    public static Dictionary<short, TaskStaticData> taskData
    {
        get
        {
            if (_taskData == null)
            {
                _taskData = new Dictionary<short, TaskStaticData>();
                foreach (string[] cells in ReadTable("Data/GamingData/TaskData", 7))
                {
                    TaskStaticData task = new TaskStaticData();
                    task.taskName = cells[5];
                    task.des = cells[6];
                    _taskData[short.Parse(cells[0])] = task;
                }
            }
            return _taskData;
        }
    }

    /// <summary>
    /// Logon bonuses by logon level * 30 + day (1-30). Columns: index, bonus id, amount, quality.
    /// </summary>
    public static Dictionary<int, LogonBonusData> logonBonus
    {
        get
        {
            if (_logonBonus == null)
            {
                _logonBonus = new Dictionary<int, LogonBonusData>();
                foreach (string[] cells in ReadTable("Data/GamingData/LogonBonus", 4))
                {
                    LogonBonusData bonus = new LogonBonusData();
                    bonus.bonusId = int.Parse(cells[1]);
                    bonus.amount = int.Parse(cells[2]);
                    bonus.quality = int.Parse(cells[3]);
                    _logonBonus[int.Parse(cells[0])] = bonus;
                }
            }
            return _logonBonus;
        }
    }

    private static List<string[]> ReadTable(string path, int columns)
    {
        List<string[]> rows = new List<string[]>();
        TextAsset asset = Resources.Load(path) as TextAsset;
        if (asset == null)
        {
            Debug.LogError("Cannot find " + path);
            return rows;
        }
        string[] lines = asset.text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            string[] cells = lines[i].TrimEnd('\r').Split('\t');
            if (cells.Length >= columns)
            {
                rows.Add(cells);
            }
        }
        return rows;
    }
}
