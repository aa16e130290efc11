/*
 * Holds one level's settings as a Unity asset, with private serialized fields exposed through
 * plain get/set properties alongside some public fields. Level ids pack map, x and y as decimal
 * digits, and the two id helpers walk that scheme: one gives a level's previous id, the other the
 * next id capped at the highest unlocked level. The weather getters fill empty lists with defaults
 * in place, so reading them also changes the stored data.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScriptableLevel : ScriptableObject
{
	[SerializeField]
	private int _id;
	public int id
	{
		set{ _id = value;}
		get{ return _id;}
	}

	public int seiresIndex;
	public int chapterIndex;
	public int mapIndex;
	public int costWP;

	public List<int> rewardIDs;
	public int firstRewardID;

	[SerializeField]
	private int _targetAmount;
	public int targetAmount
	{
		set{ _targetAmount = value;}
		get{ return _targetAmount;}
	}

	[SerializeField]
	private string _name;
	public string levelName
	{
		set{ _name = value;}
		get{ return _name;}
	}

	[SerializeField]
	private List<int> _targetsID;
	[SerializeField]
	private bool _noHelp;
	[SerializeField]
	private bool _limitedBullet;
	[SerializeField]
	private LevelType _levelType;

	[SerializeField]
	public TaskState taskState;

	public bool noHelp
	{ 
		get {return _noHelp;}
		set {_noHelp = value;}
	}

	public bool limitedBullet
	{
		get{return _limitedBullet;}
		set{_limitedBullet = value;}
	}

	public LevelType levelType
	{
		get{return _levelType;}
		set{_levelType = value;}
	}

	public List<int> targetsID
	{
		set{ _targetsID = value;}
		get{ return _targetsID;}
	}

	[SerializeField]
	private bool _isAddWeather;
	public bool isAddWeather
	{
		get{return _isAddWeather;}
		set{_isAddWeather = value;}
	}

	[SerializeField]
	private List<WeatherType> _weatherTypeList;
	[SerializeField]
	private List<float> _weatherData;
	public List<float> weatherData
	{
		get
		{
			// A null or empty list is replaced with four zeros, the same length as the four
			// default entries of weatherTypeList; the field itself is returned, so edits by
			// callers change the asset's data.
			if(_weatherData == null || _weatherData.Count == 0)
			{
				_weatherData = null;
				_weatherData = new List<float>();
				_weatherData.Add(0);
				_weatherData.Add(0);
				_weatherData.Add(0);
				_weatherData.Add(0);
			}
			
			return _weatherData;
		}
	}
	public List<WeatherType> weatherTypeList
	{
		get
		{
			if(_weatherTypeList == null || _weatherTypeList.Count == 0)
			{
				_weatherTypeList = null;
				_weatherTypeList = new List<WeatherType>();
				_weatherTypeList.Add(WeatherType.FogSand);
				_weatherTypeList.Add(WeatherType.FogWhite);
				_weatherTypeList.Add(WeatherType.Rain);
				_weatherTypeList.Add(WeatherType.Snow);
			}
			
			return _weatherTypeList;
		}
	}

	public string description;

	public int expAmount;

	public TaskType missionType;
	public BonusType bonus;
	public float bonusAmount;
	public int coins;
	public int diamonds;

	public void SetTaskState(TaskState state)
	{
		taskState = state;
	}

	/// <summary>
	/// For a y digit of 1 this steps back a hundred and sets the last digit to 6, so 101301 gives
	/// 101206, and an x digit of 1 too goes to the previous map's x 7, so 102101 gives 101706;
	/// the first map's first level comes back unchanged. Any other id just drops by one.
	/// </summary>
	public int GetPreviousLevelID()
	{
		int previousID = id;
		int y = id % 10;
		int x = id % 1000 / 100;
		int map = id % 100000 / 1000;
		if(y == 1 && x == 1)
		{
			previousID = map > 1 ? previousID - 1000 + 600 + 5 : id;
		}
		else if(y == 1)
		{
			previousID = previousID + 5 - 100;
		}
		else
		{
			previousID--;
		}
		return previousID;
	}

	/// <summary>
	/// Builds 100000 + map*1000 + x*100 + y, stepping y up to 6 and then x up to 7, so 101706 rolls
	/// over to 102101 and increments GameGlobal.currentSeries; past map 7 the given id comes back
	/// unchanged.
	/// </summary>
	public static int GetNextLevelID(int id)
	{
		int nextID = id;
		int y = id % 10;
		int x = id % 1000 / 100;
		int map = id % 100000 / 1000;
		if(y >= 6)
		{
			y = 1;
			x ++;
		}
		else
		{
			y ++;
		}
		
		if(x > 7)
		{
			x = 1;
			map ++;
			if(map > 7)
			{
				return id;
			}
			GameGlobal.currentSeries ++;
		}
		
		nextID = 100000 + map * 1000 + x * 100 + y;
		
		// The rebuilt id is capped at the unlocked level id, after any change to currentSeries
		// above.
		if(nextID > MissionData.GetUnlockedLevelID())
		{
			nextID = MissionData.GetUnlockedLevelID();
		}
		return nextID;
	}
}
