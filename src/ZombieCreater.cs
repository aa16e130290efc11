/*
 * Creates the zombie spawn spots and starts spawning when the game starts, and also runs the
 * endless-mode group generator. On the start event, endless missions open spots 0 to
 * spotOpenIndex, and ZombieEndlessMode.AddGroup feeds each spot its groups. More spots open as
 * AddGroup reaches group thresholds. Other missions build one spot per configured spot, show the
 * wave tip and start every spot, then schedule a boss or a bonus wave by task id.
 * ZombieEndlessMode keeps its counters in static fields shared by every caller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


/// <summary>
/// 僵尸放置器： 创建僵尸放置器
/// </summary>
public class ZombieCreater : MonoBehaviour
{
    public MapCellsCreater cells;

    bool flag = true;

    /// <summary>
    /// Every spot this creator made, in creation order; the bonus-wave callback walks this list to
    /// find the spots to start.
    /// </summary>
    List<ZombieSpot> _zombieSpots = new List<ZombieSpot>();



	void Start () {
        // Removed in OnDestroy; spawning waits for this event instead of starting in Start.
        GamingUIControler.delegateOnStartGame += this.EventOnStartGame;
	}

    void EventOnStartGame() {
        if (ZombieSystemManager.instance.levelType == LevelType.Endless_Mission) {
            StartGenerateZombieEndlessMode();
            // Assigned after the first spots exist and replaces any earlier handler; an index at
            // or past zombieSpotCount opens no spot.
            ZombieEndlessMode.delegateAddNewSpot = delegate(int index) { if (index < ZombieSystemManager.instance.zombieSpotCount) { AddNewSpot(index); } };
        } else {
            for (int i = 0; i < ZombieSystemManager.instance.map.GetObstacles().Count; i++)
            {
            }

            StartGenerateZombie();
        }
    }

    /// <summary>
    /// 开始生成僵尸
    /// </summary>
    void StartGenerateZombie()
    {
        // 篝火营地占位防止刷出僵尸
        if (GameGlobal.currentTaskID != 102706)
        {
            // spotWaveList must have at least zombieSpotCount entries, because spot i gets spot
            // info i and wave list i.
            for (int i = 0; i < ZombieSystemManager.instance.zombieSpotCount; i++)
            {
                ZombieSpot spot = new GameObject("ZombieSpot").AddComponent<ZombieSpot>();
                spot.BindGenerator(ZombieAppear.Instance.AppearZombieBySpot);
                _zombieSpots.Add(spot);

                ZombieSpotInfo info = ZombieSystemManager.instance.GetZombieSpot(i);
                spot.BindParams(info, ZombieSystemManager.instance.spotWaveList[i]);
            }

            // All spots are bound before the tip shows and before any spot starts spawning.
            WaveTipsControl.instance.ShowWave(GameGlobal.currentTaskID);

            foreach (ZombieSpot spot in _zombieSpots)
            {
                spot.StartGenerateZombie();
            }
        }

        // Cleared at each game start, before any boss coroutine runs.
        GameFlag.hadBoss = false;
        // The three boss tasks get boss 0, 1 or 2 and never a bonus wave; task 102706 still gets
        // its boss even though it made no spots.
        if (GameGlobal.currentTaskID == 101706)
        {
            StartCoroutine(createBoss(0));
        }
        else if (GameGlobal.currentTaskID == 102706)
        {
            StartCoroutine(createBoss(1));
        }
        else if (GameGlobal.currentTaskID == 103706)
        {
            StartCoroutine(createBoss(2));
        } else {
            // Started for every other task, but it acts only for task 101100.
            StartCoroutine("createBossMissionZero");

            if (GameGlobal.IsTaskHasBonusWave())
            {
                GameFlag.hadRewardWave = true;
            }
            else
            {
                GameFlag.hadRewardWave = false;
            }

            if (GameFlag.hadRewardWave)
            {
                // Marks the current task in PlayerPrefs under the key "currentTask" followed by
                // MissionData.currentTask.
                PlayerPrefs.SetInt("currentTask" + MissionData.currentTask, 1);
                StartCoroutine(SetRewardWaveTime( delegate {
                    foreach (ZombieSpot spot in _zombieSpots)
                    {
                        // Only spots whose spotInfo.index is listed for the current task in
                        // rewardWaveDictionnary start a bonus wave.
                        if (RewardWaveData.rewardWaveDictionnary[GameGlobal.currentTaskID].Contains(spot.spotInfo.index))
                        {
                            spot.StartGenerateRewardWave();
                        }
                    }
                }));
                
            }
        }
    }

    void StartGenerateZombieEndlessMode()
    {
        // The bound is inclusive, so with spotOpenIndex at its starting value of 1 this opens
        // spots 0 and 1.
        for (int i = 0; i <= ZombieEndlessMode.spotOpenIndex; i++)
        {
            ZombieSpot spot = new GameObject("ZombieSpot").AddComponent<ZombieSpot>();
            spot.BindGenerator(ZombieAppear.Instance.AppearZombieBySpot);
            _zombieSpots.Add(spot);

            ZombieSpotInfo info = ZombieSystemManager.instance.GetZombieSpot(i);
            SpotWaves wave = new SpotWaves();
            // Each new spot gets a fresh SpotWaves with one group already added, and that group
            // also counts toward the thresholds in AddGroup.
            ZombieEndlessMode.AddGroup(wave);
            spot.addWaveSuccess = true;
            spot.BindParams(info, wave);
        }
    }

    /// <summary>
    /// Called through delegateAddNewSpot with the index just opened, and builds the spot the same
    /// way the endless start does.
    /// </summary>
    void AddNewSpot(int index) {
        ZombieSpot spot = new GameObject("ZombieSpot").AddComponent<ZombieSpot>();
        spot.BindGenerator(ZombieAppear.Instance.AppearZombieBySpot);
        _zombieSpots.Add(spot);
        ZombieSpotInfo info = ZombieSystemManager.instance.GetZombieSpot(index);
        SpotWaves wave = new SpotWaves();
        ZombieEndlessMode.AddGroup(wave);
        spot.addWaveSuccess = true;
        spot.BindParams(info, wave);
    }

    /// <summary>
    /// 等待奖励波可以开始
    /// </summary>
    /// <returns></returns>
    IEnumerator SetRewardWaveTime(Action delegateStart)
    {
        // Yielding a plain value resumes on the next frame, so this polls the flag once per frame;
        // the bonus-wave state is set only after the flag turns true, and then the callback runs.
        while(!GameFlag.CanCreateRewardWave)
        {
            yield return true;
        }
        WaveTipsControl.instance.ShowWaveReward();
        ZombieSystemManager.instance.rewardWaveStartTime = Time.time;
        ZombieSystemManager.instance.duringRewardWave = true;
        ZombieSystemManager.instance.rewardWaveEnd = false;

        if (delegateStart != null)
        {
            delegateStart();
        }
    }

    IEnumerator createBossMissionZero()
    {
        if (GameGlobal.currentTaskID == 101100)
        {
            // Uses the same per-frame polling, here on CreateBossInMissionZero.
            while (!GameFlag.CreateBossInMissionZero)
            {
                yield return true;
            }
            BossControl.instance.showBoss(true,0);
        }
    }

    IEnumerator createBoss(int index)
    {
        // Runs inside the StartCoroutine call itself, before the first yield, so the boss shows in
        // the same frame.
        BossControl.instance.showBoss(false,index);
        yield return true;
    }

    void Update()
    {

    }

    void OnDestroy()
    {
        GamingUIControler.delegateOnStartGame -= this.EventOnStartGame;
    }
}


/// <summary>
/// Holds the static counters and rules for endless mode: groupCount counts every group added,
/// spotOpenIndex is the highest open spot, and waveCount and waveCorrectedvalue grow by 1 and 0.1
/// each time a spot opens.
/// </summary>
public class ZombieEndlessMode {

    public static int waveCount = 0;
    public static float waveCorrectedvalue = 0;
    public static int groupCount = 0;

    public static int spotOpenIndex = 1;

    public static Action<int> delegateAddNewSpot;

	public void Init () {
        ZombieGroup zombieGroup = new ZombieGroup();
	}

    /// <summary>
    /// Appends one group to spotWaves, and may open a new spot before doing so.
    /// </summary>
    public static void AddGroup(SpotWaves spotWaves) {
        groupCount++;
        //累计组数达到阈值时增加一个刷新点
        if (groupCount % ((spotOpenIndex + 1) * 10)== 0)
        {
            // With spotOpenIndex at 1 the test needs groupCount divisible by 20, so the 20th group
            // opens spot 2; after that, 30 opens spot 3, 40 opens spot 4 and so on, each threshold
            // 10 groups after the last.
            spotOpenIndex++;
            waveCount++;
            waveCorrectedvalue += 0.1f;
            if (delegateAddNewSpot != null) {
                // Runs before this group is appended, and the new spot's own first group raises
                // groupCount inside this call, so the count is 21 once the 20th group is added.
                delegateAddNewSpot(spotOpenIndex);
            }
        }

        // Each group carries one amount, 10, and one zombie type.
        ZombieGroup zombieGroup = new ZombieGroup();
        zombieGroup.amounts = new List<int>();
        zombieGroup.amounts.Add(10);

        //首组立即刷新，之后每组随机延迟4到8秒
        if (spotWaves.waves.Count == 0)
        {
            zombieGroup.startTime = 0;
        }
        else {
            // The int overload of Random.Range excludes 9.
            zombieGroup.startTime = UnityEngine.Random.Range(4, 9); 
        }
        zombieGroup.zombieTypes = new List<ZombieType>();
        zombieGroup.zombieTypes.Add(RandomZombieType);
        spotWaves.waves.Add(zombieGroup);
    }

    public static ZombieType RandomZombieType
    {
        get
        {
            int index = UnityEngine.Random.Range(0, 32);
            index = 100;

            // The switch maps indices 0 to 58 onto zombie types; 31 repeats Small_1015, and any
            // unlisted index falls back to Fly_1017.
            switch (index)
            {
                case 0:
                    return ZombieType.Normal_0_1001;

                case 1:
                    return ZombieType.Normal_1_1002;

                case 2:
                    return ZombieType.Normal_2_1003;

                case 3:
                    return ZombieType.Normal_3_1004;

                case 4:
                    return ZombieType.HalfBody_1005;

                case 5:
                    return ZombieType.Remote_1_1006;

                case 6:
                    return ZombieType.Remote_2_1007;

                case 7:
                    return ZombieType.Destructive_1009;

                case 8:
                    return ZombieType.WithShielded_1010;

                case 9:
                    return ZombieType.Beauty_1011;

                case 10:
                    return ZombieType.Witch_1012;

                case 11:
                    return ZombieType.SelfDestruct_1013;

                case 12:
                    return ZombieType.Summon_1014;

                case 13:
                    return ZombieType.Small_1015;

                case 14:
                    return ZombieType.Metal_1016;

                case 15:
                    return ZombieType.Fly_1017;

                case 16:
                    return ZombieType.FlyHeavy_1018;

                case 17:
                    return ZombieType.Bat_1019;

                case 18:
                    return ZombieType.Reward_unit_1020;

                case 19:
                    return ZombieType.Dog_1021;

                case 20:
                    return ZombieType.Miner_1022;

                case 21:
                    return ZombieType.AcidWater_1023;
                    
                case 22:
                    return ZombieType.Dodge_1025;

                case 23:
                    return ZombieType.Crystal_1026;

                case 24:
                    return ZombieType.Cowboy_1027;

                case 25:
                    return ZombieType.Fossiloil_1028;

                case 26:
                    return ZombieType.WineBottle_1029;

                case 27:
                    return ZombieType.Pirate_1030;

                case 28:
                    return ZombieType.SnowMonster_1031;

                case 29:
                    return ZombieType.Gemini_1032;

                case 30:
                    return ZombieType.Bazooka_1033;

                case 31:
                    return ZombieType.Small_1015;

                case 32:
                    return ZombieType.Gemini_1037;


                // JP

                case 33:
                    return ZombieType.JP_Fly_heavy_1009;

                case 34:
                    return ZombieType.JP_Fly_small_1008;

                case 35:
                    return ZombieType.JP_Normal_1001;

                case 36:
                    return ZombieType.JP_Normal_1002;

                case 37:
                    return ZombieType.JP_Normal_1003;

                case 38:
                    return ZombieType.JP_Normal_1004;

                case 39:
                    return ZombieType.JP_Normal_1005;

                case 40:
                    return ZombieType.JP_Normal_1006;

                case 41:
                    return ZombieType.JP_Normal_1007;


                case 42:
                    return ZombieType.JP_Remote_1_1010;

                case 43:
                    return ZombieType.JP_Remote_2_1011;

                
                // ME

                case 44:
                    return ZombieType.ME_Normal_1001;

                case 45:
                    return ZombieType.ME_Normal_1002;

                case 46:
                    return ZombieType.ME_Normal_1003;

                case 47:
                    return ZombieType.ME_Normal_1004;

                case 48:
                    return ZombieType.ME_Normal_1005;

                case 49:
                    return ZombieType.ME_Normal_1006;


                // RU

                case 50:
                    return ZombieType.RU_Fly_heavy_1007;

                case 51:
                    return ZombieType.RU_Fly_small_1006;

                case 52:
                    return ZombieType.RU_Normal_1001;

                case 53:
                    return ZombieType.RU_Normal_1002;

                case 54:
                    return ZombieType.RU_Normal_1003;

                case 55:
                    return ZombieType.RU_Normal_1004;

                case 56:
                    return ZombieType.RU_Normal_1005;

                case 57:
                    return ZombieType.RU_remote_1_1008;

                case 58:
                    return ZombieType.RU_remote_2_1009;


                // 测试用：只刷普通僵尸

                case 100:
                    return ZombieType.Normal_0_1001;

                default:
                    return ZombieType.Fly_1017;

            }

        }


    }
}
