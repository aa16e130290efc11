/*
 * Drives the game's start-up frame by frame through Engine: boot, logon, scene changes, the back
 * key, settings, the menu and a few service callbacks. The constructor resets the static game
 * state and points StorageManager's paths at a device folder. It also registers builders for the
 * BootStrap, LogonPage, Menu, WorldScene and Test_Qi levels, plus the confirm window and loading
 * curtain prefabs. A builder runs when the game loads its level by name, so a test starts a load
 * and then frames with RunUntil until the expected scene object or flag appears. The host-region
 * helpers build object trees named and placed where the game's scripts and the tests look for
 * them. Tap turns an object's world position into screen pixels for a press and release.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The start: boot, logon, scene changes, the back key, settings and the main menu. Every test
/// begins behind ApplicationLifeTrace's package check: it builds the BootStrap scene's other
/// scripts and does what ApplicationLifeTrace does once the check has passed.
/// </summary>
public class StartTests
{
    /// <summary>
    /// The device's external storage, where StorageManager keeps the guid and the bound ids.
    /// </summary>
    static readonly string Device = Path.Combine(AppContext.BaseDirectory, "sdcard");

    /// <summary>
    /// The logon UI prefab from RegisterLogonUI. The tests reach the loaded copy through LogonPart
    /// instead.
    /// </summary>
    GameObject _logonUI;

    public StartTests()
    {
        Engine.Reset();
        UserInformation.ResetDelegate();
        if (Directory.Exists(Device))
        {
            Directory.Delete(Device, true);
        }
        foreach (string field in new[] { "GUID_PATH", "FACEBOOK_IDS_PATH", "GOOGLE_IDS_PATH" })
        {
            SetStatic(typeof(StorageManager), field, Device);
        }
        // A new process: nothing loaded yet, nobody signed in.
        SetStatic(typeof(LoadingView), "_currentScene", SceneType.BootStrap);
        LoadingView.ClearPageStack();
        LoadingView.isLoading = false;
        GameGlobal.dictionaryFBtoGuid.Clear();
        GameGlobal.dictionaryGoogleToGuid.Clear();
        NetWorkData.facebookLogin = 0;
        NetWorkData.googleLogin = 0;
        // These window and animation flags are static, so they are put back to a fresh process's
        // values: nothing open or playing, and back enabled.
        TextTips.isActive = NetWorkMask.isActive = RewardWindowView.isActive = ConfirmWindow.isActive = false;
        GemsExchangeWindow.isActive = GemsWindowView.isActive = TipsWindow.isShow = AddPowerWindow.isActive = false;
        BackController.hasWindowOpen = GameGlobal.isAnimationPlay = CloudAnimation.isActive = false;
        GameGlobal.isBackEnable = true;

        // Each registration maps a level name to a builder that runs when that level loads.
        // Test_Qi stands in as the battle level, and the tests detect it by its "BattleScene"
        // object.
        Engine.RegisterScene("BootStrap", BootStrap);
        Engine.RegisterScene("LogonPage", () => UILoader(SceneUI.LogonUI));
        Engine.RegisterScene("Menu", () => new GameObject("MenuScene"));
        Engine.RegisterScene("WorldScene", () => new GameObject("WorldScene"));
        Engine.RegisterScene("Test_Qi", () => new GameObject("BattleScene"));
        RegisterConfirmWindow();
        LoadingCurtain();
    }

    #region the host's part

    static void SetStatic(Type type, string field, object value)
    {
        // Covers static fields of any visibility. A name that does not match makes GetField return
        // null, and SetValue then throws.
        type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
    }

    /// <summary>
    /// The x offset spreads buttons along a row. With the 80-by-40 touch areas, buttons at x -100
    /// and 100 cover -140..-60 and 60..140, so taps at their centres hit one object each.
    /// </summary>
    static GameObject Child(GameObject parent, string name, float x = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, 0, -1);
        return go;
    }

    static T Button<T>(GameObject parent, string name, float x) where T : Component
    {
        GameObject go = Child(parent, name, x);
        // The TouchableObject goes on before T, so a component like BaseButton finds it; MenuScene
        // reads it back through touchableObject.
        go.AddComponent<TouchableObject>().rectangle.Size = new Vector2(80, 40);
        return go.AddComponent<T>();
    }

    static NativeTextSprite Text(GameObject parent, string name)
    {
        return Child(parent, name).AddComponent<NativeTextSprite>();
    }

    /// <summary>
    /// A finger down and up on the object's centre.
    /// </summary>
    static void Tap(Component button)
    {
        Camera camera = Camera2D.instance.camera;
        // The orthographic camera shows 2 × orthographicSize world units of height, and the width
        // follows the screen's aspect.
        float h = camera.orthographicSize * 2;
        float w = h * Screen.width / Screen.height;
        Vector3 p = button.transform.position;
        // World (0,0) maps to the screen centre. For example, with orthographicSize 320 on a
        // 1280×720 screen, h = 640 and w ≈ 1137.8, so x = 100 lands at (100/1137.8 + 0.5) × 1280 ≈
        // 752.5 pixels.
        Vector2 screen = new Vector2((p.x / w + 0.5f) * Screen.width, (p.y / h + 0.5f) * Screen.height);
        // Began and Ended each get their own frame, so the object sees a press and then a release.
        Engine.SetTouches(new Touch(0, screen, TouchPhase.Began));
        Engine.Frame();
        Engine.SetTouches(new Touch(0, screen, TouchPhase.Ended));
        Engine.Frame();
    }

    /// <summary>
    /// Frames until the condition holds, at most the given seconds of game time.
    /// </summary>
    static void RunUntil(Func<bool> done, float seconds = 10)
    {
        // The condition is checked before each frame, and game time advances by Engine.frameTime
        // per frame. With a frameTime of 0.02, the default 10 seconds allows at most 500 frames.
        // The final assert fails the test if the condition never held.
        for (float t = 0; t < seconds && !done(); t += Engine.frameTime)
        {
            Engine.Frame();
        }
        Assert.True(done());
    }

    /// <summary>
    /// Scene 0 behind the package check: what ApplicationLifeTrace does once the check has passed,
    /// and the scene's other objects.
    /// </summary>
    static void BootStrap()
    {
        // The Facebook manager, the prefs and the kept Facebook and Google ids are set up before
        // any of the scene's control objects exist.
        FacebookManager.instance.Init();
        PlayerPrefControler.LoadPrefs();
        GameGlobal.GetFacebookIds();
        GameGlobal.GetGoogleIds();
        SceneController.Reset();
        GameObject life = new GameObject("ApplicationLifeTrace");
        // Only this object is kept across level loads, together with its analytics and back-key
        // components. SoundManager, AdControl and BootStrapControl belong to the boot scene.
        UnityEngine.Object.DontDestroyOnLoad(life);
        life.AddComponent<Countly>().Init("", "", "");
        life.AddComponent<CountlyForZEO>().Init("", "", "");
        life.AddComponent<BackController>();
        GooglePlusManager.Init();

        new GameObject("SoundManager").AddComponent<SoundManager>();
        new GameObject("AdControl").AddComponent<AdControl>();
        new GameObject("BootStrapControl").AddComponent<BootStrapControl>();
    }

    /// <summary>
    /// The loading curtain's prefab, which LoadingView makes its instance from when first shown.
    /// </summary>
    static void LoadingCurtain()
    {
        GameObject go = new GameObject("LoadingView");
        // The curtain's children are set directly on the view. The scene-change test reads top's
        // height to see where the curtain stood.
        Engine.RegisterAsset("Local/CommonUI/LoadingObject", go);
        go.AddComponent<TouchableObject>();
        LoadingView view = go.AddComponent<LoadingView>();
        view.top = Child(go, "Top");
        view.bottom = Child(go, "Bottom");
        view.loadingWrapper = Child(go, "LoadingWrapper");
        view.loadingBar = Child(view.loadingWrapper, "LoadingBar").AddComponent<Sprite>();
        view.smoke = Child(go, "Smoke").AddComponent<ParticleSystem>();
        view.tips = Text(go, "Tips");
    }

    static void UILoader(SceneUI ui)
    {
        GameObject go = new GameObject("ScenceUILoader");
        // The object is inactive while uiName is set, so the loader's components wake on
        // SetActive(true) with the chosen UI already in place.
        go.SetActive(false);
        go.AddComponent<ScenceUILoader>().uiName = ui;
        go.SetActive(true);
    }

    static void RegisterConfirmWindow()
    {
        GameObject root = new GameObject("ConfirmWindow");
        Engine.RegisterAsset("Local/CommonUI/ConfirmWindow", root);
        ConfirmWindow window = root.AddComponent<ConfirmWindow>();
        window.words = Text(root, "Words");
        window.okButton = Button<TouchableObject>(root, "Ok", -100);
        window.cancelButton = Button<TouchableObject>(root, "Cancel", 100);
    }

    /// <summary>
    /// The logon page's UI prefab: the sign-in choice, the name page and the class picker.
    /// </summary>
    void RegisterLogonUI()
    {
        _logonUI = new GameObject("LogonUI");
        Engine.RegisterAsset("Local/Prefabs/UIPrefab/LogonUI", _logonUI);
        // The children's names are the ones LogonPart and the logon test find them by. The input's
        // text child is looked up through InputBar after the input is added.
        GameObject choose = Child(_logonUI, "ChooseLogon");
        Text(choose, "Text");
        Button<BaseButton>(choose, "Facebook", -200);
        Button<BaseButton>(choose, "Guest", 0);
        Button<BaseButton>(choose, "GooglePlus", 200);

        GameObject name = Child(_logonUI, "PutNamePage");
        Child(name, "InputBar").AddComponent<UITextInput>();
        Text(name.transform.Find("InputBar").gameObject, "text");
        Button<TouchableObject>(name, "Sifter", -200);
        Text(name, "Text");
        Button<BaseButton>(name, "Next", 200);

        GameObject hero = Child(_logonUI, "ChooseHeroType");
        foreach (string image in new[] { "Icon", "Title" })
        {
            // Both image switches get four empty textures. The new-guest test expects two
            // right-arrow taps to select image index 2.
            ImageSwitch icons = Child(hero, image).AddComponent<ImageSwitch>();
            icons.gameObject.AddComponent<Sprite>();
            icons.icons = new System.Collections.Generic.List<TextureRegion>();
            for (int i = 0; i < 4; i++)
            {
                icons.icons.Add(ScriptableObject.CreateInstance<TextureRegion>());
            }
        }
        foreach (string text in new[] { "Text", "Text1", "Text2", "Text3" })
        {
            Text(hero, text);
        }
        Button<BaseButton>(hero, "LeftArrow", -200);
        Button<BaseButton>(hero, "RightArrow", 200);
        Button<BaseButton>(hero, "StartButton", 0);

        // The page components are added after all their children exist. LogonPage gets its three
        // sub-pages through fields rather than by search.
        LogonPage page = _logonUI.AddComponent<LogonPage>();
        page.chooseLogon = choose.AddComponent<ChooseLogon>();
        page.putNamePage = name.AddComponent<PutNamePage>();
        page.chooseHeroType = hero.AddComponent<ChooseHeroType>();
    }

    GameObject LogonPart(string name)
    {
        // GameObject.Find only sees active objects, and the instance the game makes from the
        // prefab carries the "(Clone)" suffix.
        return GameObject.Find("LogonUI(Clone)").transform.Find(name).gameObject;
    }

    /// <summary>
    /// The menu scene: its MenuManager with the buttons, the logon calendar and the parts they
    /// use, and the common prefabs the menu loads.
    /// </summary>
    static void MenuScene()
    {
        // Registered as the Menu builder by the calendar test. The reward window is a prefab
        // loaded by path, while MenuManager is built inactive and only woken by SetActive(true) at
        // the end, once every field is set.
        Engine.RegisterAsset("Local/CommonUI/RedPoint", new GameObject("RedPoint"));
        GameObject rewardWindow = new GameObject("RewardWindow");
        Engine.RegisterAsset("Local/CommonUI/RewardWindow", rewardWindow);
        Child(rewardWindow, "Mask").AddComponent<Mask>();
        RewardWindowView reward = rewardWindow.AddComponent<RewardWindowView>();
        reward.titleImages = new[] { ScriptableObject.CreateInstance<TextureRegion>(), ScriptableObject.CreateInstance<TextureRegion>(), ScriptableObject.CreateInstance<TextureRegion>() };
        reward.titleText = Child(rewardWindow, "Title").AddComponent<Sprite>();
        reward.bottomLight = Child(rewardWindow, "Light");
        reward.bottomLight.AddComponent<ParticleSystem>();
        reward.image = Child(rewardWindow, "Image").AddComponent<Sprite>();
        reward.description = Text(rewardWindow, "Description");
        reward.okButton = Button<TouchableObject>(rewardWindow, "Ok", 0);

        GameObject go = new GameObject("MenuManager");
        go.SetActive(false);
        // The Share button gets no field and exists only as a named child.
        Button<TouchableObject>(go, "Share", 400);
        MenuManager menu = go.AddComponent<MenuManager>();
        menu.airField = Child(go, "AirField").AddComponent<Rectangle>();
        menu.shop = Child(go, "Shop").AddComponent<Rectangle>();
        menu.gacha = Child(go, "Gacha").AddComponent<Rectangle>();
        menu.deviceCenter = Child(go, "DeviceCenter").AddComponent<Rectangle>();
        menu.weaponCenter = Child(go, "WeaponCenter").AddComponent<Rectangle>();
        GameObject dialog = Child(go, "WeaponDialog");
        dialog.SetActive(false);
        dialog.AddComponent<TouchableObject>();
        menu.weaponDialog = dialog.AddComponent<GunDialogManager>();
        menu.titleManager = Child(go, "TitleManager");
        menu.menuButton = Button<BaseButton>(go, "MenuButton", 300);
        // weaponButton holds the touch part, not the BaseButton itself.
        menu.weaponButton = Button<BaseButton>(go, "WeaponButton", 200).touchableObject;
        menu.armAnimation = Child(go, "Arm");
        menu.giftButton = Button<TouchableObject>(go, "GiftButton", 100);
        menu.titleButton = Button<TouchableObject>(go, "TitleButton", -100);
        menu.friendsButton = Button<TouchableObject>(go, "FriendsButton", -200);
        menu.friendsList = Button<UIContainer>(go, "FriendsList", -300);
        menu.friendsWrapper = Child(go, "FriendsWrapper");
        menu.prefabFriends = Prefab("Friend");

        GameObject calendar = Child(go, "LogonReward");
        Child(calendar, "Mask").AddComponent<Mask>();
        LogonRewardView logon = calendar.AddComponent<LogonRewardView>();
        logon.girl = Child(calendar, "Girl");
        logon.selectedTex = ScriptableObject.CreateInstance<TextureRegion>();
        logon.dayText = Text(calendar, "Day");
        logon.colseButton = Button<TouchableObject>(calendar, "Close", 300);
        logon.listWrapper = Button<UIContainer>(calendar, "List", 0);
        // The calendar's day entry is a prefab, so its parts sit on the template the calendar
        // copies.
        GameObject day = Prefab("RewardItem");
        day.AddComponent<Sprite>();
        RewardItem item = day.AddComponent<RewardItem>();
        item.bottomNormal = Child(day, "Normal");
        item.bottomSpecial = Child(day, "Special");
        item.image = Child(day, "Image").AddComponent<Sprite>();
        item.number = Text(day, "Number");
        item.day = Text(day, "Day");
        item.bonusGetTag = Child(day, "Got");
        item.bottomLight = Child(day, "Light");
        logon.prefabRewards = day;
        menu.logonReward = logon;
        go.SetActive(true);
    }

    /// <summary>
    /// A player the server knows, whose guid this device keeps: logged in once before.
    /// </summary>
    static int ReturningPlayer()
    {
        // A guid file in the device folder (GUID_PATH points there) makes this device look as
        // though it logged in before. The login then creates or finds that guid's server record.
        Directory.CreateDirectory(Device);
        File.WriteAllText(Path.Combine(Device, "guid"), Guid.NewGuid().ToString());
        NetworkCenter.Login(null, true, false, false);
        Engine.Frame();
        // The tests using this expect the next boot to land in the menu with this record's
        // tutorial step of 5.
        GameServer.Server.GetRecord(UserInformation.userID).tutorialStep = 5;
        return UserInformation.userID;
    }

    /// <summary>
    /// A prefab the scene's objects point to: out of the scene, only its copies wake.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        // Prefabs are registered under "prefab/" plus the name, so two calls with the same name,
        // as in repeated Building calls, register the same path again.
        Engine.RegisterAsset("prefab/" + name, go);
        return go;
    }

    /// <summary>
    /// A menu building of the type with its prefabs; its locked base model is touchable.
    /// </summary>
    static MenuBuilding Building(BuildingType type)
    {
        GameObject go = new GameObject(type.ToString());
        // The building stays inactive while its prefabs are assigned. When activated, MenuBuilding
        // makes the copies the tests later find as "Name(Clone)" children.
        go.SetActive(false);
        go.AddComponent<TouchableObject>();
        MenuBuilding building = go.AddComponent<MenuBuilding>();
        building.buildingType = type;
        building.PrefabBaseBuilding = Prefab("Base");
        // The base model's template is touchable, so the copy can be checked for isTouchAble.
        building.PrefabBaseBuilding.AddComponent<TouchableObject>();
        building.PrefabJunor = Prefab("Junior");
        building.PrefabMiddle = Prefab("Middle");
        building.PrefabAdvanced = Prefab("Advanced");
        building.PrefabUpdateDeviceJunor = Prefab("UpdateDeviceJunior");
        building.PrefabUpdateDevice = Prefab("UpdateDevice");
        building.PrefabBuildUI = Prefab("BuildUI");
        building.PrefabBuildUI.AddComponent<TouchableObject>();
        building.PrefabTimeBar = Prefab("TimeBar");
        TimerCountDownView bar = building.PrefabTimeBar.AddComponent<TimerCountDownView>();
        bar.timeTextObject = Child(building.PrefabTimeBar, "Time");
        bar.timeTextObject.AddComponent<NativeTextSprite>();
        UpdateProgressBar progress = Child(building.PrefabTimeBar, "UpdateProgressBar").AddComponent<UpdateProgressBar>();
        progress.progressBar = Child(progress.gameObject, "Bar");
        progress.progressBarBottom = Child(progress.gameObject, "Bottom");
        progress.progressBarFlag = Child(progress.gameObject, "Flag");
        // Each progress part gets a Sprite.
        foreach (GameObject part in new[] { progress.progressBar, progress.progressBarBottom, progress.progressBarFlag })
        {
            part.AddComponent<Sprite>();
        }
        go.SetActive(true);
        return building;
    }

    #endregion

    [Fact]
    public void ReturningPlayerBootsIntoTheMenuWithTheServersData()
    {
        int userId = ReturningPlayer();
        // The user id and coins are set to values no load would give, so the asserts show that the
        // boot reloaded them from the server.
        UserInformation.userID = 0;
        UserInformation.coins = -1;

        Application.LoadLevel("BootStrap");
        // Waiting for both the scene type and the builder's object means the level has actually
        // been built, not only chosen.
        RunUntil(() => LoadingView.currentScene == SceneType.Menu && GameObject.Find("MenuScene") != null);

        Assert.Equal(userId, UserInformation.userID);
        Assert.Equal(GameServer.Server.GetRecord(userId).coins, UserInformation.coins);
        Assert.True(NetWorkData.BattleCompanionStrangers.Count >= 3);
    }

    [Fact]
    public void LoadingViewChangesScenesBehindItsCurtainAndLoadLevelBackWalksBack()
    {
        // Instead of the whole boot, only the scene controller and the sound and ad managers are
        // set up.
        SceneController.Reset();
        new GameObject("SoundManager").AddComponent<SoundManager>();
        new GameObject("AdControl").AddComponent<AdControl>();
        float curtainAtLoad = float.NaN;
        // The Menu builder is replaced to record the curtain top's height at the moment the level
        // builds. It is about 4 behind the curtain, and 300 once loading ends and the curtain is
        // inactive.
        Engine.RegisterScene("Menu", () => curtainAtLoad = LoadingView.GetInstance().top.transform.position.y);

        LoadingView.LoadLevelAsync(SceneType.Menu);
        RunUntil(() => !LoadingView.isLoading);
        LoadingView view = LoadingView.GetInstance();
        Assert.Equal(4f, curtainAtLoad, 1);
        Assert.Equal(300f, view.top.transform.position.y, 1);
        Assert.False(view.gameObject.activeSelf);

        LoadingView.LoadLevelAsync(SceneType.WorldScene);
        RunUntil(() => !LoadingView.isLoading && GameObject.Find("WorldScene") != null);
        Engine.RegisterScene("Gacha", () => new GameObject("GachaScene"));
        LoadingView.LoadLevelAsync(SceneType.Gacha);
        RunUntil(() => !LoadingView.isLoading && GameObject.Find("GachaScene") != null);

        // LoadLevelBack walks the page stack back from Gacha to WorldScene and then to Menu.
        // SceneController's current scene follows each step.
        LoadingView.LoadLevelBack();
        RunUntil(() => !LoadingView.isLoading && GameObject.Find("WorldScene") != null);
        Assert.Equal(SceneType.WorldScene, SceneController.currentScene);
        LoadingView.LoadLevelBack();
        RunUntil(() => !LoadingView.isLoading && LoadingView.currentScene == SceneType.Menu);
        Assert.Equal(SceneType.Menu, SceneController.currentScene);
    }

    [Fact]
    public void BackKeyClosesTheTopWindowAndOnTheMenuAsksToQuit()
    {
        BootStrap();
        bool cancelled = false;
        ConfirmWindow.GetInstance().InitialWindow("Sure?", null, () => cancelled = true);
        // Escape with the confirm window open closes it and runs its cancel action.
        Engine.SetKeyDown(KeyCode.Escape);
        Engine.Frame();
        Assert.False(ConfirmWindow.isActive);
        Assert.True(cancelled);

        // On the menu with no window open, Escape asks to quit, and OK on that window sets
        // Engine.quit.
        SetStatic(typeof(LoadingView), "_currentScene", SceneType.Menu);
        Engine.SetKeyDown(KeyCode.Escape);
        Engine.Frame();
        Assert.True(ConfirmWindow.isActive);
        Tap(ConfirmWindow.GetInstance().okButton);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MenuBuildingUpgradeFinishesAfterItsTimer()
    {
        // The menu was left while the laboratory's first upgrade ran; its timer has a moment left.
        BuildingType type = BuildingType.Laboratory;
        // Status 1 with an end time one second ahead is the running upgrade the test waits to see
        // finish.
        MenuController.SetBuildingStatus(type, 1);
        MenuController.SetTime(type, MenuController.SystemTime + 1);
        GameObject go = Building(type).gameObject;
        // The seconds left are taken before the frame, so the shown text may be this value or one
        // less.
        int left = MenuController.GetTime(type) - MenuController.SystemTime;
        Engine.Frame();
        Assert.Equal(0, MenuController.GetLevel(type));
        // The time bar counts the seconds left (the second may turn over during the frame).
        string shown = go.GetComponentInChildren<TimerCountDownView>().timeTextObject.GetComponent<NativeTextSprite>().text;
        Assert.Contains(shown, new[] { left.ToString(), (MenuController.GetTime(type) - MenuController.SystemTime).ToString() });
        Assert.NotNull(go.transform.Find("UpdateDeviceJunior(Clone)"));
        Assert.True(go.transform.Find("TimeBar(Clone)").gameObject.activeSelf);

        // MenuController.SystemTime follows real time, so a stopwatch bounds the wait at 3
        // seconds. The extra frame afterwards lets the building swap its copies.
        Stopwatch clock = Stopwatch.StartNew();
        while (MenuController.GetBuildingStatus(type) == 1 && clock.ElapsedMilliseconds < 3000)
        {
            Engine.Frame();
        }
        Engine.Frame();
        Assert.Equal(0, MenuController.GetBuildingStatus(type));
        Assert.Equal(1, MenuController.GetLevel(type));
        Assert.Equal(0, MenuController.GetTime(type));
        Assert.NotNull(go.transform.Find("Junior(Clone)"));
        Assert.Null(go.transform.Find("UpdateDeviceJunior(Clone)"));
        Assert.False(go.transform.Find("TimeBar(Clone)").gameObject.activeSelf);
    }

    [Fact]
    public void SettingsToggleSoundAndMusicAndKeepThemInPrefsAndMailTheUserId()
    {
        int userId = ReturningPlayer();
        // The prefs are loaded first, so the later SavePrefs writes the toggled values.
        PlayerPrefControler.LoadPrefs();
        new GameObject("SoundManager").AddComponent<SoundManager>();
        GameObject go = new GameObject("SettingWindow");
        go.SetActive(false);
        Text(go, "Title");
        foreach (string name in new[] { "Close", "FacebookButton", "FacebookDisButton", "GoogleButton", "GoogleDisButton", "RateButton" })
        {
            Button<BaseButton>(go, name, 300);
        }
        Button<BaseButton>(go, "EmailButton", 0);
        Button<TouchableObject>(go, "Like", 300);
        Child(Button<BaseButton>(go, "SoundButton", -100).gameObject, "SoundStop");
        Child(Button<BaseButton>(go, "MusicButton", 100).gameObject, "MusicStop");
        // The mask sits at z 5, while the buttons made by Child sit at z -1.
        Child(go, "Mask").AddComponent<Mask>().transform.localPosition = new Vector3(0, 0, 5);
        SettingWindow window = go.AddComponent<SettingWindow>();
        // Half a second of game time lets the shown window settle before the taps.
        window.Show();
        Engine.Run(0.5f);

        Tap(go.transform.Find("SoundButton"));
        Tap(go.transform.Find("MusicButton"));
        Assert.True(SoundManager._isSoundClose);
        Assert.True(MusicManager.GetInstance().audio.mute);
        Assert.True(go.transform.Find("MusicButton/MusicStop").gameObject.activeSelf);

        // Quitting saves the prefs (ApplicationLifeTrace.OnApplicationQuit); the next start reads them.
        PlayerPrefControler.SavePrefs();
        Assert.Equal(1, PlayerPrefs.GetInt("sound_close"));
        Assert.Equal(1, PlayerPrefs.GetInt("music_close"));

        // A second tap unmutes the music and clears musicClose in the controller.
        Tap(go.transform.Find("MusicButton"));
        Assert.False(MusicManager.GetInstance().audio.mute);
        Assert.Equal(0, PlayerPrefControler.musicClose);

        // The feedback mail carries the logged-on player's id in the game's own encoding.
        byte[] id = new byte[4];
        // The id is packed into 4 bytes and Z-Base-32 encoded. The mail's body is written to the
        // console, which is captured by swapping Console.Out around the tap.
        IDEncrypt.IDEncrypt.toByteArray(id, 0, userId, 4);
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        Tap(go.transform.Find("EmailButton"));
        Console.SetOut(console);
        Assert.Contains("User ID: " + IDEncrypt.ZBase32Encoder.Encode(id) + "\n", log.ToString());
    }

    [Fact]
    public void MainMenuRefreshesWarPointsAndShowsTheLogonCalendarOnceADay()
    {
        int userId = ReturningPlayer();
        GameServer.PlayerRecord record = GameServer.Server.GetRecord(userId);
        // The day's first load credits day 1's bonus of the calendar, coins.
        int coins = record.coins + GamingStaticData.logonBonus[1].amount;
        Engine.RegisterScene("Menu", MenuScene);
        Application.LoadLevel("BootStrap");
        RunUntil(() => LoadingView.currentScene == SceneType.Menu && !LoadingView.isLoading);
        RunUntil(() => RewardWindowView.isActive);
        Assert.True(UserInformation.hasGetBonus);
        // The calendar stands at y 0 while shown and at 520 when it is not.
        Assert.Equal(0f, GameObject.Find("LogonReward").transform.position.y, 1);
        Assert.Equal(1, UserInformation.logonDay);
        Assert.Equal(coins, record.coins);
        Assert.Equal(coins, UserInformation.coins);
        Tap(RewardWindowView.GetInstance().okButton);

        // Battles elsewhere took war points; the menu shows the server's count when entered again,
        // and the calendar does not come back the same day.
        record.warPoint -= 5;
        LoadingView.LoadLevelAsync(SceneType.WorldScene);
        RunUntil(() => LoadingView.currentScene == SceneType.WorldScene && !LoadingView.isLoading);
        LoadingView.LoadLevelAsync(SceneType.Menu);
        RunUntil(() => LoadingView.currentScene == SceneType.Menu && !LoadingView.isLoading);
        // Two seconds of game time give the menu's requests and animations time to finish.
        Engine.Run(2);
        Assert.Equal(record.warPoint, UserInformation.warPoint);
        Assert.False(RewardWindowView.isActive);
        Assert.Equal(520f, GameObject.Find("LogonReward").transform.position.y, 1);

        // Nor on a later start the same day, which credits nothing.
        SetStatic(typeof(LoadingView), "_currentScene", SceneType.BootStrap);
        Application.LoadLevel("BootStrap");
        RunUntil(() => LoadingView.currentScene == SceneType.Menu && !LoadingView.isLoading);
        Engine.Run(2);
        Assert.False(RewardWindowView.isActive);
        Assert.Equal(520f, GameObject.Find("LogonReward").transform.position.y, 1);
        Assert.Equal(coins, record.coins);
    }

    [Fact]
    public void NewGuestNamesHimselfPicksAnImageAndReachesTheFirstBattle()
    {
        RegisterLogonUI();
        Application.LoadLevel("BootStrap");
        // The device folder is empty, so the boot goes to the logon page.
        RunUntil(() => GameObject.Find("LogonUI(Clone)") != null);
        Assert.Equal(SceneType.LogonPage, LoadingView.currentScene);

        Tap(LogonPart("ChooseLogon").transform.Find("Guest"));
        GameObject namePage = LogonPart("PutNamePage");
        Assert.True(namePage.activeSelf);
        UITextInput input = namePage.transform.Find("InputBar").GetComponent<UITextInput>();
        BaseButton next = namePage.transform.Find("Next").GetComponent<BaseButton>();

        // An empty name, then one with a character outside [A-Za-z0-9 .], are refused.
        input.text = "  ";
        Tap(next);
        Assert.True(ConfirmWindow.isActive);
        ConfirmWindow.GetInstance().Hide();
        input.text = "Zed!";
        Tap(next);
        Assert.True(ConfirmWindow.isActive);
        ConfirmWindow.GetInstance().Hide();
        Assert.True(namePage.activeSelf);

        input.text = "Zed 2.0";
        Tap(next);
        GameObject heroPage = LogonPart("ChooseHeroType");
        Assert.False(namePage.activeSelf);
        Assert.True(heroPage.activeSelf);
        // Two right-arrow taps select image index 2, which is asserted below as defaultImageIndex.
        Tap(heroPage.transform.Find("RightArrow"));
        Tap(heroPage.transform.Find("RightArrow"));
        Tap(heroPage.transform.Find("StartButton"));

        RunUntil(() => GameObject.Find("BattleScene") != null);
        Assert.Equal(SceneType.Test_Qi, LoadingView.currentScene);
        Assert.Equal("Zed 2.0", GameServer.Server.GetRecord(UserInformation.userID).nickName);
        Assert.Equal(2, UserInformation.defaultImageIndex);
        // The guest logon keeps a guid in the device folder.
        Assert.True(StorageManager.HadGuidLocal());
    }

    [Fact]
    public void FacebookAndGoogleSignInBindTheAccountAndALaterStartFindsIt()
    {
        RegisterLogonUI();
        Application.LoadLevel("BootStrap");
        RunUntil(() => GameObject.Find("LogonUI(Clone)") != null);
        // The Facebook choice reaches the first battle and binds FB.UserId to the new account.
        Tap(LogonPart("ChooseLogon").transform.Find("Facebook"));
        RunUntil(() => GameObject.Find("BattleScene") != null);
        int userId = UserInformation.userID;
        Assert.Equal(FB.UserId, GameServer.Server.GetRecord(userId).fbId);
        Assert.Equal(1, NetWorkData.facebookLogin);

        GooglePlusManager.Logon(null);
        RunUntil(() => NetWorkData.googleLogin == 1);
        Assert.Equal(PlusPlugin.playerID, GameServer.Server.GetRecord(userId).googleId);

        // A later start: the same device, a new process.
        GameGlobal.dictionaryFBtoGuid.Clear();
        NetWorkData.facebookLogin = 0;
        UserInformation.userID = 0;
        SetStatic(typeof(LoadingView), "_currentScene", SceneType.BootStrap);
        Application.LoadLevel("BootStrap");
        RunUntil(() => LoadingView.currentScene != SceneType.BootStrap && !LoadingView.isLoading);
        Assert.Equal(userId, UserInformation.userID);
        Assert.True(GameGlobal.dictionaryFBtoGuid.ContainsKey(FB.UserId));
        Assert.True(GameGlobal.dictionaryGoogleToGuid.ContainsKey(PlusPlugin.playerID));
    }


    [Fact]
    public void FacebookSignInAsAnotherUserThanTheDeviceKnowsStartsANewGameFileWhenAccepted()
    {
        // A Facebook id kept in prefs that differs from the one FB signs in with, so the sign-in
        // asks for confirmation first.
        PlayerPrefs.SetString("facebookid", "20000");
        RegisterLogonUI();
        Application.LoadLevel("BootStrap");
        RunUntil(() => GameObject.Find("LogonUI(Clone)") != null);
        string guid = GameGlobal.Guid;
        Tap(LogonPart("ChooseLogon").transform.Find("Facebook"));
        Assert.True(ConfirmWindow.isActive);

        Tap(ConfirmWindow.GetInstance().okButton);
        RunUntil(() => GameObject.Find("BattleScene") != null);
        // Accepting gives the device a new guid, and the new record carries the Facebook id.
        Assert.NotEqual(guid, GameGlobal.Guid);
        Assert.Equal(FB.UserId, GameServer.Server.GetRecord(UserInformation.userID).fbId);
    }

    [Fact]
    public void MenuBuildingIsTouchableAgainWhenTheGateClosesAndItsUpgradeTakesAMinute()
    {
        BuildingType type = BuildingType.Shop;
        MenuBuilding building = Building(type);
        TouchableObject model = building.transform.Find("Base(Clone)").GetComponent<TouchableObject>();
        // While isUpgradeOn is set, the base model's copy refuses touches, and clearing it makes
        // the copy touchable again.
        MenuController.isUpgradeOn = true;
        Assert.False(model.isTouchAble);
        MenuController.isUpgradeOn = false;
        Assert.True(model.isTouchAble);

        // A second into the upgrade, most of its 60 seconds are still to run.
        MenuController.isUpgradeOn = true;
        // Upgrade runs with the gate on, and the gate is closed before frames run. About 1.2 real
        // seconds later the building is still upgrading at level 0, with 57 to 59 of its 60
        // seconds left.
        MenuController.Upgrade(type, null);
        MenuController.isUpgradeOn = false;
        Stopwatch clock = Stopwatch.StartNew();
        while (clock.ElapsedMilliseconds < 1200)
        {
            Engine.Frame();
        }
        Assert.Equal(1, MenuController.GetBuildingStatus(type));
        Assert.Equal(0, MenuController.GetLevel(type));
        Assert.InRange(MenuController.GetTime(type) - MenuController.SystemTime, 57, 59);
    }

    [Fact]
    public void FacebookSignInWorksAfterASlowFirstInitAndWhenTheGraphAnswersErrors()
    {
        ReturningPlayer();
        SceneController.Reset();
        // The first FB.Init took over 30 seconds, so its watchdog gave up; the player tries again.
        FacebookManager fb = FacebookManager.instance;
        // The private _logonTimeout is set as though the first init's watchdog had given up.
        typeof(FacebookManager).GetField("_logonTimeout", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(fb, true);
        bool done = false;
        fb.FBLogin(() => done = true);
        RunUntil(() => done);
        Assert.Equal(FB.UserId, GameServer.Server.GetRecord(UserInformation.userID).fbId);

        // The session is gone, so the graph answers errors: the info refresh still ends.
        string name = NetWorkData.FBName;
        // After logout the graph calls fail. GetFBInfo must still call back, leaving the name as
        // it was and the friend ids empty.
        FB.Logout();
        done = false;
        fb.GetFBInfo(() => done = true);
        RunUntil(() => done);
        Assert.Equal(name, NetWorkData.FBName);
        Assert.Empty(NetWorkData.UpdateFBFriends.FbIDs);
    }

    [Fact]
    public void AFailedFacebookShareRevivesNobodyAndKeepsTheShare()
    {
        // The feed dialog's answer to a share that failed on an expired token.
        UserInformation.shareTimes = 1;
        // The private ShareCallBack is given a result whose JSON carries an error object. It must
        // clear the revive flag and leave the share count at 1.
        GameFlag.duringRevive = true;
        typeof(FacebookManager).GetMethod("ShareCallBack", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(FacebookManager.instance,
            new object[] { new FBResult("{\"error\":{\"message\":\"Invalid OAuth access token\",\"code\":190}}") });
        Assert.False(GameFlag.duringRevive);
        Assert.Equal(1, UserInformation.shareTimes);
    }

    [Fact]
    public void ServerDataWithoutGunCostsStillTakesTheSettingsAfterThem()
    {
        // A reply holding only the device research prices and the gem exchange rates. Both are
        // still taken: with rate 2, an amount of 10 gives the asserted 5.
        com.lantevan.userinfo.ResponseUserInit info = new com.lantevan.userinfo.ResponseUserInit();
        info.ReseachDevPrice = new System.Collections.Generic.Dictionary<int, int> { { 2001, 7 } };
        info.ExchangeGems = new System.Collections.Generic.Dictionary<int, double> { { 4001, 2 } };
        ConstantData.GenerateServerData(info);
        Assert.Equal(7, ConstantData.deviceResearchPrice[2001]);
        Assert.Equal(5f, ConstantData.GetDiamondExchange(4001, 10));

        // The server's full reply puts the rest back.
        ReturningPlayer();
        bool loaded = false;
        NetworkCenter.InitialGameData(() => loaded = true, false);
        RunUntil(() => loaded);
    }

    [Fact]
    public void BoughtGemsAreReportedWithTheCoinCount()
    {
        // The analytics object must exist before BuyDiamond reports. The coin count appears in the
        // event's segmentation as the string "1500".
        new GameObject("Analytics").AddComponent<CountlyForZEO>().Init("", "", "");
        UserInformation.level = 3;
        UserInformation.coins = 1500;
        DataAnalysis.BuyDiamond("2");
        Assert.Equal("1500", CountlyForZEO.Instance.events[0].Segmentation["coins"]);
    }

    [Fact]
    public void ABundleThatWasNotThereYetLoadsOnALaterTry()
    {
        // A name unique to this run, so no folder from an earlier run can satisfy the first load.
        string name = "Late" + Guid.NewGuid().ToString("N");
        AssetBundle bundle = null;
        bool answered = false;
        // The callback has run by the time the call returns, with no bundle, as the two asserts
        // show.
        StorageManager.LoadAssetBundle(name, b => { bundle = b; answered = true; }, false);
        Assert.True(answered);
        Assert.Null(bundle);

        // The download put it in the package cache since.
        string folder = StorageManager.Root + "/Package/" + name;
        Directory.CreateDirectory(folder);
        // The second load runs with the folder in place and sets the bundle before the folder is
        // deleted and the assert checks it.
        StorageManager.LoadAssetBundle(name, b => bundle = b, false);
        Directory.Delete(folder);
        Assert.NotNull(bundle);
    }
}
