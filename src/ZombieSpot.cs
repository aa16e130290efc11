using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One spawn spot sending its waves. Each group waits its startTime after the previous group,
/// then sends amounts[k] units of zombieTypes[k], a random minDeltaTime[k]..maxDeltaTime[k]
/// seconds apart (one second when not given).
/// </summary>
public class ZombieSpot : MonoBehaviour
{
    /// <summary>
    /// Seconds the bonus wave lasts, as its countdown shows.
    /// </summary>
    public const float REWARD_WAVE_TIME = 40f;

    public ZombieSpotInfo spotInfo;
    /// <summary>
    /// Set in endless mode: a new group is added each time the last one has been sent.
    /// </summary>
    public bool addWaveSuccess;
    /// <summary>
    /// True once every group has been sent.
    /// </summary>
    public bool isOver;

    private Func<ZombieSpotInfo, ZombieType, string, Zombie> _generator;
    private SpotWaves _spotWaves;

    public void BindGenerator(Func<ZombieSpotInfo, ZombieType, string, Zombie> generator)
    {
        _generator = generator;
    }

    public void BindParams(ZombieSpotInfo info, SpotWaves spotWaves)
    {
        spotInfo = info;
        _spotWaves = spotWaves;
        ZombieSystemManager.instance.zombieSpots.Add(this);
    }

    public void StartGenerateZombie()
    {
        StartCoroutine(GenerateZombie());
    }

    /// <summary>
    /// Sends this spot's groups again, without pauses between groups, until the bonus wave's time
    /// is up; then marks the bonus wave ended.
    /// </summary>
    public void StartGenerateRewardWave()
    {
        StartCoroutine(GenerateRewardWave());
    }

    private IEnumerator GenerateZombie()
    {
        for (int g = 0; g < _spotWaves.waves.Count; g++)
        {
            ZombieGroup group = _spotWaves.waves[g];
            yield return new WaitForSeconds(group.startTime);
            for (int k = 0; k < group.zombieTypes.Count; k++)
            {
                for (int n = 0; n < group.amounts[k]; n++)
                {
                    _generator(spotInfo, group.zombieTypes[k], GetID(group, k));
                    yield return new WaitForSeconds(GetDeltaTime(group, k));
                }
            }
            if (addWaveSuccess && g == _spotWaves.waves.Count - 1)
            {
                ZombieEndlessMode.AddGroup(_spotWaves);
            }
        }
        isOver = true;
    }

    private IEnumerator GenerateRewardWave()
    {
        ZombieSystemManager manager = ZombieSystemManager.instance;
        while (Time.time - manager.rewardWaveStartTime < REWARD_WAVE_TIME)
        {
            for (int g = 0; g < _spotWaves.waves.Count; g++)
            {
                ZombieGroup group = _spotWaves.waves[g];
                for (int k = 0; k < group.zombieTypes.Count; k++)
                {
                    for (int n = 0; n < group.amounts[k] && Time.time - manager.rewardWaveStartTime < REWARD_WAVE_TIME; n++)
                    {
                        _generator(spotInfo, group.zombieTypes[k], GetID(group, k));
                        yield return new WaitForSeconds(GetDeltaTime(group, k));
                    }
                }
            }
            yield return null;
        }
        manager.rewardWaveEnd = true;
    }

    /// <summary>
    /// The stats row: IDs[k] when given, else the type with variant zombieIndex[k] or 1.
    /// </summary>
    private static string GetID(ZombieGroup group, int k)
    {
        if (group.IDs != null && k < group.IDs.Count && !string.IsNullOrEmpty(group.IDs[k]))
        {
            return group.IDs[k];
        }
        int variant = group.zombieIndex != null && k < group.zombieIndex.Count ? group.zombieIndex[k] : 1;
        return ((int)group.zombieTypes[k]).ToString() + variant;
    }

    private static float GetDeltaTime(ZombieGroup group, int k)
    {
        if (k < group.minDeltaTime.Count && k < group.maxDeltaTime.Count)
        {
            return UnityEngine.Random.Range((float)group.minDeltaTime[k], (float)group.maxDeltaTime[k]);
        }
        return 1f;
    }
}
