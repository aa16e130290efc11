/*
 * Tests the enemy side of a battle by building scene objects and prefabs by hand, then moving time
 * forward with Engine.Frame and Engine.Run and checking the game's static state and unit lists.
 * Assets the game loads by path (level maps, levels, the boss, effect prefabs) must be registered
 * before BuildBattle wakes the device layer and zombie spawner, and StartAndRun then starts the
 * battle. RunKilling is the usual way to clear waves, since it kills each unit as soon as it
 * appears. Every test shares the statics reset in the constructor, so a test that changes a static
 * the constructor does not reset puts it back itself.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The enemy side of a battle: waves, walking, attacks on devices and the hero, deaths, the
/// boss, weather and the win and loss rules, driven by frames of the engine stand-in.
/// </summary>
public class EnemiesTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each one and resets the
    /// statics the tests read; without it, kill counts, hero life and flags from one test would
    /// carry into the next.
    /// </summary>
    public EnemiesTests()
    {
        Engine.Reset();
        GameFlag.Reset();
        MapData.instance = null;
        GameGlobal.killZombieAmount = 0;
        GameGlobal.zombieGiftBox = 0;
        GameGlobal.zombieGiftCoin = 0;
        NoticeAndActivityData.killZombieTotalAmount = 0;
        // A rate of 1 is the baseline; the gift test raises materialRatePercent to 50 to make the
        // box drop certain.
        NoticeAndActivityData.materialRatePercent = 1;
        NoticeAndActivityData.coinsRatePercent = 1;
        // Several tests detect damage as Hero.life < 1000, so this start value must match that
        // literal.
        Hero.life = 1000;
        Hero.isProtected = false;
        // Reset so helpers that convert cells to positions before BuildBattle, such as AddDevice,
        // start from a scale of 1.
        MapData.scale = 1;
        DataAssetManager.Bind(new WWW("file://" + Application.streamingAssetsPath + "/Data").assetBundle);
    }

    /// <summary>
    /// Plays the engine's part for the battle scene's enemy side: the ground, the device layer
    /// (ObstacleCreater with the parts its prefab holds, which loads the level map) and the
    /// zombie spawner, and registers the wave banner prefabs.
    /// </summary>
    private static void BuildBattle(int taskId)
    {
        // Set first: the level map prefab and level asset are looked up under this id, the same id
        // RegisterMap and RegisterLevel register under.
        GameGlobal.currentTaskID = taskId;
        GameObject ground = new GameObject("Background");
        ground.tag = "ground";
        Prefab("Local/CommonUI/SoundManager").AddComponent<SoundManager>();
        WaveTips waveTips = Prefab("Local/GamingUI/Wavetips").AddComponent<WaveTips>();
        Child(waveTips.gameObject, "Text").AddComponent<NativeTextSprite>();
        Child(waveTips.gameObject, "RewardText");
        waveTips.prefabSlash = Child(waveTips.gameObject, "Slash");
        GameObject rewardTime = Prefab("Local/GamingUI/RewardZombieTime");
        rewardTime.AddComponent<RewardZombieTime>();
        Child(Child(rewardTime, "ProgessBar"), "Progress").AddComponent<Sprite>();
        Child(rewardTime, "Time").AddComponent<NumberCreater>();
        GameObject creater = new GameObject("ObstacleCreater");
        // Built inactive: Unity defers Awake for components on an inactive object, so the device
        // layer only wakes when the object is activated at the end, after every reference below is
        // set.
        creater.SetActive(false);
        ObstacleCreater obstacleCreater = creater.AddComponent<ObstacleCreater>();
        creater.AddComponent<TouchableObject>();
        obstacleCreater.downAnimation = new GameObject("Down", typeof(SpriteAnimation));
        obstacleCreater.refuleWrapper = new GameObject("Refule");
        obstacleCreater.refuleTex = new GameObject("RefuleText").AddComponent<NativeTextSprite>();
        obstacleCreater.effectRadius = new GameObject("Radius");
        obstacleCreater.devices = new GameObject("Devices").AddComponent<ButtonOnShowDevices>();
        obstacleCreater.testButton = new GameObject("Test");
        GameObject wrapper = new GameObject("Wrapper");
        // The wrapper is left inactive here; only the references it holds are needed.
        wrapper.SetActive(false);
        obstacleCreater.obstacleWrapper = wrapper.AddComponent<ObstacleWraper>();
        obstacleCreater.obstacleWrapper.obstacleCreater = obstacleCreater;
        obstacleCreater.obstacleWrapper.obstacleSprite = new GameObject("Image").AddComponent<Sprite>();
        obstacleCreater.obstacleWrapper.okButton = new GameObject("Ok").AddComponent<TouchableObject>();
        obstacleCreater.obstacleWrapper.deleteButton = new GameObject("Delete").AddComponent<TouchableObject>();
        GameObject cells = new GameObject("Cells");
        // Inactive for the same reason as the device layer: the cell layer wakes only once its
        // cell prefab, wrapper and arrows are set.
        cells.SetActive(false);
        obstacleCreater.cellBg = cells.AddComponent<CellBottomCreater>();
        obstacleCreater.cellBg.prefabCell = new GameObject("Cell", typeof(Sprite));
        obstacleCreater.cellBg.obstacleWrapper = wrapper;
        // Fills slots 0 to 3 of the arrows array, which CellBottomCreater must already allocate
        // with at least four entries.
        for (int i = 0; i < 4; i++)
        {
            obstacleCreater.cellBg.arrows[i] = new GameObject("Arrow", typeof(TouchableObject)).AddComponent<Sprite>();
        }
        // Activated before the device layer, so the cell layer has woken by the time the device
        // layer does.
        cells.SetActive(true);
        creater.SetActive(true);
        // Added to an active object, so the spawner wakes here, after the device layer has loaded
        // the level map.
        new GameObject("ZombieCreater").AddComponent<ZombieCreater>();
    }


    /// <summary>
    /// Registers a level map prefab for the task: cells of the given rows all buildings except
    /// the listed free columns, one spot at the top sending one unit at once, and the devices.
    /// </summary>
    private static ZombieEvilMapEditor RegisterMap(int taskId, int wallRow, int[] freeColumns, Vector2 spot)
    {
        // Must run before BuildBattle for the same task id so the device layer finds this map
        // instead of any other.
        GameObject map = Prefab("Local/GamingMap/Level_" + taskId);
        ZombieEvilMapEditor editor = map.AddComponent<ZombieEvilMapEditor>();
        editor.SetBackground(null);
        // Only row wallRow is written, across 31 columns: with freeColumns {14, 15}, columns 0 to
        // 13 and 16 to 30 become Building and 14 and 15 become 0; an empty array makes the whole
        // row Building.
        for (int c = 0; c < 31; c++)
        {
            editor.cells[wallRow][c] = System.Array.IndexOf(freeColumns, c) < 0 ? (int)CellStatus.Building : 0;
        }
        editor.ZombieFactoryPosition = new List<Vector2> { spot };
        ScriptableZombieRefresh refresh = ScriptableObject.CreateInstance<ScriptableZombieRefresh>();
        ZombieGroup group = new ZombieGroup();
        // One group of one Normal_0_1001 unit is the map's whole enemy list.
        group.zombieTypes = new List<ZombieType> { ZombieType.Normal_0_1001 };
        group.amounts = new List<int> { 1 };
        refresh.groups = new List<ZombieGroup> { group };
        editor.scriptableZombieRefresh = new List<ScriptableZombieRefresh> { refresh };
        // Starts empty so AddDevice can append; a map with no AddDevice call has no devices.
        editor.obstacleList = new List<Obstacle>();
        return editor;
    }

    /// <summary>
    /// A 2x2 device of the player with the given life on the map prefab, its cells centred on
    /// (row, column), and the effect prefabs a device loads. It stands mid-cell, so the battle's
    /// taller map scale still reads it on that cell.
    /// </summary>
    private static void AddDevice(ZombieEvilMapEditor editor, int row, int column, int life)
    {
        Obstacle obstacle = Child(editor.gameObject, "Device").AddComponent<Obstacle>();
        obstacle.obstacleData = ScriptableObject.CreateInstance<ScriptableObstacle>();
        obstacle.obstacleData.fullLife = life;
        // Friend devices mark their cells as CellStatus.Friend, which the device test checks once
        // the battle is built.
        obstacle.obstacleData.campType = CampType.friend;
        // Cell position plus half a cell up and one unit across, so the device sits mid-cell;
        // AddDevice(editor, 9, 15, 20) covers rows 8 to 9 and columns 14 to 15, the four cells the
        // device test checks.
        obstacle.Position = MapData.IJToXY(row, column) + new Vector2(1, MapData.size.y / 2);
        editor.obstacleList.Add(obstacle);
        // The blood bar, hit-fire and explosion prefabs are registered on every call; each call
        // registers them under the same paths again.
        Prefab("Local/Prefabs/DeviceBlood").AddComponent<Sprite>();
        DeviceFireControler fire = Prefab("Local/Prefabs/DeviceBeAttackedAnimation").AddComponent<DeviceFireControler>();
        fire.fire1 = Child(fire.gameObject, "Fire1");
        fire.fire1.AddComponent<ParticleSystem>();
        fire.fire2 = Child(fire.gameObject, "Fire2");
        fire.fire2.AddComponent<ParticleSystem>();
        fire.smoke = Child(fire.gameObject, "Smoke").AddComponent<ParticleSystem>();
        Prefab("Local/Prefabs/DeviceExplosion");
    }

    /// <summary>
    /// Registers the level asset of a task of the given type (the game reads it as selectedTask).
    /// </summary>
    private static ScriptableLevel RegisterLevel(int taskId, LevelType type)
    {
        ScriptableLevel level = ScriptableObject.CreateInstance<ScriptableLevel>();
        level.id = taskId;
        level.levelType = type;
        // Registered under the path the game loads the level by, keyed by the same task id as the
        // map.
        Engine.RegisterAsset("Data/ScripableLevel/Level_" + taskId, level);
        return level;
    }

    /// <summary>
    /// The boss prefab with the parts Boss0 and its states find by name.
    /// </summary>
    private static void RegisterBoss()
    {
        GameObject boss = Prefab("Local/Prefabs/Boss_0");
        boss.AddComponent<Rectangle>();
        boss.AddComponent<BossBlood>();
        Child(Child(boss, "Boss_0_attack"), "Boss_0_attack_explosion").AddComponent<SpriteAnimation>();
        boss.transform.Find("Boss_0_attack").gameObject.AddComponent<SpriteAnimation>();
        boss.transform.Find("Boss_0_attack").gameObject.AddComponent<Boss0Attack>();
        Child(boss, "Boss_0_walk").AddComponent<Boss0walk>();
        Child(boss, "Boss_0_run").AddComponent<Boss0Run>();
        GameObject yell = Child(boss, "Boss_0_yell");
        Child(yell, "YellShade0").AddComponent<Boss0YellShade>();
        Child(yell, "YellShade1").AddComponent<Boss0YellShade>();
        Child(yell, "YellCircle").AddComponent<Boss0YellCircle>();
        Child(yell, "YellFog").AddComponent<SpriteAnimation>();
        Child(yell, "YellStones").AddComponent<SpriteAnimation>();
        yell.AddComponent<SpriteAnimation>();
        yell.AddComponent<Boss0Yell>();
        Child(boss, "Boss_0_back").AddComponent<Boss0Back>();
        GameObject dead = Child(boss, "Boss_0_dead");
        foreach (string part in new string[] { "Boss_0_body", "Boss_0_dead_up", "Boss_0_dead_bottom" })
        {
            Child(dead, part);
        }
        Child(dead, "Boss_explosion").AddComponent<SpriteAnimation>();
        dead.transform.Find("Boss_explosion").gameObject.AddComponent<BossExplosion>();
        dead.AddComponent<Boss0dead>();
        ZombieBeAttack beAttack = Child(boss, "BossBeAttack").AddComponent<ZombieBeAttack>();
        beAttack.normal = Child(beAttack.gameObject, "normal");
        beAttack.fire = Child(beAttack.gameObject, "fire");
        beAttack.fireSmoke = Child(beAttack.gameObject, "fireSmoke");
        beAttack.laser = Child(beAttack.gameObject, "laser");
        beAttack.laserSmoke = Child(beAttack.gameObject, "laserSmoke");
        // All five hit effects get a SpriteAnimation.
        foreach (GameObject effect in new GameObject[] { beAttack.normal, beAttack.fire, beAttack.fireSmoke, beAttack.laser, beAttack.laserSmoke })
        {
            effect.AddComponent<SpriteAnimation>();
        }
        boss.AddComponent<Boss0>();
    }

    /// <summary>
    /// A prefab the game loads by path, registered before its parts are added (so none of them
    /// wakes up outside a scene).
    /// </summary>
    private static GameObject Prefab(string path)
    {
        // The object is named after the last path segment: "Weather/Snow" gives "Snow", so a
        // spawned copy is found as "Snow(Clone)" in the weather test.
        GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        Engine.RegisterAsset(path, go);
        return go;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        // Parented through the transform, so the boss and banner code can reach these parts with
        // transform.Find by name.
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Start the battle as the battle screen does, then run frames for the given seconds.
    /// </summary>
    private static void StartAndRun(float seconds)
    {
        // One frame runs before StartGame; callers passing 0 seconds then drive time themselves,
        // for example with RunKilling.
        Engine.Frame();
        GamingUIControler.StartGame();
        Engine.Run(seconds);
    }

    [Fact]
    public void WavesSpawnAtTheirSpotsInOrderAndOnTime()
    {
        BuildBattle(101101);
        // 9.5 s is just before the first units are due at 10 s, so the spawner is running but the
        // list is still empty.
        StartAndRun(9.5f);
        Assert.True(GameFlag.hasStart && ZombieSystemManager.instance.isZombieCreateing);
        Assert.Empty(ZombieSystemManager.instance.zombieList);
        Engine.Run(1f);
        // Both spots send their first unit at 10 s, on the spot's cell (columns 8 and 22 at the top).
        List<Zombie> zombies = ZombieSystemManager.instance.zombieList;
        Assert.Equal(2, zombies.Count);
        Assert.Equal(8, MapData.XYToIJ(zombies[0].Position).y);
        Assert.Equal(22, MapData.XYToIJ(zombies[1].Position).y);
        Assert.True(zombies[0].Position.y > 150 && zombies[1].Position.y > 150);
        Assert.Equal(ZombieType.Normal_0_1001, zombies[0].zombieType);
        // At 14.5 s one more unit has arrived, three in all.
        Engine.Run(3f);
        Assert.Equal(3, ZombieSystemManager.instance.zombieList.Count);
    }

    [Fact]
    public void ZombieWalksItsPathAroundBuildingsToTheWallAndHurtsTheHero()
    {
        BuildBattle(101101);
        StartAndRun(10.1f);
        Zombie zombie = ZombieSystemManager.instance.zombieList[0];
        bool crossedBuilding = false;
        // 750 frames, with the cell under the unit's feet checked after each one.
        for (int i = 0; i < 25 * 30; i++)
        {
            Engine.Frame();
            // The point one unit above the bottom edge of the unit's rectangle, so the cell tested
            // is the one it stands on rather than the one below.
            Vector2 feet = MapData.XYToIJ(zombie.Position - new Vector2(0, zombie.rectangle.Size.y / 2 - 1));
            crossedBuilding |= MapData.instance.GetCellStatus((int)feet.x, (int)feet.y) == CellStatus.Building;
        }
        Assert.False(crossedBuilding);
        Vector2 cell = MapData.XYToIJ(zombie.Position - new Vector2(0, zombie.rectangle.Size.y / 2 - 1));
        // The unit ends on rows 2 to 3 between columns 11 and 18, and the hero has lost life by
        // then.
        Assert.InRange(cell.x, 2, 3);
        Assert.InRange(cell.y, 11, 18);
        Assert.True(Hero.life < 1000);
    }

    [Fact]
    public void DeviceInTheWayIsAttackedDestroyedAndItsCellsFreed()
    {
        // Row 8 is all Building except columns 14 and 15, and the 2x2 device of life 20 fills
        // exactly that gap, so the unit can only pass by destroying it.
        ZombieEvilMapEditor editor = RegisterMap(101101, 8, new int[] { 14, 15 }, new Vector2(14, 14));
        AddDevice(editor, 9, 15, 20);
        BuildBattle(101101);
        Obstacle device = MapData.instance.obstacles[0];
        // Checked before the battle starts: building the battle has already marked the device's
        // cells.
        Assert.Equal((int)CellStatus.Friend, MapData.instance.cells[8, 14]);
        StartAndRun(8f);
        Zombie zombie = ZombieSystemManager.instance.zombieList[0];
        Assert.Single(ZombieSystemManager.instance.zombieList);
        // After 8 s a single unit exists and has already damaged the device.
        Assert.True(device.life < 20);
        Engine.Run(4f);
        Assert.True(device.life <= 0);
        Assert.Empty(MapData.instance.obstacles);
        // All four cells the device covered, rows 8 to 9 and columns 14 to 15, are given back once
        // it is destroyed.
        Assert.Equal(0, MapData.instance.cells[8, 14] + MapData.instance.cells[8, 15] + MapData.instance.cells[9, 14] + MapData.instance.cells[9, 15]);
        Engine.Run(12f);
        // Twelve seconds later the unit has walked through the freed gap and reached rows 2 to 3.
        Assert.InRange(MapData.XYToIJ(zombie.Position - new Vector2(0, zombie.rectangle.Size.y / 2 - 1)).x, 2, 3);
    }

    [Fact]
    public void ZombieHurtToZeroDiesIsCountedAndDropsAGift()
    {
        BuildBattle(101101);
        StartAndRun(10.1f);
        Zombie zombie = ZombieSystemManager.instance.zombieList[0];
        int combos = 0;
        System.Action<GunCategory> onCombo = c => combos++;
        // delegateOnCombo is static and the constructor does not reset it, so the handler is
        // removed right after the kill.
        GamingUIControler.delegateOnCombo += onCombo;
        // An activity that raises the box rate to certain.
        NoticeAndActivityData.materialRatePercent = 50;
        // Half the life leaves the unit alive; the second call passes the remaining life, so it
        // lands exactly on zero.
        zombie.Hurt(zombie.life / 2, BeAttackType.Normal, HurtSource.Gun);
        Assert.True(zombie.gameObject.activeSelf);
        zombie.Hurt(zombie.life, BeAttackType.Normal, HurtSource.Gun);
        GamingUIControler.delegateOnCombo -= onCombo;
        Assert.False(zombie.gameObject.activeSelf);
        Assert.DoesNotContain(zombie, ZombieSystemManager.instance.zombieList);
        Assert.Equal(1, GameGlobal.killZombieAmount);
        Assert.Equal(1, NoticeAndActivityData.killZombieTotalAmount);
        Assert.Equal(1, combos);
        // The gift box is counted two seconds after the death, not at the moment of the kill.
        Engine.Run(2f);
        Assert.Equal(1, GameGlobal.zombieGiftBox);
    }

    /// <summary>
    /// Runs frames for the given seconds, killing every unit as it appears.
    /// </summary>
    private static void RunKilling(float seconds)
    {
        // Time advances by Engine.frameTime per frame until the given seconds have passed.
        for (float t = 0; t < seconds; t += Engine.frameTime)
        {
            Engine.Frame();
            List<Zombie> zombies = ZombieSystemManager.instance.zombieList;
            // Relies on Hurt removing the dead unit from zombieList, as the gift test shows; if a
            // unit stayed in the list this loop would never end.
            while (zombies.Count > 0)
            {
                zombies[0].Hurt(zombies[0].life, BeAttackType.Normal, HurtSource.Gun);
            }
        }
    }

    [Fact]
    public void BossOfTheTutorialBattleShowsOnceItsWavesAreClearedTakesHitsAndDies()
    {
        // The boss prefab is registered before the battle is built.
        RegisterBoss();
        BuildBattle(101100);
        StartAndRun(0);
        RunKilling(80f);
        // At 80 s of clearing waves the boss has not come; by 100 s it has.
        Assert.False(GameFlag.hadBoss);
        RunKilling(20f);
        Assert.True(GameFlag.hadBoss);
        Engine.Run(20f);
        // Walked in, roared, charged and struck the hero.
        Assert.True(Hero.life < 1000);
        // Two heavy hits, one normal and one laser, leave the battle unfinished; the third ends
        // the boss.
        BossControl.instance.BossHurt(10000, BeAttackType.Normal);
        BossControl.instance.BossHurt(10000, BeAttackType.Laser);
        Assert.False(GameFlag.GameOverByNum());
        BossControl.instance.BossHurt(10000, BeAttackType.Normal);
        Engine.Run(1f);
        // The boss is marked destroyed between 1 and 2.5 s after the last hit, so its death takes
        // that long to play out.
        Assert.False(GameFlag.bossDestroy);
        Engine.Run(1.5f);
        Assert.True(GameFlag.bossDestroy);
        Assert.True(GameFlag.GameOverByNum());
    }

    [Fact]
    public void WeatherChangesTheLevelsModifiers()
    {
        ScriptableLevel level = RegisterLevel(101102, LevelType.Kill_Mission);
        level.isAddWeather = true;
        // Only entry 3 is set, the slot that matches Snow, the fourth prefab in the list below;
        // the asserts expect Snow alone to show.
        level.weatherData[3] = 100;
        GameGlobal.currentTaskID = 101102;
        GameObject weatherLayer = new GameObject("Weather");
        weatherLayer.SetActive(false);
        MapWeatherControl control = weatherLayer.AddComponent<MapWeatherControl>();
        control.weatherPrefab = new List<GameObject>();
        foreach (WeatherType type in new WeatherType[] { WeatherType.FogSand, WeatherType.Rain, WeatherType.FogWhite, WeatherType.Snow })
        {
            GameObject prefab = Prefab("Weather/" + type);
            prefab.AddComponent<Weather>().type = type;
            control.weatherPrefab.Add(prefab);
        }
        // A leftover value is planted first; the assert below shows the weather control overwrites
        // every slot on start.
        GameGlobal.weatherAddition[3] = 5;
        weatherLayer.SetActive(true);
        StartAndRun(0.1f);
        // Snow doubles the cost of devices; the others stay as they are.
        Assert.Equal(new float[] { 1, 1, 1, 2 }, GameGlobal.weatherAddition);
        Assert.True(weatherLayer.transform.Find("Snow(Clone)").gameObject.activeSelf);
        Assert.False(weatherLayer.transform.Find("Rain(Clone)").gameObject.activeSelf);
        Obstacle device = new GameObject("Device").AddComponent<Obstacle>();
        device.obstacleData = ScriptableObject.CreateInstance<ScriptableObstacle>();
        device.obstacleData.cost = 3;
        device.initialData(0);
        // initialData applies the snow entry of 2 to the data cost: 3 × 2 = 6.
        Assert.Equal(6, device.cost);
    }

    [Fact]
    public void BattleIsWonWhenEveryWaveIsCleared()
    {
        BuildBattle(101101);
        StartAndRun(0);
        // Clearing waves for 85 s is not enough to win; by 105 s the battle is won by count and
        // marked over.
        RunKilling(85f);
        Assert.False(GameFlag.GameOverByNum());
        Assert.False(GameFlag.isGameOver);
        RunKilling(20f);
        Assert.True(GameFlag.GameOverByNum());
        Assert.True(GameFlag.isGameOver);
    }

    [Fact]
    public void BattleIsLostWhenTheHerosLifeIsGone()
    {
        // Row 0 is Building in every column.
        RegisterMap(101101, 0, new int[0], new Vector2(5, 14));
        BuildBattle(101101);
        // With 8 life the hero survives the first second but not the first ten.
        Hero.life = 8;
        StartAndRun(1f);
        Assert.False(GameFlag.GameOverByLife());
        Engine.Run(9f);
        Assert.True(GameFlag.GameOverByLife());
        Assert.True(GameFlag.isGameOver);
    }

    [Fact]
    public void UnitTakenAgainFromThePoolStartsAFreshLife()
    {
        BuildBattle(101101);
        StartAndRun(10.1f);
        Zombie zombie = ZombieSystemManager.instance.zombieList[0];
        int deaths = 0;
        // Added after the unit was made, during its first life.
        zombie.delegateDead += () => deaths++;
        zombie.Hurt(zombie.life, BeAttackType.Flame, HurtSource.Others);
        // The pool hands back the same object after a death, active and at full life.
        Zombie again = ZombieFactory.instance.CreateZombie(ZombieType.Normal_0_1001, "10110011");
        Assert.Same(zombie, again);
        Assert.True(again.gameObject.activeSelf);
        Assert.Equal(again.maxLife, again.life);
        again.Hurt(again.life, BeAttackType.Normal, HurtSource.Others);
        // Both deaths count as kills, including the one from flame and the Others source, but the
        // handler runs only once over the two lives.
        Assert.Equal(1, deaths);
        Assert.Equal(2, GameGlobal.killZombieAmount);
    }

    [Fact]
    public void PathKeepsTheWholeFootprintOnFreeCells()
    {
        int[,] cells = new int[6, 5];
        for (int c = 0; c < 5; c++)
        {
            // Row 3 is a wall across all five columns with one Trap cell at column 2, so a path
            // must cross row 3 there, which shows Trap cells are walkable.
            cells[3, c] = c == 2 ? (int)CellStatus.Trap : (int)CellStatus.Building;
        }
        AStar aStar = new AStar(cells);
        // From (5, 0) to (0, 4) takes 5 row steps and 4 column steps, 9 moves or 10 nodes, so the
        // path is as short as single-axis steps allow; node 4 is (3, 2), reached after 2 row and 2
        // column steps.
        AStarPath path = aStar.GetPathBetween(5, 0, 0, 4, 1, 1);
        Assert.Equal(10, path.size);
        Assert.Equal(PathNode.GetPathNode(5, 0), path.GetNode(0));
        Assert.Equal(PathNode.GetPathNode(3, 2), path.GetNode(4));
        Assert.Equal(PathNode.GetPathNode(0, 4), path.GetNode(9));
        // Two columns wide, the unit does not fit through the one-cell gap.
        Assert.Null(aStar.GetPathBetween(5, 0, 0, 3, 2, 1));
    }

    [Fact]
    public void BonusWaveOfTheNewestSixthTaskComesAfterTheWavesAndTheBattleIsWonAfterIt()
    {
        // Task 101106 is the newest unlocked one, and its sixth task has a bonus wave.
        MissionData.selectedType = TaskType.KeyMission;
        MissionData.currentSeries = 1;
        MissionData.currentChapter = 1;
        MissionData.currentTask = 6;
        RegisterLevel(101106, LevelType.Kill_Mission);
        RegisterMap(101106, 0, new int[0], new Vector2(14, 14));
        // Registers the wave time table the game reads for task 101106.
        Engine.RegisterAsset("Data/WaveTimeData/WaveTipsTime", new TextAsset("task\n101106\t2\t4\t6\t8\t10\nend\n"));
        BuildBattle(101106);
        // In 4.1 s of play the bonus wave has begun while the battle is not yet won, and two
        // seconds later it has sent units.
        StartAndRun(0.1f);
        RunKilling(2f);
        Assert.True(GameFlag.hadRewardWave);
        Assert.True(ZombieSystemManager.instance.duringRewardWave);
        Assert.False(GameFlag.GameOverByNum());
        Engine.Run(2f);
        Assert.NotEmpty(ZombieSystemManager.instance.zombieList);
        RunKilling(ZombieSpot.REWARD_WAVE_TIME);
        // MissionData is not reset by the constructor, so currentTask is put back here; the assert
        // still expects the battle won after the bonus wave.
        MissionData.currentTask = 1;
        Assert.True(GameFlag.GameOverByNum());
    }

    [Fact]
    public void HelicopterFiresAtAnotherZombieOnceItsTargetIsDead()
    {
        BuildBattle(101101);
        // By 13.2 s at least two units are on the field for the helicopter to choose between.
        StartAndRun(13.2f);
        GameObject bullet = Prefab("Local/Prefabs/DeviceBullet");
        bullet.AddComponent<Sprite>();
        bullet.AddComponent<BulletOfBattery>();
        GameObject go = new GameObject("Helicopter");
        // Built inactive and activated once its gun, head and firing animation are set.
        go.SetActive(false);
        Helicopter helicopter = go.AddComponent<Helicopter>();
        helicopter.bulletCreater = Child(go, "Gun").AddComponent<BulletCreater>();
        helicopter.bulletCreater.prefabBullet = bullet;
        helicopter.head = Child(go, "Head");
        helicopter.firingAnimation = Child(go, "Fire");
        go.SetActive(true);
        helicopter.StartCoroutine(helicopter.CoroutineOnAppear(new Vector2(300, 0), 30));
        Engine.Run(1.1f);
        List<Zombie> zombies = ZombieSystemManager.instance.zombieList;
        // Degrees between where the head points and the way to the zombie.
        System.Func<Zombie, float> off = z =>
        {
            Vector3 up = helicopter.head.transform.up;
            Vector2 way = z.Position - helicopter.Position;
            // The signed angle from the cross and dot products, made absolute in degrees: with up
            // (0, 1) and way (1, 1), cross = -1 and dot = 1, so atan2 gives -45°, read as 45.
            return Mathf.Abs(Mathf.Atan2(up.x * way.y - up.y * way.x, up.x * way.x + up.y * way.y)) * Mathf.Rad2Deg;
        };
        // zombies is the game's own list, so sorting reorders it; killing the first unit removes
        // it from this list, and the last assert only sees the units still alive.
        zombies.Sort((a, b) => off(a).CompareTo(off(b)));
        Assert.True(off(zombies[0]) < 3);
        zombies[0].Hurt(zombies[0].life, BeAttackType.Normal, HurtSource.Others);
        Engine.Frame();
        // One frame after the kill, the head already points within 3° of another unit.
        Assert.Contains(zombies, z => off(z) < 3);
    }

    [Fact]
    public void WaveBannersShowTwoSecondsBeforeEachWave()
    {
        // Waves of task 101101 come at 10, 30, 50 s: a banner at 8 s, the next at 28 s.
        BuildBattle(101101);
        // 8.2 s is just after the first banner appears; 8.2 + 18.8 = 27 s falls between banners,
        // and 27 + 1.2 = 28.2 s just after the next.
        StartAndRun(8.2f);
        Assert.NotNull(Object.FindObjectOfType(typeof(WaveTips)));
        Engine.Run(18.8f);
        Assert.Null(Object.FindObjectOfType(typeof(WaveTips)));
        Engine.Run(1.2f);
        Assert.NotNull(Object.FindObjectOfType(typeof(WaveTips)));
    }

    [Fact]
    public void ResearcherTitleAddsRefuelPointsByThePlayersOwnTitleLevel()
    {
        int points = UserInformation.refulePoint;
        UserInformation.refulePoint = 100;
        GameGlobal.usingTitle = TitleType.Researcher;
        GameGlobal.usingTitleLevel = 3;
        GameGlobal.helpTitle = TitleType.None;
        GameGlobal.helpTitleLevel = 1;
        BuildBattle(101101);
        // The title and points are read when the device layer wakes inside BuildBattle, so they
        // can be put back before the asserts; the constructor does not reset them.
        GameGlobal.usingTitle = TitleType.None;
        GameGlobal.usingTitleLevel = 1;
        UserInformation.refulePoint = points;
        // The base 10 and 1 for each level above the first.
        Assert.Equal(112, ObstacleCreater.refulePoint);
        Assert.Equal(112, ObstacleCreater.fullRefulePoint);
    }

    [Fact]
    public void StatsTableReadsDecimalsWhateverTheDevicesLocale()
    {
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        // German number formatting uses a comma as decimal separator, so a culture-bound parse
        // would misread values such as 0.3.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            ZombieData.init(false);
        }
        finally
        {
            // Restored in finally, so a failing init cannot leave the culture changed for later
            // tests.
            System.Globalization.CultureInfo.CurrentCulture = culture;
        }
        Assert.Equal(0.3f, ZombieData.zombieProperties["10110011"].speed);
        Assert.Equal(10f, ZombieData.zombieProperties["10110011"].frameRate);
    }

    [Fact]
    public void PreviousLevelOfAMapsFirstLevelIsThePreviousMapsLast()
    {
        ScriptableLevel level = ScriptableObject.CreateInstance<ScriptableLevel>();
        level.id = 102101;
        // The expected pairs: 102101 gives 101706, 102301 gives 102206, 102305 gives 102304.
        Assert.Equal(101706, level.GetPreviousLevelID());
        level.id = 102301;
        Assert.Equal(102206, level.GetPreviousLevelID());
        level.id = 102305;
        Assert.Equal(102304, level.GetPreviousLevelID());
    }

    [Fact]
    public void DeviceUnitDyingAgainBeforeItsDeathEffectFadesReturnsBothEffects()
    {
        Prefab("Local/CommonUI/SoundManager").AddComponent<SoundManager>();
        GameObject go = new GameObject("DeviceZombie");
        // Built inactive and activated once its blood effect and device type are set.
        go.SetActive(false);
        go.transform.parent = new GameObject("Units").transform;
        DeviceZombie unit = go.AddComponent<DeviceZombie>();
        unit.blood = Child(go, "Blood");
        Child(unit.blood, "Blood1").AddComponent<Sprite>().gameObject.AddComponent<SlowDisappear>();
        unit.deviceType = "Device";
        // The control's list for this device type holds the unit, keyed by the same "Device"
        // string as deviceType.
        DeviceZombieControl.instance.deviceZombieListDictionary["Device"] = new List<DeviceZombie> { unit };
        go.SetActive(true);
        unit.Hurt(200);
        // Taken again for the next wave and killed while the first death effect still shows.
        go.SetActive(true);
        // The unit is reactivated and re-initialised as when taken again, then killed while the
        // first blood effect is still showing.
        unit.Init();
        unit.Hurt(200);
        Assert.NotNull(Object.FindObjectOfType(typeof(SlowDisappear)));
        Engine.Run(3f);
        // Three seconds later no SlowDisappear effect is left, so both deaths' effects are gone.
        Assert.Null(Object.FindObjectOfType(typeof(SlowDisappear)));
    }
}
