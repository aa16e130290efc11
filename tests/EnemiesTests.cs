using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The enemy side of a battle: waves, walking, attacks on devices and the hero, deaths, the
/// boss, weather and the win and loss rules, driven by frames of the engine stand-in.
/// </summary>
public class EnemiesTests
{
    public EnemiesTests()
    {
        // Unloading the last test's scene lets its objects unhook from the game's static events.
        Engine.RegisterScene("Empty", () => { });
        Application.LoadLevel("Empty");
        Engine.Frame();
        Engine.Reset();
        GameFlag.Reset();
        MapData.instance = null;
        GameGlobal.killZombieAmount = 0;
        GameGlobal.zombieGiftBox = 0;
        GameGlobal.zombieGiftCoin = 0;
        Hero.life = 1000;
        Hero.isProtected = false;
        DataAssetManager.Bind(new WWW("file://" + Application.streamingAssetsPath + "/Data").assetBundle);
    }

    /// <summary>
    /// Plays the engine's part for the battle scene's enemy side: the ground, the device layer
    /// (ObstacleCreater with the parts its prefab holds, which loads the level map) and the
    /// zombie spawner, and registers the wave banner prefabs.
    /// </summary>
    private static void BuildBattle(int taskId)
    {
        GameGlobal.currentTaskID = taskId;
        GameObject ground = new GameObject("Background");
        ground.tag = "ground";
        WaveTips waveTips = Prefab("Local/GamingUI/Wavetips").AddComponent<WaveTips>();
        Child(waveTips.gameObject, "Text").AddComponent<NativeTextSprite>();
        Child(waveTips.gameObject, "RewardText");
        waveTips.prefabSlash = Child(waveTips.gameObject, "Slash");
        Prefab("Local/GamingUI/RewardZombieTime").AddComponent<RewardZombieTime>();
        GameObject creater = new GameObject("ObstacleCreater");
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
        wrapper.SetActive(false);
        obstacleCreater.obstacleWrapper = wrapper.AddComponent<ObstacleWraper>();
        obstacleCreater.obstacleWrapper.obstacleCreater = obstacleCreater;
        obstacleCreater.obstacleWrapper.obstacleSprite = new GameObject("Image").AddComponent<Sprite>();
        obstacleCreater.obstacleWrapper.okButton = new GameObject("Ok").AddComponent<TouchableObject>();
        obstacleCreater.obstacleWrapper.deleteButton = new GameObject("Delete").AddComponent<TouchableObject>();
        GameObject cells = new GameObject("Cells");
        cells.SetActive(false);
        obstacleCreater.cellBg = cells.AddComponent<CellBottomCreater>();
        obstacleCreater.cellBg.prefabCell = new GameObject("Cell", typeof(Sprite));
        obstacleCreater.cellBg.obstacleWrapper = wrapper;
        for (int i = 0; i < 4; i++)
        {
            obstacleCreater.cellBg.arrows[i] = new GameObject("Arrow", typeof(TouchableObject)).AddComponent<Sprite>();
        }
        cells.SetActive(true);
        creater.SetActive(true);
        new GameObject("ZombieCreater").AddComponent<ZombieCreater>();
    }


    /// <summary>
    /// Registers a level map prefab for the task: cells of the given rows all buildings except
    /// the listed free columns, one spot at the top sending one unit at once, and the devices.
    /// </summary>
    private static ZombieEvilMapEditor RegisterMap(int taskId, int wallRow, int[] freeColumns, Vector2 spot)
    {
        GameObject map = Prefab("Local/GamingMap/Level_" + taskId);
        ZombieEvilMapEditor editor = map.AddComponent<ZombieEvilMapEditor>();
        editor.SetBackground(null);
        for (int c = 0; c < 31; c++)
        {
            editor.cells[wallRow][c] = System.Array.IndexOf(freeColumns, c) < 0 ? (int)CellStatus.Building : 0;
        }
        editor.ZombieFactoryPosition = new List<Vector2> { spot };
        ScriptableZombieRefresh refresh = ScriptableObject.CreateInstance<ScriptableZombieRefresh>();
        ZombieGroup group = new ZombieGroup();
        group.zombieTypes = new List<ZombieType> { ZombieType.Normal_0_1001 };
        group.amounts = new List<int> { 1 };
        refresh.groups = new List<ZombieGroup> { group };
        editor.scriptableZombieRefresh = new List<ScriptableZombieRefresh> { refresh };
        editor.obstacleList = new List<Obstacle>();
        return editor;
    }

    /// <summary>
    /// A 2x2 device of the player with the given life on the map prefab, its cells centred on
    /// (row, column), and the effect prefabs a device loads.
    /// </summary>
    private static void AddDevice(ZombieEvilMapEditor editor, int row, int column, int life)
    {
        Obstacle obstacle = Child(editor.gameObject, "Device").AddComponent<Obstacle>();
        obstacle.obstacleData = ScriptableObject.CreateInstance<ScriptableObstacle>();
        obstacle.obstacleData.fullLife = life;
        obstacle.obstacleData.campType = CampType.friend;
        obstacle.Position = MapData.IJToXY(row, column) + new Vector2(1, 1);
        editor.obstacleList.Add(obstacle);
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
    /// A prefab the game loads by path, registered before its parts are added (so none of them
    /// wakes up outside a scene).
    /// </summary>
    private static GameObject Prefab(string path)
    {
        GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        Engine.RegisterAsset(path, go);
        return go;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Start the battle as the battle screen does, then run frames for the given seconds.
    /// </summary>
    private static void StartAndRun(float seconds)
    {
        Engine.Frame();
        GamingUIControler.StartGame();
        Engine.Run(seconds);
    }

    [Fact]
    public void WavesSpawnAtTheirSpotsInOrderAndOnTime()
    {
        BuildBattle(101101);
        StartAndRun(9.5f);
        Assert.Empty(ZombieSystemManager.instance.zombieList);
        Engine.Run(1f);
        // Both spots send their first unit at 10 s, on the spot's cell (columns 8 and 22 at the top).
        List<Zombie> zombies = ZombieSystemManager.instance.zombieList;
        Assert.Equal(2, zombies.Count);
        Assert.Equal(8, MapData.XYToIJ(zombies[0].Position).y);
        Assert.Equal(22, MapData.XYToIJ(zombies[1].Position).y);
        Assert.True(zombies[0].Position.y > 150 && zombies[1].Position.y > 150);
        Assert.Equal(ZombieType.Normal_0_1001, zombies[0].zombieType);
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
        for (int i = 0; i < 25 * 30; i++)
        {
            Engine.Frame();
            Vector2 feet = MapData.XYToIJ(zombie.Position - new Vector2(0, zombie.rectangle.Size.y / 2 - 1));
            crossedBuilding |= MapData.instance.GetCellStatus((int)feet.x, (int)feet.y) == CellStatus.Building;
        }
        Assert.False(crossedBuilding);
        Vector2 cell = MapData.XYToIJ(zombie.Position - new Vector2(0, zombie.rectangle.Size.y / 2 - 1));
        Assert.InRange(cell.x, 2, 3);
        Assert.InRange(cell.y, 11, 18);
        Assert.True(Hero.life < 1000);
    }

    [Fact]
    public void DeviceInTheWayIsAttackedDestroyedAndItsCellsFreed()
    {
        ZombieEvilMapEditor editor = RegisterMap(101101, 8, new int[] { 14, 15 }, new Vector2(14, 14));
        AddDevice(editor, 9, 15, 20);
        BuildBattle(101101);
        Obstacle device = MapData.instance.obstacles[0];
        Assert.Equal((int)CellStatus.Friend, MapData.instance.cells[8, 14]);
        StartAndRun(8f);
        Zombie zombie = ZombieSystemManager.instance.zombieList[0];
        Assert.Single(ZombieSystemManager.instance.zombieList);
        Assert.True(device.life < 20);
        Engine.Run(4f);
        Assert.True(device.life <= 0);
        Assert.Empty(MapData.instance.obstacles);
        Assert.Equal(0, MapData.instance.cells[8, 14] + MapData.instance.cells[8, 15] + MapData.instance.cells[9, 14] + MapData.instance.cells[9, 15]);
        Engine.Run(12f);
        Assert.InRange(MapData.XYToIJ(zombie.Position - new Vector2(0, zombie.rectangle.Size.y / 2 - 1)).x, 2, 3);
    }
}
