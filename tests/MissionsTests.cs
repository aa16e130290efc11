using System;
using System.Collections.Generic;
using com.lantevan.logon;
using UnityEngine;
using Xunit;
using static ScriptParts;

/// <summary>
/// The mission screens: world map, stages, helpers, daily tasks, activities, titles, friends,
/// tutorials and the common popups.
/// </summary>
public class MissionsTests : IDisposable
{
    /// <summary>
    /// Runs before every test: it clears engine and user state, gives the guest a fresh identity
    /// and prepares the shared sound manager.
    /// </summary>
    public MissionsTests()
    {
        // Clears what the previous test left in the engine, such as registered assets and touches.
        Engine.Reset();
        UserInformation.ResetDelegate();
        // A new random GUID for each test, so each login uses an identifier no earlier test has
        // used.
        PlayerPrefs.SetString("GUID", Guid.NewGuid().ToString());
        // The SoundManager component is on the registered prefab before GetInstance asks for the
        // instance.
        Prefab("Local/CommonUI/SoundManager").AddComponent<SoundManager>();
        SoundManager.GetInstance();
    }

    /// <summary>
    /// Puts back the helper and title the screens chose, which the battle reads, and the tutorial
    /// step, so that the next test starts as a new game would.
    /// </summary>
    public void Dispose()
    {
        GameGlobal.usingTitle = TitleType.None;
        GameGlobal.helpTitle = TitleType.None;
        GameGlobal.helpTitleLevel = 1;
        // -1 means no helper is chosen, the state before any helper has been tapped.
        GameGlobal.partnerId = -1;
        // The discount test taps a helper, which sets both this and partnerId.
        NetWorkData.carryFriend = null;
        TutorialsControler.SetStep(100);
        // Removes the War Points discount that the discount test adds to the shared server, so
        // other tests see the full stage cost.
        GameServer.Server.activities.RemoveAll(a => a.Type == 5);
    }

    /// <summary>
    /// A new guest logs in and loads the game data, as the logon page does.
    /// </summary>
    private static void LogIn(Action<GameServer.PlayerRecord> prepare = null)
    {
        // Each request is followed by Engine.Frame before the next step reads its result.
        NetworkCenter.Login(null, true, false, false);
        Engine.Frame();
        // prepare runs after the guest record exists and before InitialGameData, so the game data
        // it loads already has the test's edits (taskIndex, warPoint, chapter, title levels).
        if (prepare != null)
        {
            prepare(GameServer.Server.GetRecord(UserInformation.userID));
        }
        NetworkCenter.InitialGameData(null, false);
        Engine.Frame();
        // Fetches the helper companions that the friend lists and the stage panel show.
        NetworkCenter.GetBattleCompanionFriends();
        Engine.Frame();
    }

    /// <summary>
    /// An inactive object, so that its scripts wake once the test has set their fields.
    /// </summary>
    private static GameObject Node(string name, Transform parent = null)
    {
        GameObject node = new GameObject(name);
        // Only a root is made inactive; a child follows its parent's active state, so a whole tree
        // wakes when its root is activated.
        if (parent == null)
        {
            node.SetActive(false);
        }
        else
        {
            // Setting the parent through the property keeps the world position, so the local
            // position is reset to place the child at its parent's origin.
            node.transform.parent = parent;
            node.transform.localPosition = Vector3.zero;
        }
        return node;
    }

    /// <summary>
    /// Adds a child node holding a new component of type T and returns that component.
    /// </summary>
    private static T Child<T>(string name, Transform parent) where T : Component
    {
        return Node(name, parent).AddComponent<T>();
    }

    private static TextureRegion Region()
    {
        // A 10 by 10 texture region, used wherever a script needs an image but the picture does
        // not matter.
        TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();
        region.size = new Vector2(10, 10);
        return region;
    }

    /// <summary>
    /// An image switch with four regions, enough for the icon indexes the screens use.
    /// </summary>
    private static ImageSwitch Icons(string name, Transform parent)
    {
        ImageSwitch image = Child<Sprite>(name, parent).gameObject.AddComponent<ImageSwitch>();
        image.icons = new List<TextureRegion> { Region(), Region(), Region(), Region() };
        return image;
    }

    /// <summary>
    /// Builds an activity bonus; SetActivityData and the server read only its Type and Value here.
    /// </summary>
    private static Activity Bonus(int type, double value)
    {
        Activity activity = new Activity();
        activity.Type = type;
        activity.Value = value;
        return activity;
    }

    [Fact]
    public void ActivityBonusesSetTheirMultipliersAndEndedOnesGoBackToOne()
    {
        // After login the server's event data gives one free gacha.
        LogIn();
        NetworkCenter.GetEventData();
        Engine.Frame();
        Assert.Equal(1, NoticeAndActivityData.freeGachaCount);

        // The asserts below pair type 5 with wpCostPercent, type 14 with friendPointPercent and
        // type 1 with freeGachaCount; coinsAddPercent stays at 1 because no type 6 bonus is
        // listed.
        NoticeAndActivityData.activityList = new List<Activity> { Bonus(5, 0.5), Bonus(14, 2), Bonus(1, 3) };
        NoticeAndActivityData.SetActivityData();
        Assert.Equal(0.5f, NoticeAndActivityData.wpCostPercent);
        Assert.Equal(2f, NoticeAndActivityData.friendPointPercent);
        Assert.Equal(3, NoticeAndActivityData.freeGachaCount);
        Assert.Equal(1f, NoticeAndActivityData.coinsAddPercent);

        // A second list that leaves out the earlier bonuses: their values go back to 1 (or 0 for
        // the gacha count), and only the type 6 coin bonus takes effect.
        NoticeAndActivityData.activityList = new List<Activity> { Bonus(6, 1.5) };
        NoticeAndActivityData.SetActivityData();
        Assert.Equal(1f, NoticeAndActivityData.wpCostPercent);
        Assert.Equal(1.5f, NoticeAndActivityData.coinsAddPercent);
        Assert.Equal(0, NoticeAndActivityData.freeGachaCount);
    }

    [Fact]
    public void FriendsListShowsTheCompanions()
    {
        LogIn();
        // Set before fetching the companions and put back to 0 at the end of the test, since
        // Dispose does not reset it.
        NetWorkData.facebookLogin = 1;
        NetworkCenter.GetBattleCompanionFriends();
        Engine.Frame();
        // The row is both registered under an asset path and assigned as prefabFriend, and its own
        // components are filled before the viewer copies it.
        GameObject row = new GameObject("FriendUnit");
        Engine.RegisterAsset("Test/FriendUnit", row);
        FriendUnit unit = row.AddComponent<FriendUnit>();
        unit.userName = Child<NativeTextSprite>("Name", row.transform);
        unit.userLevel = Child<NativeTextSprite>("Level", row.transform);
        unit.image = Icons("Image", row.transform);
        // The panel stays inactive until every field is set; activating it then wakes
        // FriendsViewer with a full setup.
        GameObject panel = Node("FriendsViewer");
        FriendsViewer viewer = panel.AddComponent<FriendsViewer>();
        panel.AddComponent<TouchableObject>();
        viewer.prefabFriend = row;
        viewer.friendsWrapper = Child<UIContainer>("List", panel.transform);
        viewer.warningUI = Node("Warning", panel.transform);
        viewer.warningText = Child<NativeTextSprite>("WarningText", panel.transform);

        panel.SetActive(true);
        Assert.False(viewer.warningUI.activeSelf);
        // One row for each companion, and the warning stays hidden because the list is not empty.
        Assert.Equal(NetWorkData.BattleCompanionFriends.Count, viewer.friendsWrapper.Count);
        FriendUnit first = viewer.friendsWrapper[0].GetComponent<FriendUnit>();
        Assert.True(first.gameObject.activeSelf);
        Assert.Equal(NetWorkData.BattleCompanionFriends[0].info.NickName, first.Name);
        // The level label is "Lv." followed by the companion's level, for example "Lv.7" for level
        // 7.
        Assert.Equal("Lv." + NetWorkData.BattleCompanionFriends[0].info.Level, first.Level);
        NetWorkData.facebookLogin = 0;
    }

    // ---------- scene builders ----------

    private static void Tap(float x, float y)
    {
        // A tap takes two frames, a Began touch and then an Ended touch at the same point.
        Engine.SetTouches(At(x, y, TouchPhase.Began));
        Engine.Frame();
        Engine.SetTouches(At(x, y, TouchPhase.Ended));
        Engine.Frame();
    }

    /// <summary>
    /// A swipe takes three frames: Began at fromX, Moved at the midpoint and Ended at toX;
    /// Swipe(100, -100, 150) passes through x = 0.
    /// </summary>
    private static void Swipe(float fromX, float toX, float y)
    {
        Engine.SetTouches(At(fromX, y, TouchPhase.Began));
        Engine.Frame();
        Engine.SetTouches(At((fromX + toX) / 2, y, TouchPhase.Moved));
        Engine.Frame();
        Engine.SetTouches(At(toX, y, TouchPhase.Ended));
        Engine.Frame();
    }

    /// <summary>
    /// A prefab the game loads by path: registered first, so that only its instances wake.
    /// </summary>
    private static GameObject Prefab(string path)
    {
        // The prefab object is registered under its path so that code loading that path gets this
        // object.
        GameObject prefab = new GameObject(path);
        Engine.RegisterAsset(path, prefab);
        return prefab;
    }

    private static TextureRegion[] Regions(int count)
    {
        TextureRegion[] regions = new TextureRegion[count];
        for (int i = 0; i < count; i++)
        {
            regions[i] = Region();
        }
        return regions;
    }

    /// <summary>
    /// A touch area with its size set on its rectangle, placed one unit off its parent along z;
    /// tests tap it at (x, y) when its parent sits at the origin.
    /// </summary>
    private static TouchableObject Button(string name, Transform parent, float x, float y, float width = 80, float height = 40)
    {
        TouchableObject button = Child<TouchableObject>(name, parent);
        button.transform.localPosition = new Vector3(x, y, -1);
        button.rectangle.Size = new Vector2(width, height);
        return button;
    }

    /// <summary>
    /// Same layout as Button, but the BaseButton type that the panels and windows use for their
    /// up-style buttons.
    /// </summary>
    private static BaseButton UpButton(string name, Transform parent, float x, float y)
    {
        BaseButton button = Child<BaseButton>(name, parent);
        button.transform.localPosition = new Vector3(x, y, -1);
        button.rectangle.Size = new Vector2(80, 40);
        return button;
    }

    /// <summary>
    /// The data bundle, bound as the game's loader binds its bundles (it holds no shaders).
    /// </summary>
    private static void BindData()
    {
        // Both bundles are read from the streaming assets folder through file URLs.
        AssetBundle data = new WWW("file://" + Application.streamingAssetsPath + "/Data").assetBundle;
        DataAssetManager.Bind(data);
        ShaderAssetManager.Bind(data);
        // The texture bundle is bound under the common UI texture type.
        TextureAssetManager.Bind(TextureType.UICommon, new WWW("file://" + Application.streamingAssetsPath + "/Texture").assetBundle);
    }

    private static void TutorialMaskPrefab()
    {
        GameObject root = Prefab("Local/CommonUI/TutorialMask");
        // A 2000 by 2000 touch area covers the whole screen, so a tap anywhere reaches the mask
        // while it is shown.
        root.AddComponent<TouchableObject>().rectangle.Size = new Vector2(2000, 2000);
        TutorialMask mask = root.AddComponent<TutorialMask>();
        mask.person = Child<Sprite>("Person", root.transform);
        // Five person textures, one for each portrait the mask can show.
        mask.personTextures = Regions(5);
        mask.mainText = Child<NativeTextSprite>("Main", root.transform);
        mask.smallText = Child<NativeTextSprite>("Small", root.transform);
    }

    private static void ConfirmWindowPrefab()
    {
        GameObject root = Prefab("Local/CommonUI/ConfirmWindow");
        ConfirmWindow window = root.AddComponent<ConfirmWindow>();
        window.words = Child<NativeTextSprite>("Words", root.transform);
        // Tests tap (-60, -60) to confirm and (60, -60) to cancel this window.
        window.okButton = Button("Ok", root.transform, -60, -60);
        window.cancelButton = Button("Cancel", root.transform, 60, -60);
    }

    /// <summary>
    /// The world map scene: a point per series, the stage-map container with its chapter slider,
    /// and the stage map prefab of series 1 (seven chapters of six stages, 80 apart).
    /// </summary>
    private static MissionUIManager MissionScene()
    {
        // The NewIcon prefab is registered, but no component is added to it.
        Prefab("Local/CommonUI/NewIcon");
        GameObject chapter = Prefab("Test/Chapter");
        // A single chapter prefab used for every chapter; its six stage points sit at x = -200,
        // -120, -40, 40, 120 and 200.
        MissionChapterView chapterView = chapter.AddComponent<MissionChapterView>();
        chapterView.cloud = Node("Cloud", chapter.transform);
        chapterView.taskItemList = new List<EventOnTaskPrefab>();
        for (int i = 0; i < 6; i++)
        {
            EventOnTaskPrefab task = Child<EventOnTaskPrefab>("Task" + i, chapter.transform);
            task.transform.localPosition = new Vector3(-200 + 80 * i, 0, -1);
            task.taskImage = Child<Sprite>("Image", task.transform);
            // Each stage image carries a TouchableObject, whose isTouchAble the tests read to tell
            // locked stages from open ones.
            task.taskImage.gameObject.AddComponent<TouchableObject>();
            // Three icons for each stage; the tests compare the shown region with these by index.
            task.taskIcons = Regions(3);
            chapterView.taskItemList.Add(task);
        }
        GameObject map = Prefab("Local/MissionMap/TaskMap_1");
        TaskMapView mapView = map.AddComponent<TaskMapView>();
        mapView.chapterWrapper = Node("Chapters", map.transform).transform;
        // Both chapter prefab fields point to the same object, so every chapter has the same
        // layout.
        mapView.prefabChapter1 = chapter;
        mapView.prefabChapter2 = chapter;

        GameObject root = Node("MissionUI");
        MissionUIManager manager = root.AddComponent<MissionUIManager>();
        manager.missionUI = Node("World", root.transform);
        manager.grayBg = Child<RectMesh>("GrayBg", manager.missionUI.transform);
        manager.lightLine = Child<Rectangle>("LightLine", manager.missionUI.transform).gameObject;
        manager.missionPoints = Node("Points", manager.missionUI.transform);
        // Seven series points 100 apart, from x = -300 for series 1 to x = 300 for series 7; the
        // tests open series 1 by tapping (-300, 0).
        manager.keyMissionPoint = new TouchableObject[7];
        for (int i = 0; i < 7; i++)
        {
            TouchableObject point = Button("Series" + (i + 1), manager.missionPoints.transform, -300 + 100 * i, 0, 60, 60);
            MissionIcon icon = point.gameObject.AddComponent<MissionIcon>();
            icon.series = i + 1;
            icon.icon = Child<Sprite>("Icon", point.transform);
            icon.countryName = Child<NativeTextSprite>("Country", point.transform);
            manager.keyMissionPoint[i] = point;
        }
        manager.randomTaskButton = Button("Random", manager.missionPoints.transform, 0, -150);
        manager.challengeButton = Button("Challenge", manager.missionPoints.transform, 100, -150);
        manager.eventButton = Button("Event", manager.missionPoints.transform, 200, -150);
        manager.endlessButton = Button("Endless", manager.missionPoints.transform, 300, -150);
        manager.tasksUI = Node("Tasks", root.transform);
        // The stage map area takes touches over an 854 by 480 rectangle, which is where the
        // chapter swipe is read.
        manager.tasksUI.AddComponent<TouchableObject>().rectangle.Size = new Vector2(854, 480);
        manager.tasksUI.AddComponent<SlideList>().cityName = Child<NativeTextSprite>("City", root.transform);
        manager.backToWorldButton = Button("Back", root.transform, -380, 200);
        manager.titleButton = Button("TitleButton", root.transform, 380, 200);
        manager.selectedAnimation = Node("Selected", root.transform);
        manager.walkMan = Child<SpriteAnimation>("WalkMan", root.transform);
        manager.cloud = Child<CloudAnimation>("Clouds", root.transform);
        manager.cloud.cloud1 = Node("Cloud1", manager.cloud.transform);
        manager.cloud.cloud2 = Node("Cloud2", manager.cloud.transform);
        manager.cityName = Child<NativeTextSprite>("CityName", root.transform);
        // The stage panel is built under the same root and starts inactive until a stage is
        // picked.
        manager.taskAndFriend = TaskPanel(root.transform);
        return manager;
    }

    private static void TipsWindowPrefab()
    {
        GameObject tips = Prefab("Local/CommonUI/TipsWindow");
        TipsWindow tipsWindow = tips.AddComponent<TipsWindow>();
        tipsWindow.tips = Child<NativeTextSprite>("Tips", tips.transform);
        tipsWindow.smallTips = Child<NativeTextSprite>("SmallTips", tips.transform);
        // Tests tap (0, -40) to press this OK button.
        tipsWindow.okButton = Button("Ok", tips.transform, 0, -40);
        tipsWindow.mask = Button("Mask", tips.transform, 0, 0, 10, 10);
        tipsWindow.bg = Node("Bg", tips.transform);
        tipsWindow.arrow = Node("Arrow", tips.transform);

    }

    /// <summary>
    /// The stage panel: details with the power check, the War Points cost, the helper slots and
    /// the accept and close buttons.
    /// </summary>
    private static TaskAndFriendChoose TaskPanel(Transform parent)
    {
        // The helper card prefab the stage panel fills once for each helper it shows.
        GameObject item = Prefab("Local/Prefabs/UI/mission/FriendCarryItem");
        FriendItem friend = item.AddComponent<FriendItem>();
        friend.iconWrapper = Node("IconWrapper", item.transform);
        friend.userName = Child<NativeTextSprite>("Name", item.transform);
        friend.level = Child<NativeTextSprite>("Level", item.transform);
        friend.titleDescription = Child<NativeTextSprite>("TitleDes", item.transform);
        friend.touchablePlace = Button("Place", item.transform, 0, 0, 140, 160);
        friend.image = Icons("Image", item.transform);
        friend.titleImage = Icons("TitleImage", item.transform);
        friend.titleName = Child<NativeTextSprite>("TitleName", item.transform);
        friend.titleLevel = Child<NativeTextSprite>("TitleLevel", item.transform);
        friend.friendPoint = Child<NativeTextSprite>("FP", item.transform);
        friend.fpBottom = Button("FPBottom", item.transform, 0, -70, 100, 20);
        friend.isFriendTag = Node("FriendTag", item.transform);
        // The power details need the tips window prefab registered before the panel wakes.
        TipsWindowPrefab();
        GameObject panel = Node("TaskAndFriend", parent);
        panel.AddComponent<Mask>();
        TaskAndFriendChoose choose = panel.AddComponent<TaskAndFriendChoose>();
        choose.taskClose = UpButton("Close", panel.transform, 300, 180);
        choose.accept = UpButton("Accept", panel.transform, 250, -180);
        choose.taskTitle = Child<NativeTextSprite>("Title", panel.transform);
        choose.wpCost = Child<NativeTextSprite>("WPCost", panel.transform);
        choose.descriptionText = Child<NativeTextSprite>("Description", panel.transform);
        choose.wpAnimation = Child<WarPointAnimation>("WPAnimation", panel.transform);
        GameObject friends = Node("Friends", panel.transform);
        // The helper list sits 20 units off the panel along z, away from the panel's other
        // buttons.
        friends.transform.localPosition = new Vector3(0, 0, -20);
        friends.AddComponent<UIContainer>().rectangle.Size = new Vector2(600, 200);
        choose.friendChooseView = friends.AddComponent<FriendsManager>();
        choose.friendChooseView.warningUI = Node("Warning", friends.transform);
        choose.friendChooseView.selectedBar = Node("SelectedBar", friends.transform);
        GameObject details = Node("TaskDetails", panel.transform);
        details.AddComponent<TaskDisplay>().taskName = Child<NativeTextSprite>("TaskName", details.transform);
        PowerTipsUI power = details.AddComponent<PowerTipsUI>();
        power.bottomTexture = Regions(2);
        power.tipsTexture = Regions(2);
        power.gunIcons = Regions(4);
        power.warningImage = Child<Sprite>("Warning", details.transform);
        power.gunImage = Child<Sprite>("Gun", details.transform);
        power.gunBottom = Child<Sprite>("GunBottom", details.transform);
        power.gunBottom.gameObject.AddComponent<TouchableObject>();
        power.gunTipsIcon = Child<Sprite>("GunTips", details.transform);
        power.deviceImage = Child<Sprite>("Device", details.transform);
        power.deviceBottom = Child<Sprite>("DeviceBottom", details.transform);
        power.deviceBottom.gameObject.AddComponent<TouchableObject>();
        power.deviceTipsIcon = Child<Sprite>("DeviceTips", details.transform);
        // The power warning window starts hidden, and the panel keeps a reference to it in
        // powerWindow.
        CheckPowerWindow check = Child<CheckPowerWindow>("PowerWindow", panel.transform);
        check.closeBt = Button("Close", check.transform, 200, 100);
        check.continueButton = Button("Continue", check.transform, 100, -100);
        check.checkButton = Button("Check", check.transform, -100, -100);
        check.gameObject.SetActive(false);
        choose.powerWindow = check;
        // Returned inactive; the tests expect it to be activated only when a stage is accepted.
        panel.SetActive(false);
        return choose;
    }

    // ---------- the jobs ----------

    [Fact]
    public void WorldMapShowsStagesFromTheServersProgressAndASwipePagesTheChapters()
    {
        LogIn();
        GameServer.PlayerRecord record = GameServer.Server.GetRecord(UserInformation.userID);
        // Set after login, so this test changes the record directly instead of through the prepare
        // callback.
        record.taskIndex = 3;
        // Step 17 and firstFail 1 keep the tutorial and first-fail prompts out of the way of the
        // map.
        TutorialsControler.SetStep(17);
        PlayerPrefControler.firstFail = 1;
        MissionUIManager manager = MissionScene();
        manager.gameObject.SetActive(true);
        Engine.Run(2);
        // Only series 1 is reachable, so the series 2 point stays hidden.
        Assert.True(manager.keyMissionPoint[0].gameObject.activeSelf);
        Assert.False(manager.keyMissionPoint[1].gameObject.activeSelf);

        Tap(-300, 0);
        Engine.Run(1.5f);
        Assert.True(manager.tasksUI.activeSelf);
        Assert.False(manager.missionUI.activeSelf);
        TaskMapView map = manager.tasksUI.GetComponentInChildren<TaskMapView>();
        // With taskIndex 3 the asserts expect the first stage touchable, the second and third
        // stages showing icons 2 and 1, and the fourth stage and the first stage of chapter 1
        // locked.
        Assert.True(map.GetTaskPoint(0, 0).taskImage.touchableObject.isTouchAble);
        Assert.Same(map.GetTaskPoint(0, 1).taskIcons[2], map.GetTaskPoint(0, 1).taskImage.imageRegion);
        Assert.Same(map.GetTaskPoint(0, 2).taskIcons[1], map.GetTaskPoint(0, 2).taskImage.imageRegion);
        Assert.False(map.GetTaskPoint(0, 3).taskImage.touchableObject.isTouchAble);
        Assert.False(map.GetTaskPoint(1, 0).taskImage.touchableObject.isTouchAble);

        // A swipe from right to left, which moves the stage map forward one chapter.
        Swipe(100, -100, 150);
        Engine.Run(1);
        Assert.Equal(1, MissionUIManager.currentChapter);
        Assert.Equal(-603, map.transform.position.x, 1);
        // The city label changes to the name of chapter 1 along with the page.
        Assert.Equal(MissionData.GetCityName(1), manager.tasksUI.GetComponent<SlideList>().cityName.text);
    }

    [Fact]
    public void AStageOfASeriesNotYetReachedIsLockedWhateverItsChapter()
    {
        // The chapter is raised before the game data loads, and the mission data is then read from
        // the server.
        LogIn(r => r.chapter = 3);
        NetworkCenter.GetMissionData(m => MissionData.initialMainMissionData(m.Mission));
        Engine.Frame();
        GameObject root = Node("Chapter");
        EventOnTaskPrefab task = Child<EventOnTaskPrefab>("Task", root.transform);
        task.taskImage = Child<Sprite>("Image", task.transform);
        task.taskImage.gameObject.AddComponent<TouchableObject>();
        task.taskIcons = Regions(3);
        // The task is woken before Initial is called, and each call replaces the shown icon.
        root.SetActive(true);

        task.Initial(TaskType.KeyMission, 1, 2, 4);
        Assert.Same(task.taskIcons[2], task.taskImage.imageRegion);
        // The asserts expect this call to show icon 0 and to leave the stage untouchable, even
        // though the chapter is 3.
        task.Initial(TaskType.KeyMission, 2, 1, 1);
        Assert.Same(task.taskIcons[0], task.taskImage.imageRegion);
        Assert.False(task.taskImage.touchableObject.isTouchAble);
    }

    /// <summary>
    /// The world map, opened on the stage map of series 1.
    /// </summary>
    private static MissionUIManager StageMap()
    {
        BindData();
        TutorialsControler.SetStep(17);
        PlayerPrefControler.firstFail = 1;
        // An empty activity list resets every multiplier, so stage costs are shown without a
        // discount.
        NoticeAndActivityData.activityList = new List<Activity>();
        NoticeAndActivityData.SetActivityData();
        MissionUIManager manager = MissionScene();
        manager.gameObject.SetActive(true);
        Engine.Run(2);
        // Opens series 1 and waits for the move to the stage map to finish.
        Tap(-300, 0);
        Engine.Run(1.5f);
        return manager;
    }

    [Fact]
    public void PickingAnUnlockedStageShowsItsDetailsAndCostAndALockedOneIsRefused()
    {
        LogIn();
        MissionUIManager manager = StageMap();
        TaskAndFriendChoose panel = manager.taskAndFriend;

        // 80 to the right of the first stage, the spacing between stage points, so the tap lands
        // on the second stage, which is still locked and does not open the panel.
        Tap(-245, 0);
        Assert.False(panel.gameObject.activeSelf);

        // The first stage of chapter 0.
        Tap(-325, 0);
        Engine.Run(0.5f);
        // The picked stage is drawn at full opacity.
        Assert.Equal(1f, manager.tasksUI.GetComponentInChildren<TaskMapView>().GetTaskPoint(0, 0).taskImage.meshWrapper.Color.a);
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal(101101, GameGlobal.currentTaskID);
        // The base cost of this stage with no activity is 5 War Points.
        Assert.Equal("Need: 5", panel.wpCost.text);
        // The panel ends centred vertically once its opening move is over.
        Assert.Equal(0, panel.transform.position.y, 1);
        Assert.True(panel.friendChooseView.gameObject.activeSelf);
    }

    [Fact]
    public void WinningTheLastShippedStageRewardsItOnceUnlocksNothingFurtherAndItCanStillBePicked()
    {
        LogIn();
        List<com.lantevan.battle.ResponseWinBattle> wins = new List<com.lantevan.battle.ResponseWinBattle>();
        // Two wins on the same stage; the callback collects both responses.
        for (int i = 0; i < 2; i++)
        {
            NetworkCenter.RequestWinBattle(101101, 0, 0, 0, 0, true, wins.Add);
            Engine.Frame();
        }
        // Only the first win carries a stage reward; the second reports 0.
        Assert.Equal(9002, wins[0].TaskRewardId);
        Assert.Equal(0, wins[1].TaskRewardId);

        MissionUIManager manager = StageMap();
        // The unlocked level is still this stage after both wins.
        Assert.Equal(101101, MissionData.GetUnlockedLevelID());
        Tap(-325, 0);
        Engine.Run(0.5f);
        Assert.True(manager.taskAndFriend.gameObject.activeSelf);
        Assert.Equal(101101, GameGlobal.currentTaskID);
    }

    [Fact]
    public void BeforeTheTutorialEndsOnlyTheUnlockedStageCanBeEntered()
    {
        LogIn(r => r.taskIndex = 2);
        GameObject banner = Prefab("Local/CommonUI/WarningText");
        banner.AddComponent<TipsWordsView>().warningText = Child<NativeTextSprite>("Text", banner.transform);
        MissionUIManager manager = StageMap();
        // Set after StageMap, which uses step 17 to open the map normally; step 5 then applies
        // only to the stage tap.
        TutorialsControler.SetStep(5);

        Tap(-325, 0);
        Engine.Run(0.5f);
        Assert.False(manager.taskAndFriend.gameObject.activeSelf);
        // A refused tap shows the warning banner, and its text mentions the tutorial.
        Assert.Contains("tutorial", ((TipsWordsView)UnityEngine.Object.FindObjectOfType(typeof(TipsWordsView))).warningText.text);
    }

    [Fact]
    public void StartingWithAHelperAtAWarPointDiscountTakesTheShownCostAndLoadsTheBattle()
    {
        // The guest has exactly 3 War Points, the discounted cost.
        LogIn(r => r.warPoint = 3);
        // A type 5 bonus of 0.5 is put on the server and removed again in Dispose.
        GameServer.Server.activities.Add(Bonus(5, 0.5));
        bool battle = false;
        // Loading the battle scene only sets this flag, so the test can see that the battle
        // started.
        Engine.RegisterScene("Test_Qi", () => battle = true);
        new GameObject("AdControl").AddComponent<AdControl>();
        GameObject curtain = Prefab("Local/CommonUI/LoadingObject");
        curtain.AddComponent<TouchableObject>();
        LoadingView loading = curtain.AddComponent<LoadingView>();
        loading.loadingBar = Child<Sprite>("Bar", curtain.transform);
        loading.smoke = Child<ParticleSystem>("Smoke", curtain.transform);
        loading.tips = Child<NativeTextSprite>("Tips", curtain.transform);
        loading.loadingWrapper = Node("Wrapper", curtain.transform);
        loading.top = Node("Top", curtain.transform);
        loading.bottom = Node("Bottom", curtain.transform);
        // Cleared so that the loading curtain is not treated as already busy.
        LoadingView.isLoading = false;
        GameServer.PlayerRecord record = GameServer.Server.GetRecord(UserInformation.userID);
        MissionUIManager manager = StageMap();
        // Called after StageMap, which has just cleared the activity list; calling it earlier
        // would leave the discount cleared.
        NetworkCenter.GetEventData();
        TaskAndFriendChoose panel = manager.taskAndFriend;
        Tap(-325, 0);
        Engine.Run(0.5f);
        // Half of the base cost of 5 is 2.5, which is shown as 3.
        Assert.Equal("Need: 3", panel.wpCost.text);

        // The first three helper cards hold three different users.
        Assert.Equal(3, new HashSet<int> { panel.friendChooseView.GetFriendItem(0).friendInfo.UserId,
            panel.friendChooseView.GetFriendItem(1).friendInfo.UserId, panel.friendChooseView.GetFriendItem(2).friendInfo.UserId }.Count);
        FriendItem helper = panel.friendChooseView.GetFriendItem(1);
        Tap(helper.transform.position.x, helper.transform.position.y);
        Assert.Same(helper.friendInfo, NetWorkData.carryFriend);
        Assert.Equal(helper.friendInfo.UserId, GameGlobal.partnerId);

        // Accepting with the discount takes the 3 points shown, leaving 0 on the server and in the
        // client, adds friend points for the helper and loads the battle.
        Tap(panel.accept.transform.position.x, panel.accept.transform.position.y);
        Engine.Run(3);
        Assert.Equal(0, record.warPoint);
        Assert.Equal(0, UserInformation.warPoint);
        Assert.Equal(10, UserInformation.friendPoints);
        Assert.True(battle);

        // Retry, confirmed, with just the shown cost left starts the battle again.
        battle = false;
        // Both the server record and the client are given back exactly the shown cost.
        record.warPoint = UserInformation.warPoint = 3;
        ConfirmWindowPrefab();
        GameObject retry = Node("Retry");
        // A retry button at (300, 180); tapping it asks for confirmation, and (-60, -60) is the
        // confirm window's OK button.
        Button("Button", retry.transform, 300, 180).gameObject.AddComponent<RetryButton>();
        retry.SetActive(true);
        Tap(300, 180);
        Engine.Run(0.5f);
        Tap(-60, -60);
        Engine.Run(3);
        Assert.Equal(0, record.warPoint);
        Assert.True(battle);
    }

    /// <summary>
    /// The menu's daily task button with the window and item prefabs it loads.
    /// </summary>
    private static BaseButton DailyTaskButton()
    {
        // The window and its items find their children by name (for example "Target/Title" and
        // "Target/Reward"), so these names must stay as they are.
        GameObject item = Prefab("Local/Prefabs/UI/MainMenu/DailyTaskItem");
        item.AddComponent<DailyTaskItem>();
        ItemIcon icon = Child<Sprite>("Icon", item.transform).gameObject.AddComponent<ItemIcon>();
        icon.icon0 = Region();
        ItemTarget target = Child<ItemTarget>("Target", item.transform);
        target.gotTag = Node("Got", target.transform);
        Child<NativeTextSprite>("Describe", target.transform);
        Child<NativeTextSprite>("Title", target.transform);
        Child<NativeTextSprite>("Num", target.transform);
        UpButton("Reward", target.transform, 0, -80);
        GameObject window = Prefab("Local/Prefabs/UI/MainMenu/DailyTask");
        window.AddComponent<DailyTaskWindow>();
        // The mask sits 5 units off the window along z, away from the buttons in front of it.
        Child<Mask>("Mask", window.transform).transform.localPosition = new Vector3(0, 0, 5);
        // Close at (300, 180) and refresh at (0, -180); the test taps both.
        UpButton("Close", window.transform, 300, 180);
        UpButton("RefreshButton", window.transform, 0, -180);
        Child<NativeTextSprite>("Title", window.transform);
        Child<NativeTextSprite>("RefreshText", window.transform);
        ConfirmWindowPrefab();
        GameObject rewardWindow = Prefab("Local/CommonUI/RewardWindow");
        RewardWindowView view = rewardWindow.AddComponent<RewardWindowView>();
        view.titleImages = Regions(3);
        view.titleText = Child<Sprite>("TitleText", rewardWindow.transform);
        view.bottomLight = Child<ParticleSystem>("Light", rewardWindow.transform).gameObject;
        view.image = Child<Sprite>("Image", rewardWindow.transform);
        view.description = Child<NativeTextSprite>("Description", rewardWindow.transform);
        view.okButton = Button("Ok", rewardWindow.transform, 0, -100);
        Child<Mask>("Mask", rewardWindow.transform);
        GameObject root = Node("DailyTaskButton");
        BaseButton button = root.AddComponent<BaseButton>();
        // The button is placed in world space at (-380, -200), where the test taps it.
        button.transform.position = new Vector3(-380, -200, 0);
        button.rectangle.Size = new Vector2(60, 60);
        root.AddComponent<DailyTaskControl>();
        root.SetActive(true);
        return button;
    }

    [Fact]
    public void DailyTasksListRefreshForGemsPayTheirRewardAndTakeBattleProgress()
    {
        LogIn();
        BindData();
        GameServer.PlayerRecord record = GameServer.Server.GetRecord(UserInformation.userID);
        DailyTaskButton();
        Tap(-380, -200);
        Engine.Run(0.5f);
        DailyTaskWindow window = (DailyTaskWindow)UnityEngine.Object.FindObjectOfType(typeof(DailyTaskWindow));
        // The server gives three daily tasks.
        Assert.Equal(3, NoticeAndActivityData.dailyTaskList.Count);
        short first = NoticeAndActivityData.dailyTaskList[0].TaskID;
        Assert.Equal(GamingStaticData.taskData[first].taskName,
            window.GetComponentsInChildren<DailyTaskItem>()[0].transform.Find("Target/Title").GetComponent<NativeTextSprite>().text);

        // Refresh, then confirm the gem payment on the confirm window's OK button at (-60, -60).
        Tap(0, -180);
        Engine.Run(0.6f);
        Tap(-60, -60);
        Engine.Frame();
        // After the paid refresh the balance is 12 on both the server and the client, and the
        // first task is a different one.
        Assert.Equal(12, record.diamond);
        Assert.Equal(12, UserInformation.diamond);
        Assert.NotEqual(first, NoticeAndActivityData.dailyTaskList[0].TaskID);

        // Counters large enough for every task's target; SubmitDailyTask sends them to the server.
        NoticeAndActivityData.killZombieTotalAmount = 500;
        NoticeAndActivityData.killZombieFlyAmount = 100;
        NoticeAndActivityData.killZombieAmountByGun = new int[] { 500, 500, 500, 500 };
        NoticeAndActivityData.costRefulePoint = 500;
        NoticeAndActivityData.SubmitDailyTask();
        Engine.Frame();
        Assert.True(record.dailyTasks.TrueForAll(t => t.CurrValue >= t.TargetValue));

        // Closing and reopening the window makes it show the updated progress.
        Tap(300, 180);
        Engine.Run(0.5f);
        Tap(-380, -200);
        Engine.Run(0.5f);
        Transform reward = window.GetComponentsInChildren<DailyTaskItem>()[0].transform.Find("Target/Reward");
        Assert.True(reward.gameObject.activeSelf);
        int coins = record.coins;
        Tap(reward.position.x, reward.position.y);
        Engine.Frame();
        // The first task's reward adds 500 coins, the task is marked as rewarded and its reward
        // button is hidden.
        Assert.Equal(coins + 500, record.coins);
        Assert.True(NoticeAndActivityData.dailyTaskList[0].GotRewards);
        Assert.False(reward.gameObject.activeSelf);
        // The reward window is closed so that its OK button does not catch the next taps.
        RewardWindowView.GetInstance().Hide();

        Tap(0, -180);
        Engine.Run(0.6f);
        Tap(-60, -60);
        Engine.Frame();
        // A second refresh leaves the balance at 12.
        Assert.Equal(12, record.diamond);
    }

    [Fact]
    public void TitlesShowTheirLevelsAndOneCanBeEquipped()
    {
        // Title 1 is raised to level 2 before the game data loads.
        LogIn(r => r.titles[1].Level = 2);
        BindData();
        TutorialMaskPrefab();
        // 0 makes the title window show its first-visit tutorial mask.
        PlayerPrefControler.firstInTitle = 0;
        GameObject card = Prefab("Test/TitleCard");
        TitleItem item = card.AddComponent<TitleItem>();
        item.lockUI = Node("Lock", card.transform);
        item.unLockUI = Node("UnLock", card.transform);
        item.mainUI = Node("Main", card.transform);
        item.skillWrapper = Node("Skill", card.transform);
        item.touchPlace = Button("Card", card.transform, 0, 20, 180, 200);
        item.image = Child<Sprite>("Image", card.transform);
        item.titleName = Child<NativeTextSprite>("Name", card.transform);
        item.levelValue = Child<NativeTextSprite>("Level", card.transform);
        item.barValue = Child<NativeTextSprite>("Bar", card.transform);
        item.skillPassive = Child<NativeTextSprite>("Passive", card.transform);
        item.condition = Child<NativeTextSprite>("Condition", card.transform);
        item.equipedTag = Node("Equiped", card.transform);
        item.equipButton = Button("Equip", card.transform, 0, -100);
        // The equip button is moved to z = -2, one unit off the card's touch area at z = -1.
        item.equipButton.transform.localPosition = new Vector3(0, -100, -2);
        item.proBar = Child<Sprite>("ProBar", card.transform);
        GameObject root = Node("TitleWindow");
        root.AddComponent<Mask>();
        TitleManager manager = root.AddComponent<TitleManager>();
        manager.prefabBox = card;
        manager.titlesData = new List<TitleObject>();
        for (int i = 0; i < 4; i++)
        {
            TitleObject data = ScriptableObject.CreateInstance<TitleObject>();
            // Four title entries, types 0 to 3, each with a plain image.
            data.titleType = (TitleType)i;
            data.Image = Region();
            manager.titlesData.Add(data);
        }
        manager.titlesWrapper = Child<UIContainer>("Titles", root.transform);
        manager.titlesWrapper.transform.localPosition = new Vector3(0, 0, -20);
        manager.titlesWrapper.rectangle.Size = new Vector2(854, 400);
        manager.closeButton = Button("Close", root.transform, 380, 200);
        Child<NativeTextSprite>("TitleName", root.transform);
        root.SetActive(true);

        GameGlobal.usingTitle = TitleType.None;
        // Showing the window does not equip a title by itself.
        manager.Show();
        Engine.Run(0.5f);
        Assert.Equal(TitleType.None, GameGlobal.usingTitle);
        TitleItem[] cards = root.GetComponentsInChildren<TitleItem>();
        // Title 0 is locked and title 1 is open with its level of 2.
        Assert.True(cards[0].lockUI.activeSelf);
        Assert.False(cards[1].lockUI.activeSelf);
        Assert.Equal("Lv.2", cards[1].levelValue.text);
        // Two taps anywhere go through the full-screen tutorial mask and store firstInTitle as 1.
        Tap(0, 0);
        Tap(0, 0);
        Assert.Equal(1, PlayerPrefs.GetInt("firstInTitle"));

        // Equipping title 1 sets it as the current title on the client and on the server, shows
        // its equipped tag, and takes the tag from any other card.
        Tap(cards[1].equipButton.transform.position.x, cards[1].equipButton.transform.position.y);
        Engine.Frame();
        Assert.Same(UserInformation.titleList[1], UserInformation.currentTitle);
        Assert.True(cards[1].equipedTag.activeSelf);
        // Title 1 is the Mechanic type.
        Assert.Equal(TitleType.Mechanic, GameGlobal.usingTitle);
        Assert.False(cards[0].equipedTag.activeSelf);
        Assert.Equal(1, GameServer.Server.GetRecord(UserInformation.userID).currentTitle);
    }

    /// <summary>
    /// The guide overlay prefab: the dimming mask, the hand, the highlight, the tip bubble and the
    /// hit area laid over the target.
    /// </summary>
    private static void GuideMaskPrefab()
    {
        GameObject root = Prefab("Local/CommonUI/TutorialHand");
        root.AddComponent<Mask>();
        GuideMask guide = root.AddComponent<GuideMask>();
        guide.arrow = Node("Arrow", root.transform);
        guide.hand = Child<SpriteAnimation>("Hand", root.transform).gameObject;
        guide.highLight = Node("HighLight", root.transform);
        guide.tipsView = Child<TutorialTipsView>("Tips", root.transform);
        guide.tipsView.personIcon = Child<Sprite>("Person", guide.tipsView.transform);
        guide.tipsView.personTextures = Regions(5);
        guide.tipsView.words = Child<NativeTextSprite>("Words", guide.tipsView.transform);
        // The touch area laid over the guide's target, through which the guided tap passes.
        guide.touchablePlace = Button("Place", root.transform, 0, 0);
    }

    [Fact]
    public void TutorialStepFollowsTheUnlockedLevelAndItsGuideLetsOnlyItsTargetBePressed()
    {
        // Progress 2 with tutorial step 1; InitialTutorialStep then moves the step to 5 to match
        // the unlocked level and stores it on the server.
        LogIn(r => r.taskIndex = 2);
        NetworkCenter.GetMissionData(r => MissionData.initialMainMissionData(r.Mission));
        Engine.Frame();
        TutorialsControler.SetStep(1);
        TutorialsControler.InitialTutorialStep();
        Engine.Frame();
        Assert.Equal(5, TutorialsControler.GetCurrentStep());
        Assert.Equal(5, GameServer.Server.GetRecord(UserInformation.userID).tutorialStep);

        GuideMaskPrefab();
        int targetClicks = 0, otherClicks = 0, guided = 0;
        GameObject scene = Node("Scene");
        // Two buttons at opposite points of the screen, each counting its own clicks.
        Button("Target", scene.transform, 200, -100).SetClickEvent(() => targetClicks++);
        Button("Other", scene.transform, -200, 100).SetClickEvent(() => otherClicks++);
        scene.SetActive(true);
        // The guide points at the Target button; its callback counts the guided taps.
        TutorialsControler.ShowSmallTutorial(5, PersonType.COMMANDER, scene.transform.Find("Target").GetComponent<Rectangle>(), () => guided++);
        // While the guide is up, a tap on the other button is blocked and does not finish the
        // guide.
        Tap(-200, 100);
        Assert.Equal(0, otherClicks);
        Assert.Equal(0, guided);
        // A tap on the target finishes the guide, clicks the target once and moves the small step
        // to 1.
        Tap(200, -100);
        Assert.Equal(1, guided);
        Assert.Equal(1, targetClicks);
        Assert.Equal(1, TutorialsControler.GetSmallStep());
        // Once the guide is gone, the other button can be pressed.
        Tap(-200, 100);
        Assert.Equal(1, otherClicks);
    }

    [Fact]
    public void ConfirmAndTipsPopupsCallBack()
    {
        // No login is needed; these popups only need their prefabs.
        ConfirmWindowPrefab();
        string answer = null;
        ConfirmWindow.GetInstance().InitialWindow("Sure?", () => answer = "ok", () => answer = "cancel");
        // Each tap on the window comes after a 0.6 second wait.
        Engine.Run(0.6f);
        // Cancel is at (60, -60); tapping it runs the cancel callback and closes the window.
        Tap(60, -60);
        Assert.Equal("cancel", answer);
        Assert.False(ConfirmWindow.isActive);
        ConfirmWindow.GetInstance().InitialWindow("Sure?", () => answer = "ok", () => answer = "cancel");
        Engine.Run(0.6f);
        Tap(-60, -60);
        Assert.Equal("ok", answer);

        TipsWindowPrefab();
        bool tipped = false;
        TipsWindow.GetInstance().Show("Tip", new Vector2(0, 0), true, () => tipped = true);
        // With true the tips window shows its OK button, and pressing it at (0, -40) runs the
        // callback.
        Tap(0, -40);
        Assert.True(tipped);
        // With false and no callback, the tip closes by itself within 2.5 seconds.
        TipsWindow.GetInstance().Show("Tip", new Vector2(0, 0), false);
        Engine.Run(2.5f);
        Assert.False(TipsWindow.GetInstance().gameObject.activeSelf);
    }

    [Fact]
    public void CurrencyCheckOpensTheGemWindowWhenShort()
    {
        LogIn();
        BindData();
        ConfirmWindowPrefab();
        GameObject gems = Prefab("Local/CommonUI/GemsWindow");
        GemsWindowView view = gems.AddComponent<GemsWindowView>();
        Child<NativeTextSprite>("Title", gems.transform);
        Child<Mask>("Mask", gems.transform);
        Child<Mask>("FirstMask", gems.transform);
        view.firstReward = Node("FirstReward", gems.transform);
        view.shop = Button("Shop", gems.transform, -100, -150).gameObject;
        view.gacha = Button("Gacha", gems.transform, 100, -150).gameObject;
        view.colseButton = Button("Close", gems.transform, 300, 180);
        view.gemsItems = new List<GemsItem>();
        // Six gem offers with indexes 1 to 6.
        for (int i = 0; i < 6; i++)
        {
            GemsItem item = Child<GemsItem>("Gems" + i, gems.transform);
            item.gameObject.AddComponent<TouchableObject>();
            Child<Sprite>("DiscountTag", item.transform);
            item.index = i + 1;
            item.image = Child<Sprite>("Image", item.transform);
            item.priceText = Child<NativeTextSprite>("Price", item.transform);
            item.number = Child<NativeTextSprite>("Number", item.transform);
            view.gemsItems.Add(item);
        }

        // Exactly the current balance passes and opens no window.
        Assert.True(CommonUIControler.CheckDiamonds(UserInformation.diamond));
        Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(ConfirmWindow)));
        // One gem more than the balance fails and asks for confirmation; confirming at (-60, -60)
        // opens the gem window.
        Assert.False(CommonUIControler.CheckDiamonds(UserInformation.diamond + 1));
        Assert.True(ConfirmWindow.isActive);
        Engine.Run(0.6f);
        Tap(-60, -60);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(GemsWindowView)));
    }

    [Fact]
    public void StartingShortOfWarPointsOpensTheWarPointsWindow()
    {
        // 4 War Points is one short of the stage's cost of 5, since StageMap clears every
        // discount.
        LogIn(r => r.warPoint = 4);
        GameObject window = Prefab("Local/CommonUI/AddPowerWindow");
        window.AddComponent<AddPowerWindow>();
        foreach (string text in new string[] { "Title", "Time", "Content" })
        {
            Child<NativeTextSprite>(text, window.transform);
        }
        // The window and its buttons are found by name, so these names must match.
        Child<NativeTextSprite>("PowerText", Node("Power", window.transform).transform);
        UpButton("ShowVideo", window.transform, -100, -100);
        UpButton("AddByDiamond", window.transform, 100, -100);
        UpButton("Close", window.transform, 300, 180);
        Child<Mask>("Mask", window.transform);
        MissionUIManager manager = StageMap();
        TaskAndFriendChoose panel = manager.taskAndFriend;
        Tap(-325, 0);
        Engine.Run(0.5f);

        // Accepting while short opens the War Points window, takes nothing from the server record
        // and leaves the stage panel open.
        Tap(panel.accept.transform.position.x, panel.accept.transform.position.y);
        Engine.Run(1);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(AddPowerWindow)));
        Assert.Equal(4, GameServer.Server.GetRecord(UserInformation.userID).warPoint);
        Assert.True(panel.gameObject.activeSelf);
    }
}
