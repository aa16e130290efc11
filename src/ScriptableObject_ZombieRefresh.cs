/*
 * Stores zombie spawn data as an asset: an id and a list of ZombieGroup entries, each holding a
 * start time plus separate lists about its zombies, covering regions, types, armors, indexes,
 * string ids, amounts, and minimum and maximum delta times. Reset empties all of those lists and
 * zeroes the start time, while groupID and id are kept.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScriptableZombieRefresh : ScriptableObject
{
	[SerializeField]
	private int _id;
	public int id
	{
		set{ _id = value;}
		get{ return _id;}
	}

	[SerializeField]
	private List<ZombieGroup> _groups;
	public List<ZombieGroup> groups
	{
		set{ _groups = value;}
		get{ return _groups;}
	}

	[SerializeField]
	private ZombieEvilMapEditor _mapEditor;
}

[System.Serializable]
public class ZombieGroup
{
	[SerializeField]
	private int _groupID;
	public int groupID
	{
		set{ _groupID = value;}
		get{ return _groupID;}
	}
	[SerializeField]
	private float _startTime;
	public float startTime
	{
		set{ _startTime = value;}
		get{ return _startTime;}
	}
	[SerializeField]
	private List<ZombieRegion> _zombieRegions;
	public List<ZombieRegion> zombieRegions
	{
		set{ _zombieRegions = value;}
		get{ return _zombieRegions;}
	}
	[SerializeField]
	private List<ZombieType> _zombieTypes;
	public List<ZombieType> zombieTypes
	{
		set{ _zombieTypes = value;}
		get{ return _zombieTypes;}
	}
	/// <summary>
	/// Unity stores these under the private field names, so renaming a field such as _zombieArmors
	/// loses data saved in existing assets, whatever the public property is called.
	/// </summary>
	[SerializeField]
	private List<ZombieArmor> _zombieArmors;
	public List<ZombieArmor> zombieArmor
	{
		set{ _zombieArmors = value;}
		get{ return _zombieArmors;}
	}
	[SerializeField]
	private List<int> _zombieIndexs;
	public List<int> zombieIndex
	{
		set{ _zombieIndexs = value;}
		get{ return _zombieIndexs;}
	}

	[SerializeField]
	private string _id;
	public string id
	{
		set{_id = value;}
		get{return _id;}
	}

	[SerializeField]
	private List<string> _IDs;
	public List<string> IDs
	{
		set{_IDs = value;}
		get{return _IDs;}
	}


	[SerializeField]
	private List<int> _amounts;
	public List<int> amounts
	{
		set{ _amounts = value;}
		get{ return _amounts;}
	}
	
	public List<int> minDeltaTime = new List<int>();
	public List<int> maxDeltaTime = new List<int>();

	public void Reset()
	{
		_zombieRegions.Clear();
		_zombieTypes.Clear();
		_zombieIndexs.Clear();
		_zombieArmors.Clear();
		_amounts.Clear();
		minDeltaTime.Clear();
		maxDeltaTime.Clear();
		_IDs.Clear();
		_startTime = 0;
	}
}
