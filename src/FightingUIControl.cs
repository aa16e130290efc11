/*
 * Slides the in-game HUD panels into view, and moves the level name out when a boss or reward wave
 * appears. Each panel is looked up by child name on first use and then cached. Show places every
 * panel off its final spot and tweens it in over 0.7 s. HideLevelName is subscribed in Awake and
 * unsubscribed in OnDestroy, so a destroyed instance is no longer called.
 */
using UnityEngine;

public class FightingUIControl : MonoBehaviour
{
	#region	member variables
	GameObject _bottom;
	GameObject _gunBulletEnery;
	GameObject _heroBoard;
	GameObject _resourceBar;
	GameObject _levelName;
	#endregion
	
	#region property
	/// <summary>
	/// Transform.Find returns null for a missing child, so a renamed child makes these getters
	/// throw.
	/// </summary>
	GameObject bottom
	{
		get
		{
			if (_bottom == null)
			{
				_bottom = transform.Find("Bottom").gameObject;
			}
			return _bottom;
		}
	}

	GameObject gunBulletEnery
	{
		get
		{
			if (_gunBulletEnery == null)
			{
				_gunBulletEnery = transform.Find("GunBulletEnergy").gameObject;	
			}
			return _gunBulletEnery;
		}
	}
	
	GameObject heroBoard
	{
		get 
		{
			if (_heroBoard == null)
			{
				_heroBoard = transform.Find("HeroBoard").gameObject;
			}
			return _heroBoard;
		}
	}
	GameObject resourceBar
	{
		get 
		{
			if (_resourceBar == null)
			{
				_resourceBar = transform.Find("LeftBar").gameObject;
			}
			return _resourceBar;
		}
	}
	GameObject levelName
	{
		get
		{
			if (_levelName == null)
			{
				_levelName = transform.Find("LevelName").gameObject;
			}
			return _levelName;
		}
	}
	#endregion
	
	
	private void Awake()
	{
		BossControl.delegateShowBoss += HideLevelName;
		WaveTipsControl.delegateShowRewardZombieWave += HideLevelName;
	}
	
	
	private void OnDestroy()
	{
		BossControl.delegateShowBoss -= HideLevelName;
		WaveTipsControl.delegateShowRewardZombieWave -= HideLevelName;
	}
	
	#region extern method
	public void HideLevelName()
	{
		// The move is relative to the current spot: after Show, the name goes from y 228 to 284.
		iTween.MoveBy(levelName, iTween.Hash("y", 56, "easetype", iTween.EaseType.easeOutCubic, "time", 0.7f));
	}
	public void Show()
	{
		gameObject.SetActive(true);
		bottom.transform.localPosition = new Vector3(0, -400, 0);
		gunBulletEnery.transform.localPosition = new Vector3(600, -102, 0);
		heroBoard.transform.localPosition = new Vector3(-600, 204, 0);
		resourceBar.transform.localPosition = new Vector3(300, 0, -3);
		levelName.transform.localPosition = new Vector3(0, 290, 0);
		
		
		// Final spots: bottom y -400 to -200, gun panel x 600 to 395, hero board x -600 to -263,
		// resource bar x 300 to 0, level name y 290 to 228.
		iTween.MoveBy(bottom, iTween.Hash("y", 200, "easetype", iTween.EaseType.easeOutCubic, "time", 0.7f));
		iTween.MoveBy(gunBulletEnery, iTween.Hash("x", -205, "easetype", iTween.EaseType.easeOutCubic, "time", 0.7f));
		iTween.MoveBy(heroBoard, iTween.Hash("x", 337, "easetype", iTween.EaseType.easeOutCubic, "time", 0.7f));
		iTween.MoveBy(resourceBar, iTween.Hash("x", -300, "easetype", iTween.EaseType.easeOutCubic, "time", 0.7f));
		iTween.MoveBy(levelName, iTween.Hash("y", -62, "easetype", iTween.EaseType.easeOutCubic, "time", 0.7f));
		
		
	}
	#endregion
}
