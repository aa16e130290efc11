/*
 * Static holder of game-wide state. It keeps some settings in PlayerPrefs through properties: the
 * feedback id, the update window count, the GUID and the last game version. It also holds the
 * current task id with the chapter and task numbers decoded from it, the chosen guns and titles,
 * and battle tallies. Two tables map saved Facebook and Google ids to GUIDs. BeginNewBattle asks
 * the server to start the current task, adds friend points from the reply and then loads the
 * battle scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameGlobal
{
	public static bool isAnimationPlay = false;
	private static bool _isBackEnable = true;
	public static bool isBackEnable {
		get{
			return _isBackEnable;
		}
		set {
			_isBackEnable=value;
		}
	}
	
	public const string IS_FIRST_LOGON="isFirstLogon";
	public const string GUID="GUID";
	private const string LAST_GAME_VERSION="lastGameVersion";
	public static int isFirstLogon=0;

	private static int feedbackId=0;
	public static string FEEDBACK_ID="feedbackid";
	private static string  _guid;
	public static string registerName;
	public static int registerImageIndex;

	public static int FeedbackId {
		get{
			// Every read goes to PlayerPrefs, so the static field only mirrors the last value
			// read.
			feedbackId=PlayerPrefs.GetInt(FEEDBACK_ID, 0);
			return feedbackId;
		}
		set{
			PlayerPrefs.SetInt(FEEDBACK_ID,value);
		}
	}
	
	private static int _updateApkWindowShow=0;
	private static string UPDATE_APK_WINDOWSHOW="updateApkWindowShow";
	
	public static bool hadShowBigAd = false;
	
	public static int updateApkWindowShowCount
	{
		get{	
			_updateApkWindowShow=PlayerPrefs.GetInt(UPDATE_APK_WINDOWSHOW,0);
			return _updateApkWindowShow;
		}
		
		set
		{
			_updateApkWindowShow=value;
			PlayerPrefs.SetInt(UPDATE_APK_WINDOWSHOW,_updateApkWindowShow);
		}
	}

	public static string gcmRegisterID=null;
	public static bool gemsDiscount=false;
	public static int shopDiscount=100;
	public static bool isShopRefresh=false;

	//是否获得新物品
	public static bool hasGift=false;
	public static bool isTest=false;
	public static int currentTaskID = 101101;
	public static string Guid{
		get{
			if(!PlayerPrefs.HasKey(GUID))
			{
				_guid=StorageManager.LoadGuid();
			}
			// When the key is absent, LoadGuid's value is returned without being written to
			// PlayerPrefs. LoadGuid is evaluated on every read because it is the default argument.
			return PlayerPrefs.GetString(GUID,StorageManager.LoadGuid());
		}
		
		set{
			
			PlayerPrefs.SetString(GUID,value);
		}
	}

	public static Dictionary<string,string>dictionaryFBtoGuid=new Dictionary<string, string>();

	public static Dictionary<string,string>dictionaryGoogleToGuid=new Dictionary<string, string>();
	
	/// <summary>
	/// Task ids are decoded by digit position. For the default 101101, taskType is 1,
	/// currentChapter is (101101 % 1000) / 100 = 1, and currentTask is the last digit, 1.
	/// </summary>
	private static int taskType{get{return currentTaskID/100000;}}
	public static int currentChapter{get{return (currentTaskID%1000)/100;}}
	public static int currentTask{get{return currentTaskID%10;}}
	
	public static int currentSeries=1;
	
	public static float[] weatherAddition={1,1,1,1};
	public static GunCategory currentGunCategory = GunCategory.MachineGun;
	public static int[] currentGunsUId = new int[]{-1,-1,-1,-1};
	public static TitleType usingTitle = TitleType.None;
	public static int usingTitleLevel = 1;
	public static int partnerId=-1;
	public static TitleType helpTitle = TitleType.None;
	public static int helpTitleLevel = 1;
	public static bool carryFacebookFriend = false;
	
	public static TextureRegion helpImage=null;
	public static List<int> newGunUId=new List<int>();
	public static bool hadCheckVersion=false;
	private static string _lastGameVersion=null;
	public static string lastGameVersion{
		get{
			_lastGameVersion=PlayerPrefs.GetString(LAST_GAME_VERSION);
			// The first read with nothing stored saves GameConstant.GameVersion, so later reads
			// return that value until the setter replaces it.
			if(string.IsNullOrEmpty(_lastGameVersion))
			{
				_lastGameVersion=GameConstant.GameVersion;
				PlayerPrefs.SetString(LAST_GAME_VERSION,_lastGameVersion);
			}
			return _lastGameVersion;
		}
		set{
			_lastGameVersion=value;
			PlayerPrefs.SetString(LAST_GAME_VERSION,_lastGameVersion);
		}
	}

	
	public static bool IsTaskHasBonusWave()
	{
		// This is true only for a type-1 task that equals MissionData.GetUnlockedLevelID() and
		// ends in 6; for example, 101106 qualifies when it is that unlocked id.
		if(currentTaskID/100000==1&&currentTaskID==MissionData.GetUnlockedLevelID()
		   &&(currentTaskID%10==6))
			return true;
		return false;
	}
	
	public static ScriptableLevel selectedTask {
		get{
			// The asset path is built from the full task id, for example
			// Data/ScripableLevel/Level_101101.
			return (ScriptableLevel)DataAssetManager.Load("Data/ScripableLevel/Level_"+currentTaskID,typeof(ScriptableLevel));
		}	
	}
	
	public static void Reset()
	{
		newGunUId=new List<int>();
		currentGunCategory=GunCategory.MachineGun;
		
	}
	public static int GetGunLevel(int index)
	{
		// index is a slot in currentGunsUId, which starts with four entries of -1.
		return UserInformation.GetGunLevelByUid(currentGunsUId[index]);
	}
	
	
	public static int killZombieAmount = 0;
	public static int zombieGiftCoin = 0;
	public static int zombieGiftBox = 0;
	
	public static void ResetGamingData()
	{
		killZombieAmount=0;
		zombieGiftCoin=0;
		zombieGiftBox=0;
	}
	
	public static void	BeginNewBattle (System.Action callBack=null)
	{
		// Everything below runs in the reply callback, so the scene load and callBack happen only
		// after the server answers.
		NetworkCenter.RequestGoBattle(currentTaskID, partnerId,(reply)=>{
			UserInformation.warPoint=reply.WarPoint;
			if(NetWorkData.carryFriend!=null)
			{
				if(NetWorkData.carryFriend.IsFriend)
				{
					if(!NetWorkData.carryFriend.IsInv)
					{
						// A friend not yet marked IsInv gives 40 points, or 100 for UserId 9999.
						// The points are scaled by friendPointPercent and rounded up, so a percent
						// of 1.5 turns 40 into 60. IsInv is then set, so that friend gives no
						// bonus on later battles, while a carried non-friend gives a scaled 10
						// each time.
						int point=40;
						if(NetWorkData.carryFriend.UserId==9999)
						{
							point=100;
						}
						UserInformation.friendPoints+=Mathf.CeilToInt(point*NoticeAndActivityData.friendPointPercent);
						NetWorkData.carryFriend.IsInv=true;
					}
				}
				else
				{
					UserInformation.friendPoints+=Mathf.CeilToInt(10*NoticeAndActivityData.friendPointPercent);
				}
			}
			LoadingView.LoadLevelAsync(SceneType.Test_Qi);
			
			if(callBack!=null)
			{
				callBack();
			}
		});
	}
	
	
	public static void GiftBoxAdd(int count)
	{
		zombieGiftBox+=count;
	}
	
	public static void GiftCoinAdd(int count)
	{
		zombieGiftCoin+=count;
	}
	
	public static void SetTimeScale(bool enable)
	{
		// Either pauses at 0 or runs at 1, so it does not restore any other earlier scale.
		Time.timeScale = enable ? 1 : 0;
	}

	public static void GetFacebookIds()
	{
		string saved=StorageManager.LoadFBId();
		if(saved==null)
			return;
		// The stored text is a list of entries separated by ';', each an id and a GUID separated
		// by ','. The loop stops one short of the last piece, which a trailing ';' leaves empty;
		// for example, "a,x;b,y;" yields a->x and b->y.
		string[] entries=saved.Split(new Char[]{';'});

		// An entry with no comma would throw at pair[1].
		for(int i=0;i<entries.Length-1;i++)
		{	
			string[] pair=entries[i].Split(new Char[]{','});
			// An id already in the table keeps its earlier GUID.
			if(!dictionaryFBtoGuid.ContainsKey(pair[0]))
			{
				dictionaryFBtoGuid.Add(pair[0],pair[1]);
			}
		}
	}

	public static void GetGoogleIds()
	{
		string saved=StorageManager.LoadGoogleId();
		if(saved==null)
			return;
		string[] entries=saved.Split(new Char[]{';'});
		
		// This uses the same format and parsing as GetFacebookIds.
		for(int i=0;i<entries.Length-1;i++)
		{	
			string[] pair=entries[i].Split(new Char[]{','});
			if(!dictionaryGoogleToGuid.ContainsKey(pair[0]))
			{
				dictionaryGoogleToGuid.Add(pair[0],pair[1]);
			}
		}
	}
}
