/*
 * Initialises each task node of a chapter with its 1-based index, then shows a cloud over chapters
 * the player has not reached yet.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionChapterView : MonoBehaviour
{
    public int chapterIndex;

    public List<EventOnTaskPrefab> taskItemList;

    public GameObject cloud;

    private void Awake()
    {
    }

    public void InitialChapter(TaskType type, int series, int chapter)
    {
        for (int i = 0; i < this.taskItemList.Count; i++)
        {
            this.taskItemList[i].Initial(type, series, chapter, i + 1);
        }

        // For example, with progress at series 1, chapter 3, the cloud is hidden on chapters 1–3
        // of series 1 and shown from chapter 4 and on every chapter of series 2.
        if (series < MissionData.currentSeries)
        {
            this.cloud.SetActive(false);
            return;
        }

        if (series == MissionData.currentSeries && chapter <= MissionData.currentChapter)
        {
            this.cloud.SetActive(false);
            return;
        }

        this.cloud.SetActive(true);
    }
}
