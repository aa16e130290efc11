/*
 * Stores per-building upgrade data in PlayerPrefs under keys built from the building type, and
 * raises static events around upgrades. Upgrade runs only while isUpgradeOn is true: it raises the
 * start event, then gives GameTimer a completion action that adds one to the stored level, resets
 * the stored time to zero and raises the finished event. ShowTime hands GameTimer the same
 * completion without checking isUpgradeOn.
 */
using System;
using UnityEngine;

public class MenuController
{

	static bool _isUpgradeOn = false;
	public static bool isUpgradeOn{
		get {
			return _isUpgradeOn;
		}
		// Setting the flag raises the status event with the new value even when it is unchanged.
		set {
			_isUpgradeOn = value;
			if(delegateOnUpgradeStatusChanged!=null)
			{
				delegateOnUpgradeStatusChanged(value);
			}
		}
		}

	public static event Action<bool> delegateOnUpgradeStatusChanged;
	public static event Action <BuildingType> delegateOnUpgradeStart;
	public static event Action <BuildingType> delegateOnUpgradeFinished;
	
	public static event Action delegateOnShowWeapon;

	public static void EventOnShowWeapon()
	{
		if (delegateOnShowWeapon != null)
		{
			delegateOnShowWeapon ();
		}
	}

	public static void Upgrade(BuildingType type, Action<float> onWaitting)
	{
		if(!isUpgradeOn){
			return;
		}
		if (delegateOnUpgradeStart != null)
		{
			delegateOnUpgradeStart (type);
		}
		// The delay passed is GetUpgradeTimeConst, 60 for every type; onWaitting and type go to
		// GameTimer unchanged.
		GameTimer.INSTANCE.ExecuteDelay (() =>
			{

				SetLevel(type,GetLevel(type)+1);
				SetTime(type,0);
				if (delegateOnUpgradeFinished != null)
				{
					delegateOnUpgradeFinished (type);
				}
			},GetUpgradeTimeConst(type),onWaitting,type);
	}
	
	public static void ShowTime(BuildingType type, Action<float> onWaitting)
	{
		GameTimer.INSTANCE.ExecuteDelay (() =>
		{
			
			SetLevel(type,GetLevel(type)+1);
			SetTime(type,0);
			if (delegateOnUpgradeFinished != null)
			{
				delegateOnUpgradeFinished (type);
			}
		},GetUpgradeTimeConst(type),onWaitting,type);
	}

	public static int GetUpgradeTimeConst(BuildingType type)
	{
		return 60;
	}

	public static int GetLevel(BuildingType type)
	{
		// An Airfield with no saved level counts as level 1, while every other type starts at 0,
		// so its first completed upgrade makes it 1.
		if (type == BuildingType.Airfield)
			return PlayerPrefs.GetInt (GetBuildingPrefKey (type), 1);

		return PlayerPrefs.GetInt (GetBuildingPrefKey (type), 0);
	}
	public static void SetLevel(BuildingType type, int level)
	{
		PlayerPrefs.SetInt (GetBuildingPrefKey (type), level);
	}
	public static string GetBuildingPrefKey (BuildingType type)
	{
		// The key is the prefix plus the enum name, so Airfield gives BuildingPref_Airfield.
		return "BuildingPref_"+type;
	}
	public static void SetTime(BuildingType type, int time)
	{
		PlayerPrefs.SetInt (GetBuildingTimePrefKey (type), time);
	}
	public static int GetTime(BuildingType type)
	{
		return PlayerPrefs.GetInt (GetBuildingTimePrefKey (type), 0);
	}
	public static string GetBuildingTimePrefKey (BuildingType type)
	{
		return "BuildingTimePref_"+type;
	}
	public static string GetBuildingStatusPrefKey (BuildingType type)
	{
		return "BuildingStatusPres_"+type;
	}
	public static void SetBuildingStatus(BuildingType type, int isUpgrade)
	{
		PlayerPrefs.SetInt (GetBuildingStatusPrefKey (type), isUpgrade);
	}
	public static int GetBuildingStatus(BuildingType type)
	{
		return PlayerPrefs.GetInt (GetBuildingStatusPrefKey (type), 0);
	}
	public static int SystemTime
	{
		// File time counts 100 ns ticks, so dividing by 10000000 gives seconds; less 400 years of
		// seconds, the count fits an int.
		get{ return (int)(DateTime.Now.ToFileTime () / 10000000 - 12614400000); }
	}
}
