/*
 * A tappable map node for one mission task. Initial builds the task id from type, series, chapter
 * and index, then picks the Locked, UnLocked or Finished icon by comparing against MissionData's
 * current progress. A touch that moved more than 10 units is treated as a drag and ignored. Before
 * tutorial step 16 only the current unlocked task can be entered; otherwise the node passes itself
 * to MissionUIControler.SelectTask.
 */
using System;
using UnityEngine;

public class EventOnTaskPrefab : MonoBehaviour
{
    [HideInInspector]
    public GameObject selectedAnimation;

    [HideInInspector]
    public TaskDisplay details;

    [HideInInspector]
    public int index;

    [HideInInspector]
    public bool hasBonus;

    public Sprite taskImage;

    /// <summary>
    /// Indexed by state: 0 locked, 1 unlocked, 2 finished, so at least three regions are needed.
    /// </summary>
    public TextureRegion[] taskIcons;

    public Action delegateClick;

    private TouchableObject _touchobj;

    /// <summary>
    /// Returned by GetTaskId until Initial assigns the computed id.
    /// </summary>
    private int _taskId = 101101;

    public int GetTaskId()
    {
        return this._taskId;
    }

    private void Awake()
    {
        this._touchobj = this.taskImage.touchableObject;
        // The touch area is set to 60 × 100 in code.
        this._touchobj.rectangle.Size = new Vector2(60f, 100f);
        this._touchobj.SetClickEvent(delegate(TouchWrapper w)
        {
            // Compares the press and release positions; more than 10 units apart counts as a drag,
            // not a tap.
            if (Vector2.Distance(w.downPosition, w.position) > 10f)
            {
                return;
            }

            // GetUnlockedLevelID builds its id from MissionData.selectedType, not from this node's
            // type.
            if (TutorialsControler.GetCurrentStep() < 16 &&
                this._taskId != MissionData.GetUnlockedLevelID())
            {
                TipsWordsView.GetInstance().Show("You can't enter a mission until you've finished the tutorial.",
                    TipsColor.Red);
                return;
            }

            SoundManager.GetInstance().Play("select_task", 1f);
            MissionUIControler.SelectTask(this);
        });
    }

    private void SetTaskId(int id)
    {
        this._taskId = id;
    }

    private void SetTaskState(TaskState state)
    {
        switch (state)
        {
            case TaskState.Locked:
                // Locked nodes ignore touches, so the tap handler never runs for them.
                this._touchobj.isTouchAble = false;
                this.taskImage.SetImageRegion(this.taskIcons[0]);
                break;
            case TaskState.UnLocked:
                this._touchobj.isTouchAble = true;
                this.taskImage.SetImageRegion(this.taskIcons[1]);
                break;
            case TaskState.Finished:
                this._touchobj.isTouchAble = true;
                this.taskImage.SetImageRegion(this.taskIcons[2]);
                break;
        }
    }

    /// <summary>
    /// taskIndex is 1-based. The node starts Locked and later checks override that state. Only
    /// KeyMission tasks are evaluated, so other types stay Locked.
    /// </summary>
    public void Initial(TaskType type, int series, int chapter, int taskIndex)
    {
        this.SetTaskId(MissionData.GetTaskIDByIndex(type, series, chapter, taskIndex));
        this.SetTaskState(TaskState.Locked);
        if (type == TaskType.KeyMission)
        {
            // For example, with progress at series 2, chapter 3, task 4: chapter 3 task 2 is
            // Finished, task 4 is UnLocked, task 5 stays Locked, and chapter 4 stays Locked.
            if (series < MissionData.currentSeries)
            {
                this.SetTaskState(TaskState.Finished);
            }
            else if (series == MissionData.currentSeries)
            {
                if (chapter < MissionData.currentChapter)
                {
                    this.SetTaskState(TaskState.Finished);
                }

                if (chapter == MissionData.currentChapter)
                {
                    if (taskIndex < MissionData.currentTask)
                    {
                        this.SetTaskState(TaskState.Finished);
                    }
                    else if (taskIndex == MissionData.currentTask)
                    {
                        this.SetTaskState(TaskState.UnLocked);
                    }
                }
            }
        }
    }
}
