/*
 * Static store of mission progress and task lists shared by the mission UI. The current series,
 * chapter and task start at 1 and are replaced from the server's Mission by
 * initialMainMissionData. Task ids are packed decimal numbers from GetTaskIDByIndex; they name
 * level assets and drive unlock checks.
 */
using System.Collections.Generic;
using com.lantevan.mission;

public class MissionData
{
    public static bool hasOpenNextTask = true;

    public static int currentSeries = 1;

    public static int currentChapter = 1;

    public static int currentTask = 1;

    public static List<int> tasksOfBonusCoin;

    public static List<int> tasksOfBonusExp;

    public static List<int> tasksOfBonusWP;

    public static List<int> randomTasks;

    public static List<int> emergencyTasks;

    public static List<int> enventTasks;

    public static bool isEmergencyMissionOpen;

    public static bool isRandomMissionOpen;

    public static bool isEventMissionOpen;

    public static int emergencyMissionID;

    public static TaskType selectedType;

    /// <summary>
    /// Built with selectedType, so the result depends on which mission icon was selected last.
    /// </summary>
    public static int GetUnlockedLevelID()
    {
        return MissionData.GetTaskIDByIndex(MissionData.selectedType, MissionData.currentSeries,
            MissionData.currentChapter, MissionData.currentTask);
    }

    public static ScriptableLevel GetTaskByID(string id)
    {
        // The id becomes part of the asset path; the as-cast yields null when the load returns
        // nothing or another type.
        return DataAssetManager.Load("Data/ScripableLevel/Level_" + id, typeof(ScriptableLevel)) as
            ScriptableLevel;
    }

    public static int GetTaskIDByIndex(TaskType type, int series, int chapter, int taskIndex)
    {
        // For example, type 0, series 1, chapter 3, task 5 gives 100000 + 1000 + 300 + 5 = 101305.
        // Fields stay separate only while taskIndex < 100, chapter < 10 and series < 100.
        return ((int) type + 1) * 100000 + series * 1000 + chapter * 100 + taskIndex;
    }

    public static void initialMainMissionData(Mission data)
    {
        MissionData.currentTask = data.TaskIndex;
        MissionData.currentChapter = data.Chapter;
        MissionData.currentSeries = data.Series;
    }

    public static string GetCountryName(int series)
    {
        // Series is 1-based: series 1 reads entry 0.
        return TextNames.MAP_SERIES_ARRAY[series - 1];
    }

    public static string GetCityName(int cityIndex)
    {
        // Indices above 6 return an empty string. The name table is chosen by
        // GameGlobal.currentSeries, not MissionData.currentSeries, and unknown series fall back to
        // the series 1 table.
        if (cityIndex > 6)
        {
            return string.Empty;
        }

        switch (GameGlobal.currentSeries)
        {
            case 1:
                return TextNames.MAP_SERIES_1_ARRAY[cityIndex];
            case 2:
                return TextNames.MAP_SERIES_2_ARRAY[cityIndex];
            case 3:
                return TextNames.MAP_SERIES_3_ARRAY[cityIndex];
            case 4:
                return TextNames.MAP_SERIES_4_ARRAY[cityIndex];
            case 5:
                return TextNames.MAP_SERIES_5_ARRAY[cityIndex];
            case 6:
                return TextNames.MAP_SERIES_6_ARRAY[cityIndex];
            case 7:
                return TextNames.MAP_SERIES_7_ARRAY[cityIndex];
            default:
                return TextNames.MAP_SERIES_1_ARRAY[cityIndex];
        }
    }
}
