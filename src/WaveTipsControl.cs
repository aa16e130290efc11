/*
 * Lazily created singleton that loads wave timing data and the banner prefabs, then shows a
 * warning banner shortly before each wave time of a task and, on demand, a reward banner followed
 * by its countdown panel. Init must be called before ShowWave or ShowWaveReward, since both use
 * the objects it creates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WaveTipsControl : MonoBehaviour
{
	private static WaveTipsControl _instance;
	public static WaveTipsControl instance
	{
		get 
		{
			// With no live component, reading instance creates a new GameObject for it; OnDestroy
			// clears the field, so the next read creates another.
			if (_instance == null)
			{
				GameObject go = new GameObject("WaveTipsControl");
				_instance = go.AddComponent<WaveTipsControl>();
			}
			return _instance;
		}
	}

    private WaveTips _waveTips;
	private RewardZombieTime _rewardZombieTime;
	
	
	public static event System.Action delegateShowRewardZombieWave;
	
	void OnDestroy()
	{
		_instance = null;
	}
	
	public void Init()
	{
		//Init the Data.
		WaveTimeData.Init();
		
		//Get the prefabs
        _waveTips = ((GameObject)Instantiate(PrefabAssetManager.Load("Local/GamingUI/Wavetips", typeof(GameObject), false))).GetComponent<WaveTips>();
        _rewardZombieTime = ((GameObject)Instantiate(PrefabAssetManager.Load("Local/GamingUI/RewardZombieTime", typeof(GameObject), false))).GetComponent<RewardZombieTime>();
        _rewardZombieTime.gameObject.SetActive(false);
		_waveTips.Init();
	}
	
	public void ShowWave(int currentTaskId)
	{
		StartCoroutine(Show(currentTaskId));
	}
	
	private IEnumerator Show(int currentTaskId)
	{
		
			//Get the Time
		
			List<int> time = (WaveTimeData.waveTimeDictionary)[currentTaskId];
			// The dictionary lookup above throws if the task id has no row in the wave table.
			int lastTime = 0;
			
			int count = 1;
			for (int i = 0 ; i< time.Count ; i ++)
			{
				// Each wait counts from the previous banner. For example, wave times 30 and 50
				// give waits of 28 and then 20, so banners appear at 28 and 48 seconds.
				yield return new WaitForSeconds(time[i]-lastTime-2);
				lastTime = time[i]-2;
				_waveTips.Show("warning");
				count ++;
			}
	}

	
	/// <summary>
	/// Shows the wave reward.
	/// </summary>
	public void ShowWaveReward()
	{
		_waveTips.Show("All the zombies in this area are coming!!!",false);
		StartCoroutine("ShowWaveRewardTime");
	}
	
	private IEnumerator ShowWaveRewardTime()
	{
		// Listeners are told first, and the countdown panel follows one second later.
		if (delegateShowRewardZombieWave != null)
		{
			delegateShowRewardZombieWave();
		}
		yield return new WaitForSeconds(1);
		_rewardZombieTime.Show(ZombieSpot.REWARD_WAVE_TIME);
	}
	
}
