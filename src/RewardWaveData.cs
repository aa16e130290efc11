using System.Collections.Generic;

/// <summary>
/// For each task with a bonus wave, the indexes of the spawn spots that send it.
/// </summary>
public class RewardWaveData
{
    public static Dictionary<int, List<int>> rewardWaveDictionnary = new Dictionary<int, List<int>>();
}
