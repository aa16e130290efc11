/*
 * Drives the mission screen. It reveals the world map with a sweeping light line, switches between
 * the world map and a per-series task map, and opens the task detail panel when a task is picked.
 * Start waits for mission data from the network, then decides which world-map buttons may appear
 * and plays the reveal. MissionUIControler's static delegates feed SelectMission and SelectTask;
 * they are hooked in Awake and unhooked in OnDestroy. Picking a key mission loads the task maps
 * once into _taskMapList, cross-fades to the chosen one, and marks and walks the character to the
 * current task. Shared state passes through statics such as GameGlobal.currentSeries and
 * GameGlobal.currentTaskID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.lantevan.battle;
using com.lantevan.mission;

public class MissionUIManager : MonoBehaviour
{
    public RectMesh grayBg;
    public GameObject lightLine;
    public GameObject missionPoints;
    public GameObject selectedAnimation;

    public SpriteAnimation walkMan;
    public CloudAnimation cloud;
    public NativeTextSprite cityName;

    public TouchableObject[] keyMissionPoint;//主线 普通 困难所有关卡

    public TouchableObject randomTaskButton;
    public TouchableObject challengeButton;
    public TouchableObject eventButton;
    public TouchableObject endlessButton;
    public TouchableObject backToWorldButton;

    public GameObject missionUI;//任务地图
    public GameObject tasksUI;//每一章有关节点的描述
    public TaskAndFriendChoose taskAndFriend;//副本详细信息（任务详细信息）
    public TitleManager titleWindow;
    public TouchableObject titleButton;
    public GameObject prefabTask;

    public RateWindowControler rateWindow;

    private List<TaskMapView> _taskMapList;//关卡节点列表
    /// <summary>
    /// Zero-based chapter index for the shown task map, set by ShowMissionAnimation. It is the
    /// player's current chapter minus one when the shown series is the current series, otherwise 0.
    /// </summary>
    public static int currentChapter = 0;
    /// <summary>
    /// True while a task map is shown instead of the world map.
    /// </summary>
    private bool _isMapShow;
    /// <summary>
    /// World-map objects that the light-line sweep reveals, in the order added. InitialMissionState
    /// fills this list, and it must run before WorldMapAppearAnimation.
    /// </summary>
    private List<GameObject> _pointList = new List<GameObject>();
    /// <summary>
    /// Cached half width of the light line; 0 means it has not been measured yet.
    /// </summary>
    private float _lineX;
    /// <summary>
    /// Number of series whose world-map points may be revealed. It is set from
    /// MissionData.currentSeries once data arrives and clamped to keyMissionPoint.Length.
    /// </summary>
    private int _seriesAmount = 1;

    private void Awake()
    {
        _isMapShow = false;
        tasksUI.SetActive(false);
        _taskMapList = new List<TaskMapView>();
        // This button and the back event set in ShowSubMission both return to the world through
        // ShowWorld.
        backToWorldButton.SetClickEvent((w) => { ShowWorld(); });
        titleButton.SetClickEvent(() => { titleWindow.Show(); });
        // Awake runs before Start fetches mission data, so the badge is placed using whatever
        // MissionData.currentSeries holds at this point.
        ShowNewIcon();

        // These are static events. Each handler added here must be removed in OnDestroy, or the
        // event keeps calling into a destroyed object.
        MissionUIControler.delegateOnTaskSelected += SelectTask;
        MissionUIControler.delegateOnMissionSelected += SelectMission;
    }

    private void ShowWorld()
    {
        // Undoes the open-window state set in ShowSubMission, so the back key no longer treats a
        // window as open.
        BackController.hasWindowOpen = false;
        _isMapShow = false;
        SoundManager.GetInstance().Play("back_to_mission", 1);
        StartCoroutine(ShowWorldAnimation());
        missionUI.SetActive(true);
        // Hides the selection marker that SelectTask or AutoToCurrentTask parented under a task
        // image.
        selectedAnimation.SetActive(false);
    }

    private void ShowNewIcon()
    {
        GameObject newWarning = Instantiate(PrefabAssetManager.Load("Local/CommonUI/NewIcon", typeof(GameObject), false)) as GameObject;
        // Series numbers are 1-based, so series 1 puts the badge on element 0 of keyMissionPoint.
        newWarning.transform.parent = keyMissionPoint[MissionData.currentSeries - 1].transform;
        newWarning.transform.localPosition = new Vector3(40, 40, -2);
    }

    private float lineX
    {
        get
        {
            if (_lineX == 0)
            {
                // The half width is measured on first read and cached. If the real width is 0, it
                // is measured again on every read.
                _lineX = lightLine.GetComponent<Rectangle>().Size.x / 2;
            }
            return _lineX;
        }
    }

    //函数说明 ：进入副本选择界面，并播放世界任务地图动画 
    IEnumerator WorldMapAppearAnimation()
    {
        missionPoints.SetActive(true);
        SoundManager.SetPlayMode(true);
        SoundManager.GetInstance().Play("mission_appear", 1);
        // x runs from 0 to 1 at 0.7 per second, so the sweep takes about 1.43 seconds.
        float x = 0;
        while (x < 1)
        {
            x += Time.deltaTime * 0.7f;
            // Moves the left edge of the gray overlay's visible part to x as the sweep advances.
            grayBg.Part = new Rect(x, 0, 1, 1);
            // The line travels from the background's left edge (x = 0) to its right edge (x = 1),
            // shifted left by its own half width, and sits one unit closer in z. For example, with
            // background width 960 at x = 0.5, its position is 0 - lineX.
            lightLine.transform.position = new Vector3(grayBg.OrginalSize.x / 2 * (-1 + x * 2) - lineX, 0, grayBg.transform.position.z - 1);

            for (int i = 0; i < _pointList.Count; i++)
            {
                // A point turns on once it is more than 10 units left of the line. Nothing here
                // hides a point again.
                if (_pointList[i].transform.position.x < lightLine.transform.position.x - 10)
                {
                    _pointList[i].SetActive(true);
                }
            }

            // Yielding 0 waits one frame.
            yield return 0;
        }
        // The loop has ended with x ≥ 1, so the overlay and the line are turned off.
        SoundManager.SetPlayMode(false);
        lightLine.SetActive(false);
        grayBg.gameObject.SetActive(false);
    }


    private void SelectMission(int series)
    {
        // Branches on the globally selected type. The series argument is used only by the
        // key-mission branch.
        switch (MissionData.selectedType)
        {
            case TaskType.KeyMission://主线关卡内部
                ShowSubMission(series);
                break;
            case TaskType.RandomMission://随机任务
                cityName.text = "Random Mission";
                break;
            case TaskType.ChanllengeMission://紧急任务
                cityName.text = "Emergency";
                break;
            case TaskType.EventMission://活动任务
                cityName.text = "Event";
                break;
            case TaskType.EndlessMission://无敌的恶意
                // Endless mode skips the map and opens the task with the fixed ID 510101 directly
                // in the detail panel.
                taskAndFriend.taskDisplay.SetData(MissionData.GetTaskByID("510101"));
                taskAndFriend.ShowTask();
                break;
            default:
                // Any other type falls back to the map of series 1.
                ShowSubMission(1);
                break;
        }
    }



    private void LoadMissionMap(int series)
    {
        // Maps load only once. Later calls keep the existing list whatever series they pass.
        if (_taskMapList.Count != 0)
        {
            return;
        }
        List<GameObject> prefabMaps = new List<GameObject>();
        for (int i = 1; i <= 1; i++)
        {
            // The first series map comes from local assets.
            GameObject go = PrefabAssetManager.Load("Local/MissionMap/TaskMap_" + i.ToString(), typeof(GameObject), false) as GameObject;
            if (go != null)
            {
                prefabMaps.Add(go);
            }
        }

        // Maps for series 2 up to _seriesAmount are loaded from external assets, but only when the
        // series argument is above 1. Prefabs that fail to load are skipped.
        if (series > 1)
        {
            for (int i = 2; i <= _seriesAmount; i++)
            {
                GameObject go = PrefabAssetManager.Load("External/MissionMap/TaskMap_" + i.ToString(), typeof(GameObject), true) as GameObject;
                if (go != null)
                {
                    prefabMaps.Add(go);
                }
            }
        }
        

        for (int i = 0; i < prefabMaps.Count; i++)
        {
            // Each map is parented under tasksUI at local z -1 and added to the list before
            // InitialTaskData runs.
            TaskMapView map = Instantiate(prefabMaps[i]).GetComponent<TaskMapView>();
            map.transform.parent = tasksUI.transform;
            map.transform.localPosition = new Vector3(0, 0, -1f);
            _taskMapList.Add(map);
            map.InitialTaskData();
        }
    }

    // Use this for initialization
    void Start()
    {
        // In test mode the points are set up with no data fetch and no reveal animation.
        if (GameGlobal.isTest)
        {
            InitialMissionState();
        }
        else
        {
            // The rest waits for the mission data callback. MissionData must be initialized before
            // _seriesAmount is read, and InitialMissionState must fill _pointList before the
            // reveal coroutine starts.
            NetworkCenter.GetMissionData((obj) =>
                {
                    MissionData.initialMainMissionData(obj.Mission);
                    _seriesAmount = MissionData.currentSeries;
                    InitialMissionState();
                    StartCoroutine(WorldMapAppearAnimation());
                    // Opening on the world map selects the player's newest series and unlocked
                    // task. Any other requested view opens the map of GameGlobal.currentSeries
                    // directly, then resets the request to WorldMap so later visits open on the
                    // world.
                    if(MissionUIControler.toMissionType == MissionUIType.WorldMap) 
                    {
                        GameGlobal.currentSeries = MissionData.currentSeries;
                        GameGlobal.currentTaskID = MissionData.GetUnlockedLevelID();
                    }
                    else 
                    {
                        ShowSubMission(GameGlobal.currentSeries);
                        MissionUIControler.toMissionType = MissionUIType.WorldMap;
                    }


                    // Refreshes the player's war points from the server.
                    NetworkCenter.UpdateWP(UpdateWPType.UpdateWP, (rsp) => { UserInformation.warPoint = rsp.WarPoint; });

                    // The last pointer in this chain reads _taskMapList[0], so a task map must be
                    // loaded before that step is reached.
                    ShowTutorial();
                });
        }
    }


    /// <summary>
    /// 选择任务
    /// </summary>
    private void SelectTask(EventOnTaskPrefab task)
    {
        // SetData below also writes GameGlobal.currentTaskID, from the task data it is given.
        GameGlobal.currentTaskID = task.GetTaskId();
        selectedAnimation.SetActive(true);
        // The selection marker is reparented under the tapped task's image and centred on it.
        selectedAnimation.transform.parent = task.taskImage.transform;
        selectedAnimation.transform.localPosition = new Vector3(0, 0, 1);
        taskAndFriend.taskDisplay.SetData(MissionData.GetTaskByID(GameGlobal.currentTaskID.ToString()));

        taskAndFriend.ShowTask();
    }

    private void AutoToCurrentTask()
    {
        // Only key missions have a default task point to mark. _taskMapList is indexed by
        // currentSeries - 1, so that map must already be loaded.
        if (MissionData.selectedType == TaskType.KeyMission)
        {
            EventOnTaskPrefab task = _taskMapList[GameGlobal.currentSeries - 1].GetDefaultTaskPoint();
            selectedAnimation.SetActive(true);
            selectedAnimation.transform.parent = task.taskImage.transform;
            selectedAnimation.transform.localPosition = new Vector3(0, 0, 1);
            StartCoroutine(PlayWalkManCoroutine());
        }



    }

    private IEnumerator PlayWalkManCoroutine()
    {
        // Parenting first makes the final localPosition in the walking branch relative to the
        // target task's image.
        walkMan.transform.parent = _taskMapList[GameGlobal.currentSeries - 1].GetDefaultTaskPoint().taskImage.transform;
        // The walk plays only for a newly opened task that is not the first of its chapter,
        // because it starts from the previous task point.
        if (MissionData.hasOpenNextTask && MissionData.currentTask != 1)
        {
            walkMan.Play("run", SpriteAnimation.PlayMode.FORWARD);
            // currentTask is 1-based, so currentTask - 2 is the zero-based index of the previous
            // task. For example, current task 3 starts from point index 1. Both points are offset
            // 30 units up and -5 in z.
            Vector3 beginPos = _taskMapList[GameGlobal.currentSeries - 1].GetTaskPoint(MissionData.currentChapter - 1, MissionData.currentTask - 2).taskImage.transform.position + new Vector3(0, 30, -5);
            Vector3 endPos = _taskMapList[GameGlobal.currentSeries - 1].GetDefaultTaskPoint().taskImage.transform.position + new Vector3(0, 30, -5);
            // Using the end point's z keeps the figure in one layer while it moves.
            beginPos.z = endPos.z;
            walkMan.transform.position = beginPos;

            // The figure walks only rightward. If the previous point is at or right of the target,
            // it snaps straight to the target.
            if (beginPos.x < endPos.x)
            {
                iTween.MoveBy(walkMan.gameObject, iTween.Hash("easetype", iTween.EaseType.linear, "amount", endPos - beginPos, "time", 0.9f));
                // Waits 1 s, a little longer than the 0.9 s tween, before snapping into place.
                yield return new WaitForSeconds(1);
            }
            walkMan.transform.localPosition = new Vector3(0, 30, -5);
            walkMan.Play("idle", SpriteAnimation.PlayMode.FORWARD);
            // Cleared so the walk plays once per newly opened task.
            MissionData.hasOpenNextTask = false;
        }
        else
        {
            Vector3 endPos = _taskMapList[GameGlobal.currentSeries - 1].GetDefaultTaskPoint().taskImage.transform.position;
            // Without a walk, the figure stands 20 units above the point, compared with 30 after a
            // walk.
            walkMan.transform.position = endPos + new Vector3(0, 20, -5);
            walkMan.Play("idle", SpriteAnimation.PlayMode.FORWARD);
        }
    }

    private void InitialMissionState()
    {
        // The clamp keeps the loop below within keyMissionPoint.
        if (_seriesAmount > keyMissionPoint.Length)
        {
            _seriesAmount = keyMissionPoint.Length;
        }
        // Every key point starts hidden, and only the first _seriesAmount are queued for the
        // reveal. For example, with 5 points and _seriesAmount 2, points 0 and 1 are revealed.
        for (int i = 0; i < keyMissionPoint.Length; i++)
        {
            if (i < _seriesAmount)
            {
                _pointList.Add(keyMissionPoint[i].gameObject);
            }
            keyMissionPoint[i].gameObject.SetActive(false);
        }

        // Each optional button is always hidden here and queued for the reveal only when its mode
        // is open.
        if (MissionData.isEmergencyMissionOpen)
        {
            _pointList.Add(challengeButton.gameObject);
        }
        challengeButton.gameObject.SetActive(false);

        if (MissionData.isEventMissionOpen)
        {
            _pointList.Add(eventButton.gameObject);
        }
        eventButton.gameObject.SetActive(false);

        if (MissionData.isRandomMissionOpen)
        {
            _pointList.Add(randomTaskButton.gameObject);
        }
        randomTaskButton.gameObject.SetActive(false);

        // The endless button is hidden and never queued, so the reveal does not show it.
        endlessButton.gameObject.SetActive(false);

    }

    private void ShowTutorial()
    {
        // Chains the tutorial for step 3: a dialog, a pointer at the first world point, another
        // dialog, then a pointer at the first task of the first map. Each step starts in the
        // previous step's callback.
        TutorialsControler.ShowBigTutorial(3, PersonType.COMMANDER, () =>
            {
                TutorialsControler.ShowSmallTutorial(3, PersonType.COMMANDER, keyMissionPoint[0].rectangle, () =>
                    {
                        TutorialsControler.ShowBigTutorial(3, PersonType.COMMANDER, () =>
                            {                             
                                TutorialsControler.ShowSmallTutorial(3, PersonType.COMMANDER, _taskMapList[0].GetTaskPoint(0, 0).taskImage.rectangle, () =>
                                    {
                                    }, false);
                            },true);
                    }, false);
            },true);
    }

    private void ShowSubMission(int series = 1)
    {
        _isMapShow = true;
        BackController.hasWindowOpen = true;
        // The back key closes the innermost open layer first: the power window, then the task
        // panel, then the map itself, returning to the world.
        BackController.SetBackEvent(() =>
            {
                if (taskAndFriend.powerWindow.gameObject.activeSelf)
                {
                    taskAndFriend.powerWindow.Hide();
                }
                else if (taskAndFriend.gameObject.activeSelf)
                {
                    taskAndFriend.HideTask();
                }
                else
                {
                    ShowWorld();
                }
            });
        // Maps are loaded using the player's current series. The series argument only chooses
        // which loaded map is shown.
        LoadMissionMap(MissionData.currentSeries);
        StartCoroutine(ShowMissionAnimation(series));
    }

    IEnumerator ShowMissionAnimation(int series)
    {
        // All maps are hidden first so that only the chosen one ends up active.
        for (int i = 0; i < _taskMapList.Count; i++)
        {
            _taskMapList[i].gameObject.SetActive(false);
        }

        // Clamps to the maps that are loaded. For example, asking for series 3 when one map is
        // loaded shows series 1.
        if (_taskMapList.Count < series)
        {
            series = _taskMapList.Count;
        }

        GameGlobal.currentSeries = series;


        if (series == MissionData.currentSeries)
        {
            currentChapter = MissionData.currentChapter - 1;
        }
        else
        {
            currentChapter = 0;
        }


        _taskMapList[series - 1].gameObject.SetActive(true);

        // Hands the active map to the SlideList on tasksUI.
        tasksUI.GetComponent<SlideList>().Initial(_taskMapList[series - 1].gameObject);
        StartCoroutine(cloud.Play());

        // Cross-fade. The world fades out over 1 s; after 0.5 s, tasksUI is switched on and fades
        // in while missionUI is switched off.
        StartCoroutine(AnimationForCoroutine.RectMeshFadeOut(missionUI.transform, 1f, 1f, 0f));
        yield return new WaitForSeconds(0.5f);
        tasksUI.SetActive(true);
        missionUI.SetActive(false);
        StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(tasksUI.transform, 1f, 0f, 1f));
        yield return new WaitForSeconds(0.5f);

        // The rate prompt appears only when rating is requested and the player has not rated yet.
        if (PlayerPrefControler.needRated == 1 && PlayerPrefControler.haveRated == 0)
        {
            rateWindow.Show();
        }

        // Tutorials and the auto-marker run only after the fade, once the chosen map is active.
        ShowTaskTutorial();
        AutoToCurrentTask();
    }

    IEnumerator ShowWorldAnimation()
    {
        StartCoroutine(cloud.Play());
        // Reverse of ShowMissionAnimation, with 0.5 s fades.
        StartCoroutine(AnimationForCoroutine.RectMeshFadeOut(tasksUI.transform, 0.5f, 1f, 0f));

        yield return new WaitForSeconds(0.5f);
        tasksUI.SetActive(false);
        missionUI.SetActive(true);
        StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(missionUI.transform, 0.5f, 0f, 1f));

        // The final wait lets the fade-in finish before the coroutine ends.
        yield return new WaitForSeconds(0.5f);
    }

    private void ShowTaskTutorial()
    {
        // The first-fail tip appears once, only from tutorial step 16 on. Its flag is set in
        // memory and also saved to PlayerPrefs under "first_fail".
        if (PlayerPrefControler.firstFail == 0 && TutorialsControler.GetCurrentStep() >= 16)
        {
            TutorialMask.GetInstance().Show(PersonType.COMMANDER, TextNames.FAIL_MISSION_TIPS_ARRAY[0], TextNames.FAIL_MISSION_TIPS_ARRAY[1], () =>
                {
                    PlayerPrefControler.firstFail = 1;
                    PlayerPrefs.SetInt("first_fail", 1);
                },true);
        }

        // Pointer for tutorial step 5, aimed at the second task of the first chapter in the first
        // map.
        TutorialsControler.ShowSmallTutorial(5, PersonType.COMMANDER, _taskMapList[0].GetTaskPoint(0, 1).taskImage.rectangle, null, false);

    }


    private void OnDestroy()
    {
        // Removes the handlers added in Awake.
        MissionUIControler.delegateOnTaskSelected -= SelectTask;
        MissionUIControler.delegateOnMissionSelected -= SelectMission;
    }
}
