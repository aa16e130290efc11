/*
 * Task detail panel that slides in from above, shows the war point cost and friend choices, and
 * starts a battle on accept. ShowTask fills the panel and tweens it to y = 0 with accept locked;
 * when the tween ends, iTween calls EndOfShow, which unlocks accept and runs the tutorials. Accept
 * first checks war points against the discounted cost, then the PowerTipsUI warning flags. When a
 * flag is set it asks for confirmation through the power window, then plays the war point
 * animation and starts the battle.
 */
using UnityEngine;

public class TaskAndFriendChoose : MonoBehaviour
{
    public BaseButton taskClose;
    public BaseButton accept;
    public NativeTextSprite taskTitle;
    public NativeTextSprite wpCost;
    public FriendsManager friendChooseView;
    public NativeTextSprite descriptionText;

    public WarPointAnimation wpAnimation;
    private Mask _mask;
    private TaskDisplay _taskDisplay;

    public CheckPowerWindow powerWindow;

    private float _heightScale;
    private float _offsetY;

    void Awake()
    {
        var camera2D = SingletonMonoBehaviour<Camera2D>.instance;
        // World units per screen pixel vertically, since the orthographic size is half the view
        // height. For example, size 320 and height 640 give 1.0, so the panel starts 600 units up.
        _heightScale = camera2D.camera.orthographicSize * 2 / camera2D.height;
        _offsetY = 600 * _heightScale;
        taskClose.delegateUpEvent = () =>
        {
            HideTask();
        };

        accept.touchableObject.SetClickEvent(() =>
        {
            SoundManager.GetInstance().Play("button", 1);
            // The cost is rounded up after the discount. For example, 5 WP at a rate of 0.5 needs
            // 3.
            if (UserInformation.warPoint >= Mathf.CeilToInt(GameGlobal.selectedTask.costWP * NoticeAndActivityData.wpCostPercent))
            {

                CheckPower();
            }
            else
            {
                // With too few war points, the add-points window opens instead.
                AddPowerWindow.GetInstance().Show();
            }
        });
    }

    private Mask mask
    {
        get
        {
            if (_mask == null)
            {
                _mask = this.GetComponent<Mask>();
            }
            return _mask;
        }
    }

    public TaskDisplay taskDisplay
    {
        get
        {
            if (_taskDisplay == null)
            {
                _taskDisplay = transform.Find("TaskDetails").GetComponent<TaskDisplay>();
            }
            return _taskDisplay;
        }
    }

    private void CheckPower()
    {
        if (PowerTipsUI.gunWarning || PowerTipsUI.deviceWarning)
        {
            accept.touchableObject.isTouchAble = true;//warning maybe can not receive event
            // The fight starts only from the power window's confirm callback.
            powerWindow.Show(() =>
            {
                Fight();
            });
        }
        else
        {
            Fight();
        }
    }

    void Fight()
    {
        // Both buttons stay locked during the war point animation, so a second tap cannot start
        // another battle. They unlock in the callback.
        taskClose.touchableObject.isTouchAble = false;
        accept.touchableObject.isTouchAble = false;
        StartCoroutine(wpAnimation.PlayAnimation(() =>
            {
                GameGlobal.BeginNewBattle();
                accept.touchableObject.isTouchAble = true;
                taskClose.touchableObject.isTouchAble = true;
            }));
    }

    /// <summary>
    /// 展开任务选项和朋友选项
    /// </summary>
    public void ShowTask()
    {
        if (NoticeAndActivityData.wpCostPercent != 1)
        {
            // Green cost text marks a cost multiplier other than 1.
            wpCost.textMesh.Color = Color.green;
        }
        else
        {
            wpCost.textMesh.Color = Color.white;
        }
        wpCost.text = "Need: " + Mathf.CeilToInt(PowerData.gamingData[GameGlobal.currentTaskID].wpCost * NoticeAndActivityData.wpCostPercent).ToString();
        if (AdControl.instance != null)
        {
            AdControl.instance.HideSliderAd();
        }

        gameObject.SetActive(true);
        // The chapter is stored 1-based, hence the - 1 for the city lookup.
        taskTitle.text = MissionData.GetCityName(GameGlobal.currentChapter - 1) + " " + GameGlobal.currentTask;
        transform.position = new Vector3(0, _offsetY, -210);
        accept.touchableObject.isTouchAble = false;
        // Early in the tutorial, before level 101102 is unlocked, placeholder text replaces the
        // friend list.
        if (TutorialsControler.GetCurrentStep() <= 4 && MissionData.GetUnlockedLevelID() < 101102)
        {
            descriptionText.text = "No comrades found. Still connecting ... ";
            descriptionText.gameObject.SetActive(true);
        }
        else
        {
            descriptionText.gameObject.SetActive(false);
            friendChooseView.ShowFriends();
        }

        // iTween calls EndOfShow on this object by name when the slide finishes.
        iTween.MoveTo(gameObject, iTween.Hash("y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.4f, "oncomplete", "EndOfShow"));
    }

    private void ShowTutorial()
    {
        TutorialsControler.ShowBigTutorial(5, PersonType.COMMANDER, () =>
           {
               TutorialsControler.ShowSmallTutorial(5, PersonType.COMMANDER, friendChooseView.GetFriendItem(0).fpBottom.rectangle, () =>
                   {
                       TutorialsControler.ShowSmallTutorial(5, PersonType.COMMANDER, accept.rectangle, () =>
                           {
                               TutorialsControler.NextStep();
                           },false);
                   },true);
           },true);
        // At tutorial step 3 there is an extra pointer at accept, which advances the step when
        // done.
        if (TutorialsControler.GetCurrentStep() == 3)
        {
            TutorialsControler.ShowSmallTutorial(TutorialsControler.GetCurrentStep(), PersonType.COMMANDER, accept.rectangle, () =>
            {
                TutorialsControler.NextStep();
            }, false);
        }
    }

    private void ShowTriggerTuto()
    {
        // Reads the _taskDisplay field directly, so the taskDisplay property must have been read
        // first, as callers do before ShowTask.
        _taskDisplay.GetComponent<PowerTipsUI>().ShowTriggerTuto();

    }

    void EndOfShow()
    {
        accept.touchableObject.isTouchAble = true;
        ShowTutorial();
        ShowTriggerTuto();
    }

    public void HideTask()
    {
        // Slides up to y = 500, then EndOfHide deactivates the panel.
        iTween.MoveTo(gameObject, iTween.Hash("y", 500, "easetype", iTween.EaseType.easeInBack, "time", 0.4f, "oncomplete", "EndOfHide"));
    }

    void EndOfHide()
    {
        gameObject.SetActive(false);
    }

    private void OnDestroy()
    {

    }
}
