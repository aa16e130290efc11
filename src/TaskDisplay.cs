/*
 * Holds the task name label and passes task data to the PowerTipsUI on the same object. SetData
 * records the task as current and runs the power check; HideByClose slides the panel up and
 * deactivates it.
 */
using UnityEngine;

public class TaskDisplay : BaseMonoBehaviour
{
    public NativeTextSprite taskName; //副本的任务名

    private PowerTipsUI _tipsView;

    // Use this for initialization
    void Awake()
    {
    }

    void EndOfShow()
    {

    }

    /// <summary>
    /// 通过x按钮关闭
    /// </summary>
    public void HideByClose()
    {
        iTween.MoveBy(gameObject, iTween.Hash("y", 600, "easetype", iTween.EaseType.easeInSine, "time", 0.7f, "oncomplete", "EndOfHide"));
    }

    void EndOfHide()
    {
        gameObject.SetActive(false);
    }

    public void SetData(ScriptableLevel taskData)
    {
        GameGlobal.currentTaskID = taskData.id;
        if (_tipsView == null)
        {
            // Cached on first use.
            _tipsView = gameObject.GetComponent<PowerTipsUI>();
        }

        _tipsView.CheckPower(taskData.id);
    }
}
