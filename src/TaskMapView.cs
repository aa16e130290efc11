using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds a horizontal strip of chapter maps and gives access to their task points. InitialTaskData
/// must run before GetTaskPoint or GetDefaultTaskPoint, because it creates the chapter list they
/// read.
/// </summary>
public class TaskMapView : MonoBehaviour
{
    public Transform chapterWrapper;
    public GameObject prefabChapter1;
    public GameObject prefabChapter2;
    List<MissionChapterView> _chapterList;

    public int seriesIndex = 1;
    public int chapterAmount = 7;
    /// <summary>
    /// Chooses a prefab per chapter: 1 picks prefabChapter1 and any other value picks
    /// prefabChapter2. It needs at least chapterAmount entries.
    /// </summary>
    public int[] roadIndexList = new int[7];

    void Awake()
    {
    }

    public EventOnTaskPrefab GetTaskPoint(int chapter, int index)
    {
        // Both arguments are zero-based.
        return _chapterList[chapter].taskItemList[index];
    }

    public EventOnTaskPrefab GetDefaultTaskPoint()
    {
        // GameGlobal's chapter and task numbers are one-based, so 1 is subtracted from each.
        // Chapter 1, task 1 maps to _chapterList[0].taskItemList[0].
        return _chapterList[GameGlobal.currentChapter - 1].taskItemList[GameGlobal.currentTask - 1];
    }

    public void InitialTaskData()
    {
        // An empty array falls back to seven entries that all use the first prefab.
        if (roadIndexList.Length == 0)
        {
            roadIndexList = new int[] { 1, 1, 1, 1, 1, 1, 1 };
        }
        _chapterList = new List<MissionChapterView>();
        for (int i = 0; i < chapterAmount; i++)
        {
            var childRoad = roadIndexList[i] == 1 ? prefabChapter1 : prefabChapter2;
            var mapItem = Instantiate(childRoad).GetComponent<MissionChapterView>();
            mapItem.transform.parent = chapterWrapper;
            // Chapters are spaced 602.6 units apart: x = -125, 477.6, 1080.2 and so on.
            mapItem.transform.localPosition = new Vector3(-125 + 602.6f * i, 0, -1);
            _chapterList.Add(mapItem);
        }
        //for key Task
        for (int i = 0; i < _chapterList.Count; i++)
        {
            // Chapters are numbered from 1 when passed to InitialChapter.
            _chapterList[i].InitialChapter(TaskType.KeyMission, seriesIndex, i + 1);
        }
    }
    void Update()
    {
    }
}
