/*
 * Holds one zombie's tuning data as a ScriptableObject asset. Its serialized private fields are
 * each exposed through a plain get/set property with no checks. Serializable skill and drop-item
 * records are kept in lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// / <summary>
// / 僵尸单元： 视图类， 对单个僵尸通常的描述
// / </summary>
public class ZombieUnit : ScriptableObject
{
	[SerializeField]
	private string _id;
	[SerializeField]
	private string _name;
	[SerializeField]
	private float _damage;
	[SerializeField]
	private float _speed;
	[SerializeField]
	private List<ZombieSkill> _zombieSkills;
	[SerializeField]
	private List<ZombieDropItem> _zombieDropList;
	/// <summary>
	/// Defaults for a new asset are type Normal_0_1001, armor Normal, index 1, life 100, initial
	/// speed 1 and animation frequency 0.5; speed and damage start at 0.
	/// </summary>
	[SerializeField]
	private ZombieType _zombieType = ZombieType.Normal_0_1001;
	[SerializeField]
	private ZombieArmor _zombieArmor = ZombieArmor.Normal;
	[SerializeField]
	private int _zombieIndex = 1;
	[SerializeField]
	private float _life = 100;
	[SerializeField]
	private float _initSpeed = 1;
	[SerializeField]
	private float _animationFrequency = 0.5f;

	public ZombieType zombieType
	{
		get { return this._zombieType; }
		set { this._zombieType = value; }
	}
	public ZombieArmor zombieArmor
	{
		get { return this._zombieArmor; }
		set { this._zombieArmor = value; }
	}
	public int zombieIndex
	{
		get { return this._zombieIndex; }
		set { this._zombieIndex = value; }
	}
	public string id
	{
		get { return this._id; }
		set { this._id = value; }
	}

	/// <summary>
	/// Hides the inherited Object.name: code holding a ZombieUnit reference reads and writes _name,
	/// while code holding an Object reference still gets the asset's own name.
	/// </summary>
	public string name
	{
		get { return this._name; }
		set { this._name = value; }
	}

	public float life
	{
		get { return this._life; }
		set { this._life = value; }
	}

	public float damage
	{
		get { return this._damage; }
		set { this._damage = value; }
	}

	public float initSpeed
	{
		get { return this._initSpeed; }
		set { this._initSpeed = value; }
	}

	public float speed
	{
		get { return _speed; }
		set { this._speed = value; }
	}
	
	public float animationFrequency
	{
		get { return this._animationFrequency; }
		set { this._animationFrequency = value; }
	}

	/// <summary>
	/// Handed out by reference, so changes made to the returned list change the asset's own list.
	/// </summary>
	public List<ZombieSkill> zombieSkills
	{
		get { return _zombieSkills; }
		set { this._zombieSkills = value; }
	}

	public List<ZombieDropItem> zombieDropList
	{
		get { return _zombieDropList; }
		set { this._zombieDropList = value; }
	}

}

/// <summary>
/// Marked Serializable so Unity can store these records inside the asset's lists.
/// </summary>
[Serializable]
public class ZombieSkill
{
	[SerializeField]
	private int _skillID;
	[SerializeField]
	private int _triggerCondition;
	[SerializeField]
	private int _triggerEffect;

	public int skillID
	{
		get { return this._skillID; }
		set { this._skillID = value; }
	}
	public int triggerCondition
	{
		get { return this._triggerCondition; }
		set { this._triggerCondition = value; }
	}
	public int triggerEffect
	{
		get { return this._triggerEffect; }
		set { this._triggerEffect = value; }
	}
}

/// <summary>
/// Serializable for the same reason; each record is one possible drop, with its id and probability.
/// </summary>
[System.Serializable]
public class ZombieDropItem
{
	[SerializeField]
	private int _id;
	[SerializeField]
	private float _probability;

	public int id
	{
		get { return this._id; }
		set { this._id = value; }
	}

	public float probability
	{
		get { return _probability; }
		set { _probability = value; }
	}

}
