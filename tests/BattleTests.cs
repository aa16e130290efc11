/*
 * Builds the battle scene by hand and plays it through frames, taps and held touches, then checks
 * the game's static state and the player's server record. The constructor puts every static the
 * tests touch back to a known value, because xUnit makes a new instance for each test. LogIn logs
 * a fresh player in, edits that player's server record and fetches the game data; BuildBattle adds
 * the whole scene under an inactive root and then starts it. Maps and devices must be registered
 * before BuildBattle, which only registers the default map when none is passed. The helpers fill
 * _hero, _ui, _skills and _record, which the tests then read.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;
using static ScriptParts;

/// <summary>
/// The battle from the player's side: aiming and firing each gun, skills, devices, win, loss,
/// revive and pause, driven through the battle scene's scripts by frames of the engine stand-in.
/// </summary>
public class BattleTests
{
    /// <summary>
    /// Set by BuildBattle; tests that skip it (the shell column and reward explosion ones) leave
    /// this and _ui and _skills null.
    /// </summary>
    private Hero _hero;
    private GamingUIManager _ui;
    private SkillsControler _skills;
    /// <summary>
    /// The logged-in player's record on the server. LogIn edits it before InitialGameData, so the
    /// game data fetched then carries the given level, gems and device.
    /// </summary>
    private PlayerRecord _record;

    /// <summary>
    /// xUnit runs this before each test, so it is the whole per-test setup.
    /// </summary>
    public BattleTests()
    {
        // Unloading the last test's scene lets its objects unhook from the game's static events.
        Engine.RegisterScene("Empty", () => { });
        // The load runs on the next frame, so Engine.Reset waits until Engine.Frame has done the
        // unload.
        Application.LoadLevel("Empty");
        Engine.Frame();
        Engine.Reset();
        // Statics the last test may have changed: the revive test leaves Hero.isProtected true,
        // and the combo test sets the material rate to 50.
        GameFlag.Reset();
        MapData.instance = null;
        MapData.scale = 1;
        GameGlobal.killZombieAmount = 0;
        NetWorkData.carryFriend = null;
        Hero.isProtected = false;
        GamingStaticData.ammoCostPercent = 1;
        NoticeAndActivityData.materialRatePercent = 1;
        // A player past the tutorials.
        TutorialsControler.SetStep(100);
        UserInformation.ResetDelegate();
        // A new GUID for each test, so LogIn logs in a new player and gets a fresh record.
        PlayerPrefs.SetString("GUID", Guid.NewGuid().ToString());
        // The bundles BootStrap binds.
        DataAssetManager.Bind(Bundle("Data"));
        ShaderAssetManager.Bind(Bundle("Shader"));
        // Every texture type is bound to the same Texture bundle.
        foreach (TextureType type in Enum.GetValues(typeof(TextureType)))
        {
            TextureAssetManager.Bind(type, Bundle("Texture"));
        }
    }

    /// <summary>
    /// Reads a bundle from the streaming assets folder through a file URL and returns it straight
    /// from the WWW, with no wait between.
    /// </summary>
    private static AssetBundle Bundle(string name)
    {
        return new WWW("file://" + Application.streamingAssetsPath + "/" + name).assetBundle;
    }

    /// <summary>
    /// Logs a new player in, gives the record the guns of the other categories, equips one gun per
    /// slot as the weapon screen does, and goes to mission 101101.
    /// </summary>
    private void LogIn(int level, int diamond, int device)
    {
        // The frame lets the login's reply arrive; only after it does UserInformation.userID name
        // the record to fetch.
        NetworkCenter.Login(null, true, false, true);
        Engine.Frame();
        _record = Server.GetRecord(UserInformation.userID);
        // With these three and the player's first gun, gunList has the four entries the slot loop
        // below reads.
        _record.AddGun(1201, 0);
        _record.AddGun(1301, 0);
        _record.AddGun(1401, 0);
        _record.level = level;
        _record.diamond = diamond;
        // A device of 0 means none. With 2001 the record gets devices[2001] = {0}, which the
        // placement test's one device button places.
        if (device > 0)
        {
            _record.devices[device] = new List<int> { 0 };
        }
        // Called after the record edits so the level, gems and device reach UserInformation.
        NetworkCenter.InitialGameData(null, false);
        // The menu's daily task window fetches the day's tasks.
        NetworkCenter.GetTaskList(null);
        // One frame takes the replies to both calls.
        Engine.Frame();
        // Slot i takes the i-th owned gun, and its prefab is registered so the hero can load it.
        for (int i = 0; i < 4; i++)
        {
            GameGlobal.currentGunsUId[i] = UserInformation.gunsUID[i];
            RegisterGun(UserInformation.gunList[i]);
        }
        GameGlobal.currentTaskID = 101101;
        GameGlobal.currentGunCategory = GunCategory.MachineGun;
    }

    /// <summary>
    /// Plays the engine's part for the battle scene: the hero with its guns' icons and skills, the
    /// touch manager, the battle screen with its pause, win and loss windows, the device layer and
    /// the zombie spawner; then starts it with the fight button.
    /// </summary>
    private void BuildBattle(int level = 1, float firstWave = 0, int diamond = 20, ZombieEvilMapEditor map = null, int device = 0)
    {
        // Login comes first: the hero loads the guns whose prefabs LogIn registers.
        LogIn(level, diamond, device);
        // A passed map was already registered by the caller, with its devices. Otherwise the
        // default one is used. Example: BuildBattle(1, 1000) sends its walker only after 1000 s,
        // so the field stays empty during the test.
        if (map == null)
        {
            RegisterMap(firstWave);
        }
        // The root stays inactive while parts are added, so no script starts before its references
        // are set. Activating it at the end starts them together.
        GameObject root = new GameObject("Battle");
        root.SetActive(false);
        new GameObject("Background").tag = "ground";
        Prefab<SoundManager>("Local/CommonUI/SoundManager");
        Prefab<GuideMask>("Local/CommonUI/TutorialHand", g =>
        {
            g.gameObject.AddComponent<TouchableObject>().gameObject.AddComponent<Mask>();
            g.tipsView = Part<TutorialTipsView>(g.gameObject);
        });
        // The start's analytics, as BootStrap leaves it.
        new GameObject("Countly").AddComponent<CountlyForZEO>().Init("", "", "");
        WaveTips waveTips = Prefab<WaveTips>("Local/GamingUI/Wavetips");
        new GameObject("Text").AddComponent<NativeTextSprite>().transform.parent = waveTips.transform;
        new GameObject("RewardText").transform.parent = waveTips.transform;
        Prefab<RewardZombieTime>("Local/GamingUI/RewardZombieTime");
        // The body sits 220 below the centre, and the aim tests touch points above it.
        _hero = Part<Hero>(root, h => h.beAttackedAnimation = new GameObject[2]);
        _hero.gameObject.AddComponent<AudioSource>();
        _hero.carWrapper.AddComponent<RectMesh>();
        _hero.body.AddComponent<SpriteAnimation>();
        _hero.bodyWrapper.transform.position = new Vector3(0, -220, 0);
        // index is copied on each pass, so each setup lambda keeps its own slot whenever Part runs
        // it. Icon i stands for GunCategory i, so tests reach a gun's icon as
        // gunsIcon[(int)category].
        for (int i = 0; i < 4; i++)
        {
            int index = i;
            _hero.gunsIcon[i] = Part<GunIconView>(root, g => { g.index = (GunCategory)index; g.hero = _hero; });
        }
        // Four skill buttons with SkillView indexes 1 to 4. skills[0] is the shock and skills[2]
        // the shield of the skill test.
        _skills = Part<SkillsControler>(root, s =>
        {
            s.hero = _hero;
            for (int i = 0; i < 4; i++)
            {
                int index = i + 1;
                s.skills[i] = Part<TouchableObject>(root);
                // The view goes on the skill's own touchable object, not under the root.
                Part<SkillView>(null, v => v.index = index, s.skills[i].gameObject);
            }
        });
        // The hero and the skill controller are linked both ways.
        _hero.skillsWrapper = _skills;
        Part<GamingTouchManager>(root, t => t.hero = _hero);
        BigExplosion explosion = Prefab<BigExplosion>("Prefabs/BigExplosion");
        explosion.gameObject.AddComponent<AudioSource>();
        Part<ExplosionPoolManager>(root, e => e.prefabExplosion = explosion.gameObject);

        GameObject screen = new GameObject("GamingUI");
        screen.transform.parent = root.transform;
        // PauseMenuView and GamingUIManager share the screen object, which lets the pause test
        // find the menu with _ui.GetComponent.
        PauseMenuView pause = Part<PauseMenuView>(screen, null, screen);
        new GameObject("Close").transform.parent = pause.musicButton.transform;
        new GameObject("Close").transform.parent = pause.soundButton.transform;
        // The fight panel starts inactive; the UI manager holds it as fightUI.
        FightingUIControl fight = Part<FightingUIControl>(root);
        foreach (string panel in new[] { "Bottom", "GunBulletEnergy", "HeroBoard", "LeftBar", "LevelName" })
        {
            new GameObject(panel).transform.parent = fight.transform;
        }
        fight.gameObject.SetActive(false);
        // The win screen's parts: four normal materials with their ids, five material boxes, and
        // hero and friend-window images with four and five icons. The friend window starts hidden,
        // and the helper test checks that it appears only later.
        GameWinUI win = Part<GameWinUI>(root, w =>
        {
            w.gameObject.AddComponent<Mask>();
            w.gameObject.AddComponent<AudioSource>();
            w.buttonToBase = Part<TouchableObject>(w.gameObject).rectangle;
            w.buttonToWorld = Part<TouchableObject>(w.gameObject).rectangle;
            w.levelUpUI = Part<LevelUpUI>(w.gameObject, l => l.gameObject.AddComponent<Mask>());
            w.materialManager = Part<MaterialManager>(w.gameObject, m => m.normalMaterialObject = Array.ConvertAll(
                new[] { 4001, 4101, 4201, 4301 }, id =>
                {
                    MaterialNormal material = ScriptableObject.CreateInstance<MaterialNormal>();
                    material.id = id;
                    return material;
                }));
            for (int i = 0; i < 5; i++)
            {
                w.materialBox[i] = Part<MaterialBox>(w.gameObject);
            }
            w.heroImage = Part<ImageSwitch>(null, i => i.icons = new List<TextureRegion>(new TextureRegion[4]), Part<Sprite>(w.gameObject).gameObject);
            w.friendWindow = Part<AddFriendView>(w.gameObject, f => f.titleImage = Part<ImageSwitch>(null,
                i => i.icons = new List<TextureRegion>(new TextureRegion[5]), Part<Sprite>(w.gameObject).gameObject));
            w.friendWindow.gameObject.SetActive(false);
        });
        // The victory screen gets a touchable so the win tests can tap it to go on.
        win.victoryUI.AddComponent<TouchableObject>();
        win.gameObject.SetActive(false);
        // The win and loss screens stay inactive until the battle ends.
        GameOverUI over = Part<GameOverUI>(root, o => o.gameObject.AddComponent<Mask>());
        over.gameObject.SetActive(false);
        // The manager is wired last because it holds the hero, win, loss and fight parts made
        // above.
        _ui = Part<GamingUIManager>(screen, u =>
        {
            u.hero = _hero;
            u.gameWinUI = win;
            u.gameOverUI = over;
            u.fightUI = fight.gameObject;
        }, screen);

        // The device layer: one device button (LogIn gives at most one device), the placement
        // frame, and the cell grid. In the placement test arrows[1] moves the frame down,
        // arrows[2] left and arrows[3] right.
        ObstacleCreater creater = Part<ObstacleCreater>(root, o =>
        {
            o.gameObject.AddComponent<TouchableObject>();
            o.devices = Part<ButtonOnShowDevices>(root, d =>
            {
                d.obstacleCreater = o;
                d.deviceButtons = new TouchableObject[1];
            });
            o.obstacleWrapper = Part<ObstacleWraper>(root, w => w.obstacleCreater = o);
            o.cellBg = Part<CellBottomCreater>(root, c =>
            {
                c.obstacleWrapper = o.obstacleWrapper.gameObject;
                for (int i = 0; i < 4; i++)
                {
                    c.arrows[i] = Part<TouchableObject>(root).gameObject.AddComponent<Sprite>();
                }
            });
            o.cellBg.prefabCell.AddComponent<Sprite>();
        });
        creater.downAnimation.AddComponent<SpriteAnimation>();
        // The placement frame stays hidden until a device button is tapped.
        creater.obstacleWrapper.gameObject.SetActive(false);
        Part<ZombieCreater>(root);
        // One combo text and sound per gun category; the combo test reads
        // comboText[(int)GunCategory.FlameGun].
        ComboViewer combo = Part<ComboViewer>(root, c =>
        {
            c.comboText = new GameObject[4];
            c.comboSound = new AudioClip[4];
        });
        combo.gameObject.AddComponent<AudioSource>();
        combo.comboReward.SetActive(false);
        // The 0.2 s lets the started scripts settle before the fight button, which sets zombie
        // creation going, as the first test checks.
        root.SetActive(true);
        Engine.Run(0.2f);
        Tap(_ui.fightButton);
    }

    /// <summary>
    /// The level map prefab of mission 101101: open ground and one spot at the top sending one
    /// walker after the given seconds.
    /// </summary>
    private static ZombieEvilMapEditor RegisterMap(float firstWave)
    {
        // The level prefab of the mission LogIn selects.
        ZombieEvilMapEditor editor = Prefab<ZombieEvilMapEditor>("Local/GamingMap/Level_101101");
        editor.SetBackground(null);
        // The one spawn spot; the decoy test has its walker come down column 15.
        editor.ZombieFactoryPosition = new List<Vector2> { new Vector2(17, 15) };
        ZombieGroup group = new ZombieGroup();
        group.startTime = firstWave;
        group.zombieTypes = new List<ZombieType> { ZombieType.Normal_0_1001 };
        group.amounts = new List<int> { 1 };
        ScriptableZombieRefresh refresh = ScriptableObject.CreateInstance<ScriptableZombieRefresh>();
        refresh.groups = new List<ZombieGroup> { group };
        editor.scriptableZombieRefresh = new List<ScriptableZombieRefresh> { refresh };
        // An empty list that AddDevice fills before BuildBattle.
        editor.obstacleList = new List<Obstacle>();
        return editor;
    }

    /// <summary>
    /// A device of the player on the level map prefab at a cell, with its script and its shipped
    /// data (first grade), and the effect prefabs a device loads.
    /// </summary>
    private static T AddDevice<T>(ZombieEvilMapEditor editor, int row, int column, int id) where T : Component
    {
        // The device's stats come from the data bundle asset DeviceData_<id>_1, its first grade.
        Obstacle device = Part<Obstacle>(editor.gameObject, o =>
        {
            o.obstacleData = (ScriptableObstacle)DataAssetManager.Load(StaticData.deviceDataPath + "DeviceData_" + id + "_1", typeof(ScriptableObstacle));
            o.gameObject.AddComponent<TouchableObject>();
        });
        // The map cell's point at the given row and column, plus one unit on each axis.
        device.Position = MapData.IJToXY(row, column) + new Vector2(1, 1);
        editor.obstacleList.Add(device);
        // The effect prefabs are registered again on each call, which does no harm when several
        // devices share a map.
        Prefab<Sprite>("Local/Prefabs/DeviceBlood");
        DeviceFireControler fire = Prefab<DeviceFireControler>("Local/Prefabs/DeviceBeAttackedAnimation");
        fire.fire1.AddComponent<ParticleSystem>();
        fire.fire2.AddComponent<ParticleSystem>();
        Prefab<Transform>("Local/Prefabs/DeviceExplosion");
        // Returns the device script added to the device's own object, so callers can set its
        // fields, like the mine's explosionRadius.
        return Part<T>(null, null, device.gameObject);
    }

    /// <summary>
    /// The gun prefab the hero loads for the id (its stats asset from the data bundle) and its
    /// bullet prefab; flame and laser guns hold theirs in the gun prefab.
    /// </summary>
    private static void RegisterGun(int id)
    {
        // The gun's category and stats come from the static gun data for the id, so the prefab
        // matches what the data bundle says.
        GunTextureData data = StaticData.GetGunData(id);
        Gun gun = Prefab<Gun>("Local/Guns/Gun_" + id, g =>
        {
            g.category = (GunCategory)data.data.category;
            g.gunPropertyData = data;
            g.gunFightTexture = new List<TextureRegion>(new TextureRegion[5]);
            g.gunIconTexture = new List<TextureRegion>(new TextureRegion[5]);
        });
        gun.fireBullet.AddComponent<ParticleSystem>();
        gun.bulletCreater = Part<BulletCreater>(gun.gameObject);
        Bullet bullet = Prefab<Bullet>("Local/Prefabs/GunBullet/Bullet_" + id, b =>
        {
            b.category = gun.category;
            b.gameObject.AddComponent<Sprite>();
            // Each bullet texture is given a size of 6 by 30.
            for (int i = 0; i < b.textures.Length; i++)
            {
                b.textures[i] = ScriptableObject.CreateInstance<TextureRegion>();
                b.textures[i].size = new Vector2(6, 30);
            }
        });
        if (gun.category == GunCategory.LaserGun)
        {
            Part<BeamGunAnimation>(bullet.gameObject, null, bullet.gameObject);
        }
        // Only flame and laser guns hold their bullet in the gun; the others are left to load
        // theirs from the Bullet_<id> prefab registered above.
        if (gun.category == GunCategory.FlameGun || gun.category == GunCategory.LaserGun)
        {
            gun.bulletCreater.prefabBullet = bullet.gameObject;
        }
    }

    /// <summary>
    /// A unit of the first mission's walker standing still at a point of the map.
    /// </summary>
    private static Zombie Walker(float x, float y)
    {
        // The walker goes into the system's list as well. The won-battle tests wait for that list
        // to empty, and a paused walker stays at its point until a test calls Resume.
        Zombie zombie = ZombieFactory.instance.CreateZombie(ZombieType.Normal_0_1001, "10110011");
        ZombieSystemManager.instance.zombieList.Add(zombie);
        zombie.Position = new Vector2(x, y);
        zombie.Pause();
        return zombie;
    }

    /// <summary>
    /// Taps a button of the scene, given a size and a place in front of the rest as its prefab
    /// gives it.
    /// </summary>
    private static void Tap(TouchableObject button)
    {
        // The button is moved to (400, 220) with z at -900, where the touch lands and nothing else
        // is in front. It gets back its place afterwards but keeps the 40 by 40 size.
        Vector3 place = button.transform.position;
        button.rectangle.Size = new Vector2(40, 40);
        button.transform.position = new Vector3(400, 220, -900);
        Engine.SetTouches(At(400, 220, TouchPhase.Began));
        Engine.Frame();
        Engine.SetTouches(At(400, 220, TouchPhase.Ended));
        Engine.Frame();
        button.transform.position = place;
    }

    /// <summary>
    /// Holds a finger on a point of the battlefield for the given seconds, then lifts it; returns
    /// the lowest energy the gun in use had meanwhile.
    /// </summary>
    private float Hold(float x, float y, float seconds)
    {
        // Energy is sampled before each frame, starting with the value before the touch.
        float lowest = _hero.currentGun.energy;
        Engine.SetTouches(At(x, y, TouchPhase.Began));
        Engine.Frame();
        // One stationary frame per frameTime until the seconds are spent. The frame after the loop
        // sets no touch, so the finger is off.
        for (float t = 0; t < seconds; t += Engine.frameTime)
        {
            lowest = Mathf.Min(lowest, _hero.currentGun.energy);
            Engine.SetTouches(At(x, y, TouchPhase.Stationary));
            Engine.Frame();
        }
        Engine.Frame();
        return lowest;
    }

    [Fact]
    public void TouchInTheFiringBandAimsTheGunAndFires()
    {
        // Default battle: level 1, the walker at 0 s, 20 gems, the machine gun.
        BuildBattle();
        Gun gun = _hero.currentGun;
        Assert.Equal(GunCategory.MachineGun, gun.category);
        Assert.True(ZombieSystemManager.instance.isZombieCreateing);
        float full = gun.energy;
        Hold(200, 100, 0.5f);
        // Aiming at (200, 100) from the body at (0, -220) points along (200, 320), about (0.53,
        // 0.85) when normalised, so both parts pass 0.3.
        Vector3 up = _hero.bodyWrapper.transform.up;
        Assert.True(up.x > 0.3f && up.y > 0.3f);
        Assert.True(gun.energy < full);
        Assert.NotEmpty(gun.bulletCreater.pool.BusyList);
        float left = gun.energy;
        // Low on the screen, next to the hero, is outside the firing band: the gun spends nothing
        // there.
        Hold(0, -200, 0.5f);
        Assert.Equal(left, gun.energy);
    }

    /// <summary>
    /// Each row puts one walker at a point the gun hits and one it does not. For example, the flame
    /// gun's row sets one 40 right of the centre and the other 150 up.
    /// </summary>
    [Theory]
    [InlineData(GunCategory.MachineGun, 0, -40, 0, 60)]
    [InlineData(GunCategory.FlameGun, 40, 0, 0, 150)]
    [InlineData(GunCategory.GrenadeGun, 0, 50, 150, 50)]
    [InlineData(GunCategory.LaserGun, 0, 150, 150, 0)]
    public void EachGunHurtsTheZombiesInItsReachAndSpendsAmmo(GunCategory category, float x, float y, float outX, float outY)
    {
        BuildBattle();
        Zombie inReach = Walker(x, y);
        Zombie outOfReach = Walker(outX, outY);
        float life = inReach.life;
        // One more frame after the icon tap lets the gun swap finish before the test reads
        // currentGun.
        Tap(_hero.gunsIcon[(int)category].touchableObject);
        Engine.Frame();
        Gun gun = _hero.currentGun;
        Assert.Equal(category, gun.category);
        // Lowest energy under the clip size means ammo was spent during the hold.
        Assert.True(Hold(x, y, 1f) < gun.clipSize);
        Assert.True(inReach.life < life);
        Assert.Equal(life, outOfReach.life);
    }

    [Fact]
    public void MachineGunReloadsWhenItsClipIsEmpty()
    {
        BuildBattle();
        Gun gun = _hero.currentGun;
        Engine.SetTouches(At(-100, 100, TouchPhase.Began));
        Engine.Frame();
        // The 30 s cap on Time.time stops the loop if the clip never empties.
        while (gun.energy >= gun.ammoCost && Time.time < 30)
        {
            Engine.SetTouches(At(-100, 100, TouchPhase.Stationary));
            Engine.Frame();
        }
        // Still empty 0.2 s before reloadRate and full by 0.2 s after it, so the reload ends
        // within that window.
        Engine.Run(gun.reloadRate - 0.2f);
        Assert.True(gun.energy < gun.ammoCost);
        Engine.Run(0.4f);
        Assert.Equal(gun.clipSize, gun.energy);
    }

    [Fact]
    public void SkillFiresWhenReadyThenCoolsDownAndStaysLockedBelowItsLevel()
    {
        // Level 8, and the wave only at 1000 s, so only the hand-placed walker moves.
        BuildBattle(8, 1000);
        Zombie zombie = Walker(0, 150);
        zombie.Resume();
        TouchableObject shock = _skills.skills[0];
        // 101 s passes the cooling time of each skill the test uses.
        Engine.Run(101f);
        // The shield needs level 10: past its cooling time it still does nothing.
        Tap(_skills.skills[2]);
        Assert.False(Hero.isProtected);
        // The shock stops the walker for at least 2 s, and by 7 s it walks at normal speed again.
        Tap(shock);
        Engine.Run(2f);
        Assert.Equal(0, zombie.speed);
        Engine.Run(5f);
        Assert.Equal(zombie.speedNormal, zombie.speed);
        // Tapped again straight after, the shock is cooling down and leaves the speed as it is.
        Tap(shock);
        Engine.Run(2f);
        Assert.Equal(zombie.speedNormal, zombie.speed);
    }

    [Fact]
    public void PauseStopsTimeAndResumeRestartsIt()
    {
        BuildBattle(1, 1000);
        PauseMenuView pause = _ui.GetComponent<PauseMenuView>();
        // Taps still work while time is stopped, since each Frame reads the touches.
        Tap(pause.pauseButton);
        Assert.Equal(0, Time.timeScale);
        Assert.True(pause.pauseMenu.activeSelf);
        Tap(pause.resumeButton);
        Assert.Equal(1, Time.timeScale);
        Assert.False(pause.pauseMenu.activeSelf);
    }

    [Fact]
    public void LostBattleCountsDownAndAGemReviveRestoresLifeOrOpensTheGemWindow()
    {
        // Exactly the gems one revive costs, so the first revive leaves 0 and the second cannot be
        // paid.
        BuildBattle(1, 1000, ConstantData.reviveNeedGems);
        // The gem window the failed revive opens: six items with indexes 1 to 6, and the named
        // children its script looks for.
        GemsWindowView gems = Prefab<GemsWindowView>("Local/CommonUI/GemsWindow", g =>
        {
            g.gemsItems = new List<GemsItem>();
            for (int i = 0; i < 6; i++)
            {
                int index = i + 1;
                g.gemsItems.Add(Part<GemsItem>(null, item => item.index = index, Part<TouchableObject>(g.gameObject).gameObject));
                new GameObject("DiscountTag").AddComponent<Sprite>().transform.parent = g.gemsItems[i].transform;
            }
            g.shop = Part<TouchableObject>(g.gameObject).gameObject;
            g.gacha = Part<TouchableObject>(g.gameObject).gameObject;
            Part<NativeTextSprite>(g.gameObject).name = "Title";
            Part<Mask>(g.gameObject).name = "Mask";
            Part<TouchableObject>(g.gameObject).gameObject.AddComponent<Mask>().name = "FirstMask";
        });
        GameOverUI over = _ui.gameOverUI;
        // A blow of full life kills the hero and starts the loss countdown.
        Hero.GetHurt(Hero.lifeMax);
        Engine.Run(1f);
        // The countdown shows 9 after 1 s and 8 after 2 s. By 6 s it has run out and time is
        // stopped.
        Assert.True(over.gameObject.activeSelf);
        Assert.Same(over.digits[9], over.number.imageRegion);
        Engine.Run(1f);
        Assert.Same(over.digits[8], over.number.imageRegion);
        Engine.Run(4f);
        Assert.Equal(0, Time.timeScale);
        // The paid revive restores full life, spends the gems, restarts time, hides the loss
        // screen and protects the hero.
        Tap(_ui.reviveButton);
        Engine.Frame();
        Assert.Equal(Hero.lifeMax, Hero.life);
        Assert.Equal(0, UserInformation.diamond);
        Assert.Equal(1, Time.timeScale);
        Assert.False(over.gameObject.activeSelf);
        Assert.True(Hero.isProtected);

        Engine.Run(6f);
        Hero.GetHurt(Hero.lifeMax);
        Engine.Run(3f);
        // With no gems left, the revive opens the gem window, and the hero stays dead.
        Tap(_ui.reviveButton);
        Engine.Frame();
        Assert.True(Hero.life <= 0);
        Assert.True(GemsWindowView.isActive);
        Engine.Run(0.5f);
        Tap(GemsWindowView.GetInstance().colseButton);
        Assert.False(GemsWindowView.isActive);
    }

    [Fact]
    public void WonBattleIsReportedAndItsRewardsApplied()
    {
        BuildBattle();
        // The reward window the win opens, with three title images.
        RewardWindowView reward = Prefab<RewardWindowView>("Local/CommonUI/RewardWindow", r => r.titleImages = new TextureRegion[3]);
        Part<Mask>(reward.gameObject);
        reward.bottomLight.AddComponent<ParticleSystem>();
        // Only the server record's experience is set. The asserts below show the reported win took
        // 90 from it as the base.
        _record.exp = 90;
        int coins = UserInformation.coins;
        Engine.Run(1f);
        Zombie zombie = ZombieSystemManager.instance.zombieList[0];
        // The touch follows the walker each frame until every zombie is gone or 60 s have passed.
        Engine.SetTouches(At(0, 100, TouchPhase.Began));
        Engine.Frame();
        while (ZombieSystemManager.instance.zombieList.Count > 0 && Time.time < 60)
        {
            Engine.SetTouches(At(zombie.Position.x, zombie.Position.y, TouchPhase.Moved));
            Engine.Frame();
        }
        Engine.Run(3f);
        // The first mission's bonus wave follows the level's own.
        Assert.True(GameGlobal.killZombieAmount > 0);
        // The first daily task counts the kills.
        Assert.Equal(GameGlobal.killZombieAmount, _record.dailyTasks[0].CurrValue);
        GameWinUI win = _ui.gameWinUI;
        Assert.True(win.victoryUI.activeSelf);
        // Two gift boxes picked up (beside any the walkers dropped): one material each.
        GameGlobal.GiftBoxAdd(2);
        // A second tap before the rewards are shown reports nothing more.
        Tap(win.victoryUI.GetComponent<TouchableObject>());
        Tap(win.victoryUI.GetComponent<TouchableObject>());
        Engine.Frame();
        // The stage's own rewards: its coins, its experience (90 + 10 reaches level 2) and its gems.
        Assert.Equal(coins + GameGlobal.selectedTask.coins + GameGlobal.zombieGiftCoin, UserInformation.coins);
        Assert.Equal(_record.coins, UserInformation.coins);
        Assert.Equal(2, UserInformation.level);
        Assert.Equal(90 + GameGlobal.selectedTask.expAmount - 100, UserInformation.experience);
        Assert.Equal(_record.exp, UserInformation.experience);
        // 20 is BuildBattle's default gem count.
        Assert.Equal(20 + GameGlobal.selectedTask.diamonds, _record.diamond);
        Assert.True(_record.diamond > 20);
        Assert.Equal(_record.diamond, UserInformation.diamond);
        // Each material the record holds shows the same amount on the client.
        foreach (KeyValuePair<int, int> material in _record.normalMaterial)
        {
            Assert.Equal(material.Value, UserInformation.GetMaterialAmount(material.Key));
        }
        Assert.True(_record.normalMaterial.Count >= 2);

        // The 2 s lets the reward window open before its OK button is tapped. The 5 s after it
        // bring up the level-up window.
        Engine.Run(2f);
        Tap(RewardWindowView.GetInstance().okButton);
        Engine.Run(5f);
        Assert.True(win.levelUpUI.gameObject.activeSelf);
        Assert.Equal("Lv. 2", win.levelUpUI.levelText.text);
        Tap(win.levelUpUI.closeButton);
        Assert.True(win.buttonRetry.isTouchAble);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void WonBattleWithAStrangerAsHelperOffersHimAsAFriendAndOnlyAddMakesHimOne(bool add)
    {
        // The default battle, with the walker at 0 s.
        BuildBattle();
        // The helper chosen for the battle: a stranger of the companion list.
        NetworkCenter.GetBattleCompanionFriends();
        Engine.Frame();
        // Taken from the companion list fetched the line before, so the stranger's id is known to
        // the server.
        NetWorkData.carryFriend = NetWorkData.BattleCompanionStrangers[0].info;
        int helper = NetWorkData.carryFriend.UserId;
        int friends = NetWorkData.BattleCompanionFriends.Count;
        // Mission 101101 was cleared before: no first-clear reward comes.
        _record.clearedTask = 101101;
        Engine.Run(1f);
        Zombie zombie = ZombieSystemManager.instance.zombieList[0];
        Engine.SetTouches(At(0, 100, TouchPhase.Began));
        Engine.Frame();
        while (ZombieSystemManager.instance.zombieList.Count > 0 && Time.time < 60)
        {
            Engine.SetTouches(At(zombie.Position.x, zombie.Position.y, TouchPhase.Moved));
            Engine.Frame();
        }
        Engine.Run(3f);
        AddFriendView window = _ui.gameWinUI.friendWindow;
        Tap(_ui.gameWinUI.victoryUI.GetComponent<TouchableObject>());
        Engine.Frame();
        // The friend offer does not come on the first tap. It shows by the time retry can be
        // tapped, 5 s later.
        Assert.False(window.gameObject.activeSelf);
        Engine.Run(5f);
        Assert.True(_ui.gameWinUI.buttonRetry.isTouchAble);
        Assert.True(window.gameObject.activeSelf);

        Tap(add ? window.addFriendButton : window.closeButton);
        Assert.False(window.gameObject.activeSelf);
        // The list is fetched again so it shows the server's answer after the add or close.
        NetworkCenter.GetBattleCompanionFriends();
        Engine.Frame();
        Assert.Equal(add, NetWorkData.BattleCompanionFriends.Exists(f => f.info.UserId == helper && f.info.IsFriend));
        // Only adding changes the friend count, by one.
        Assert.Equal(friends + (add ? 1 : 0), NetWorkData.BattleCompanionFriends.Count);
    }

    [Fact]
    public void ADeviceIsPlacedOnFreeCellsForItsCostRefusedOnTakenCellsOrWithoutPointsAndFreesThemWhenDestroyed()
    {
        // A trap stands on the map; the new device is prefab 2001, and warnings go to the warning
        // text prefab.
        ZombieEvilMapEditor map = RegisterMap(1000);
        AddDevice<MachineStop>(map, 7, 16, 2010);
        Obstacle device = Prefab<Obstacle>("Local/Devices/AvailableDevice/prefab_2001_1", o => o.obstacleData =
            (ScriptableObstacle)DataAssetManager.Load(StaticData.deviceDataPath + "DeviceData_2001_1", typeof(ScriptableObstacle)));
        Prefab<TipsWordsView>("Local/CommonUI/WarningText");
        // The last argument gives the player device 2001, which becomes the one device button.
        BuildBattle(1, 1000, 20, map, 2001);
        ObstacleCreater creater = (ObstacleCreater)UnityEngine.Object.FindObjectOfType(typeof(ObstacleCreater));
        ObstacleWraper wrapper = creater.obstacleWrapper;
        // A snapshot of points, obstacles and cells, so the end can show that nothing stays
        // behind.
        int points = ObstacleCreater.refulePoint;
        int count = MapData.instance.obstacles.Count;
        int[,] cells = (int[,])MapData.instance.cells.Clone();

        // The new device comes to the map's centre, whose right column the device on the map
        // takes: OK and a step right are refused, for nothing.
        Tap(creater.devices.deviceButtons[0]);
        Tap(wrapper.okButton);
        Assert.Equal("You can't place a device here! ", TipsWordsView.GetInstance().warningText.text);
        Tap(creater.cellBg.arrows[3].touchableObject);
        Assert.Equal(Vector2.zero, wrapper.Position);
        Assert.Equal(count, MapData.instance.obstacles.Count);
        Assert.Equal(points, ObstacleCreater.refulePoint);

        // A step left frees it; without the points for its cost, nothing is placed.
        Tap(creater.cellBg.arrows[2].touchableObject);
        // One step left moves the frame 28 from the centre, so one cell is 28 wide at map scale 1.
        Assert.Equal(new Vector2(-28, 0), wrapper.Position);
        // One point short of the cost.
        ObstacleCreater.refulePoint = device.cost - 1;
        Tap(wrapper.okButton);
        Assert.Equal(count, MapData.instance.obstacles.Count);
        Assert.Equal(device.cost - 1, ObstacleCreater.refulePoint);

        // With them, it is placed for its cost two steps lower, where its drop from 10 above
        // starts in the next row; destroyed, it frees the cells it took.
        ObstacleCreater.refulePoint = points;
        Tap(creater.devices.deviceButtons[0]);
        // Left, then down twice.
        foreach (int arrow in new[] { 2, 1, 1 })
        {
            Tap(creater.cellBg.arrows[arrow].touchableObject);
        }
        Tap(wrapper.okButton);
        Assert.Equal(count + 1, MapData.instance.obstacles.Count);
        Assert.True(device.cost > 0);
        Assert.Equal(points - device.cost, ObstacleCreater.refulePoint);
        // One second lets the dropped device land before it is destroyed.
        Engine.Run(1f);
        Obstacle placed = MapData.instance.obstacles[count];
        // Damage equal to its life destroys it; it leaves the list, and the cells match the
        // snapshot again.
        placed.GetHurt(placed.life);
        Assert.Equal(count, MapData.instance.obstacles.Count);
        Assert.Equal(cells, MapData.instance.cells);
    }

    [Fact]
    public void SlowingStoppingAndMineDevicesActOnZombiesInRange()
    {
        ZombieEvilMapEditor map = RegisterMap(1000);
        // A slowing device, a trap and a mine, ten columns apart on row 9. The mine's radius is
        // 30.
        AddDevice<MachineSlow>(map, 9, 5, 2008).water.AddComponent<SpriteAnimation>();
        AddDevice<MachineStop>(map, 9, 15, 2010);
        AddDevice<MineAttack>(map, 9, 25, 2006).explosionRadius = 30;
        BuildBattle(1, 1000, 20, map);
        List<Obstacle> devices = new List<Obstacle>(MapData.instance.obstacles);
        // Each walker stands where the zombies that attack a device stand, about 80 above it.
        Zombie slowed = Walker(devices[0].Position.x, devices[0].Position.y + 80);
        Zombie stopped = Walker(devices[1].Position.x, devices[1].Position.y + 80);
        Zombie mined = Walker(devices[2].Position.x, devices[2].Position.y + 80);
        // 150 above the mine, out of its 30 reach.
        Zombie away = Walker(devices[2].Position.x, devices[2].Position.y + 150);
        foreach (Zombie z in new[] { slowed, stopped, mined, away })
        {
            z.Resume();
        }
        float life = mined.life;
        // The walker comes within the mine's range, then on it.
        Engine.Run(0.2f);
        // Twenty above the mine is within its 30 radius.
        mined.Position = devices[2].Position + new Vector2(0, 20);
        Engine.Run(0.3f);
        // Half speed, to three decimals. The mine has gone off once, doing its damage, and has
        // left the map.
        Assert.Equal(slowed.speedNormal / 2, slowed.speed, 3);
        Assert.Equal(0, stopped.speed);
        Assert.Equal(life - devices[2].damage, mined.life);
        Assert.Equal(life, away.life);
        Assert.DoesNotContain(devices[2], MapData.instance.obstacles);
        // The trap holds it for its 3 s.
        Engine.Run(2f);
        Assert.Equal(0, stopped.speed);
        Engine.Run(1f);
        Assert.Equal(stopped.speedNormal, stopped.speed);
    }

    [Fact]
    public void ADecoyBesideTheWalkersPathDrawsTheWalker()
    {
        // The wave comes at 0 s, and the decoy is placed four columns from the spawn column.
        ZombieEvilMapEditor map = RegisterMap(0);
        AddDevice<MachineAttrack>(map, 9, 19, 2009);
        BuildBattle(1, 0, 20, map);
        Obstacle decoy = MapData.instance.obstacles[0];
        // The walker comes down column 15, four columns from the decoy.
        Engine.Run(1f);
        ZombieAttack attack = ZombieSystemManager.instance.zombieList[0].GetComponent<ZombieAttack>();
        // Waits until the walker picks a target, for at most 30 s of game time.
        while (attack.targetObstacle == null && Time.time < 30)
        {
            Engine.Frame();
        }
        Assert.Same(decoy, attack.targetObstacle);
    }

    [Fact]
    public void AComboOfKillsWithOneGunPaysItsCoinsWhenItEnds()
    {
        // The wave at 1000 s keeps other kills out of the count.
        BuildBattle(1, 1000);
        // An activity that raises the box rate to certain, so the walkers drop no coins.
        NoticeAndActivityData.materialRatePercent = 50;
        int coins = GameGlobal.zombieGiftCoin;
        Kill(GunCategory.MachineGun, 6);
        // Waiting past comboDeltaTime ends the run of six machine-gun kills, which pays six coins.
        Engine.Run(ComboViewer.comboDeltaTime + 2f);
        Assert.Equal(coins + 6, GameGlobal.zombieGiftCoin);

        // A kill with another gun ends the run, which pays its own count with its own gun's text.
        Kill(GunCategory.FlameGun, 5);
        Kill(GunCategory.MachineGun, 1);
        Engine.Run(2f);
        // The flame run pays its five; the lone machine-gun kill adds nothing to the total, and
        // the flame text is the one showing.
        Assert.Equal(coins + 6 + 5, GameGlobal.zombieGiftCoin);
        Assert.True(ComboViewer.GetInstance().comboText[(int)GunCategory.FlameGun].activeSelf);
        Assert.False(ComboViewer.GetInstance().comboText[(int)GunCategory.MachineGun].activeSelf);
    }

    [Fact]
    public void TheFirstTutorialsGunsReloadAndRefillFasterThanTheirData()
    {
        // Only a login; no scene is built.
        LogIn(1, 20, 0);
        // The first tutorial mission, which changes how the guns reload.
        GameGlobal.currentTaskID = 101100;
        for (int i = 0; i < 4; i++)
        {
            GunTextureData data = StaticData.GetGunData(UserInformation.gunList[i]);
            // The prefabs are the ones LogIn registered. The frame lets each gun start and take
            // its rates.
            Gun gun = ((GameObject)UnityEngine.Object.Instantiate(StaticData.GetGunPrefab(UserInformation.gunList[i]))).GetComponent<Gun>();
            Engine.Frame();
            // Machine and grenade guns wait less for a reload; flame and laser guns refill more a second.
            bool wait = gun.category == GunCategory.MachineGun || gun.category == GunCategory.GrenadeGun;
            Assert.True(wait ? gun.reloadRate < data.data.reload : gun.reloadRate > data.data.reload);
        }
    }

    [Fact]
    public void TheShellColumnRefillsOnceWhenEmptiedAndShowsAtMostItsShells()
    {
        // Only the sound manager and the column itself are needed; there is no login or battle.
        Prefab<SoundManager>("Local/CommonUI/SoundManager");
        GameObject root = new GameObject("Hud");
        root.SetActive(false);
        GunBulletShellAnimation column = Part<GunBulletShellAnimation>(root, c =>
        {
            // A column of ten shells.
            c.count = 10;
            c.prefabOfShell = new GameObject("Shell");
        });
        root.SetActive(true);
        Func<int> shown = () => Array.FindAll(column.GetComponentsInChildren<Transform>(), t => t.name.StartsWith("Shell")).Length;
        // Emptied and reported empty again each frame of its 1 s refill: one refill, never hiding
        // the shells it showed.
        column.ShowEnergy(0, 1);
        int last = 0;
        // Twenty-eight frames reporting empty: the shown count never falls and ends above five.
        for (int i = 0; i < 28; i++)
        {
            Engine.Frame();
            column.ShowEnergy(0, 1);
            Assert.True(shown() >= last);
            last = shown();
        }
        Assert.True(last > 5);
        Engine.Run(0.5f);
        Assert.Equal(10, shown());
        // Energy at 1.2, above full, still shows only the column's ten shells.
        column.ShowEnergy(0.5f);
        column.ShowEnergy(1.2f);
        Assert.Equal(10, shown());
    }

    [Fact]
    public void ARewardExplosionFadesInItsMaskAndEndsEachTimeItPlays()
    {
        GameObject root = new GameObject("RewardExplosion");
        root.SetActive(false);
        // The effect with the children it uses: circle, a 10-frame explosion animation that fades
        // away, and the mask.
        RewardExplosion effect = root.AddComponent<RewardExplosion>();
        new GameObject("Circle").transform.parent = root.transform;
        GameObject explosion = new GameObject("Explosion");
        explosion.transform.parent = root.transform;
        SpriteAnimation.Sequence sequence = new SpriteAnimation.Sequence();
        sequence.frames = new List<TextureRegion>(new TextureRegion[10]);
        explosion.AddComponent<SpriteAnimation>().sequences.Add(sequence);
        explosion.AddComponent<SlowDisappear>();
        new GameObject("Mask").AddComponent<RGBARectangle>().transform.parent = root.transform;
        // Played twice to show it starts again after ending: still on at 0.5 s, and inactive by 2
        // s.
        for (int i = 0; i < 2; i++)
        {
            root.SetActive(true);
            effect.Play();
            // Frame 3 starts the mask's fade; the effect ends once the mask is 0.7 opaque.
            Engine.Run(0.5f);
            Assert.True(root.activeSelf);
            Engine.Run(1.5f);
            Assert.False(root.activeSelf);
        }
    }

    [Fact]
    public void TheZombieTipsWindowClosesWhileTheGameIsPaused()
    {
        // A battle with no wave, so the tips window is the only thing moving.
        BuildBattle(1, 1000);
        GameObject root = new GameObject("Tips");
        root.SetActive(false);
        TipsBeforeGamingView tips = Part<TipsBeforeGamingView>(root, t =>
        {
            t.weatherIcon = Part<TouchableObject>(root).gameObject.AddComponent<Sprite>();
            t.weatherTextures = new TextureRegion[Enum.GetValues(typeof(WeatherType)).Length];
            t.personTextures = new TextureRegion[Enum.GetValues(typeof(PersonType)).Length];
        });
        root.SetActive(true);
        // Time is stopped before the window opens, and the window still opens and closes.
        Time.timeScale = 0;
        Engine.Frame();
        Tap(tips.doctor);
        Engine.Run(0.5f);
        Assert.True(tips.zombieTips.activeSelf);
        // Closing hides both the tips and the mask within a second.
        Tap(tips.closeButton);
        Engine.Run(1f);
        Assert.False(tips.zombieTips.activeSelf);
        Assert.False(tips.mask.gameObject.activeSelf);
    }

    /// <summary>
    /// Takes up the gun by its icon and kills walkers with it, one after the other.
    /// </summary>
    private void Kill(GunCategory category, int count)
    {
        // Kills count for the gun taken up here.
        Tap(_hero.gunsIcon[(int)category].touchableObject);
        for (int i = 0; i < count; i++)
        {
            Zombie zombie = Walker(0, 100);
            // Damage equal to its life, from a gun, kills the walker at once.
            zombie.Hurt(zombie.life, BeAttackType.Normal, HurtSource.Gun);
        }
    }
}
