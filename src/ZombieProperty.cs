using UnityEngine;
using System.Collections.Generic;
using GALTAVEXDatas;


/// <summary>
/// Plain data holder for one unit's stats and rewards. The setters store values without any checks.
/// </summary>
public class ZombieProperty 
{
    /// <summary>
    /// 死尸基本信息
    /// </summary>

    private ZombieRegion _region;
    private ZombieType _type;
    private int _index;
    private int _life;
    private int _damage;
    private float _speed;
    private float _frameRate;
    private int _armorType;

    /// <summary>
    /// 奖励
    /// </summary>
    private List<Gift> _gifts= new List<Gift>();

    /// <summary>
    /// 死尸type
    /// </summary>
    public ZombieType type
    {
        get { return _type; }
        set { _type = value; }
    }
    /// <summary>
    /// index
    /// </summary>
    public int index
    { 
        get { return _index; }
        set { _index = value; }
    }

    /// <summary>
    /// 血量，基本生命值
    /// </summary>
    public int life
    {
        get { return _life; }
        set { _life = value; }
    }

    /// <summary>
    /// 死尸攻击力
    /// </summary>
    public int damage
    {
        get { return _damage; }
        set { _damage = value; }
    }

    /// <summary>
    /// 行走速度
    /// </summary>
    public float speed
    {
        get { return _speed; }
        set { _speed = value; }
    }

    /// <summary>
    /// 帧率
    /// </summary>
    public float frameRate
    {
        get { return _frameRate; }
        set { _frameRate = value; }
    }

    /// <summary>
    /// 奖励
    /// </summary>
    public List<Gift> gifts
    {
        // Returns the live list, not a copy, so callers' edits change this unit's rewards. It
        // starts empty and is null only if null is assigned.
        get { return _gifts; }
        set{ _gifts = value; }
    }

    /// <summary>
    /// 死尸护盾属性
    /// </summary>
    public int armorType
    {
        get { return _armorType; }
        set { _armorType = value; }
    }

    /// <summary>
    /// 死尸region，某些死尸会出现在多个场景，
    /// </summary>
    public ZombieRegion region
    {
        get { return _region; }
        set { _region = value; }
    }

}

/// <summary>
/// 奖励
/// </summary>
public class Gift
{
    /// <summary>
    /// 奖励道具类型
    /// </summary>
    private GiftType _type;
    /// <summary>
    /// 奖励道具掉为概率
    /// </summary>
    private float _proportion;

    public GiftType type
    {
        get { return _type; }
        set { _type = value; }
    }

    public float proportion
    {
        // Drop chance for this gift type, stored as given; nothing here checks or normalises its
        // range.
        get { return this._proportion; }
        set { _proportion = value; }
    }
}
