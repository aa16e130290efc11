/// <summary>
/// Zombie attributes: armour tiers, gift kinds, index slots, regions and full type IDs. Each
/// ZombieType value combines a region code with a four-digit number as region × 10000 + suffix. For
/// example, Japan (102) with 1001 gives 1021001, and MiddleEast (104) with 1006 gives 1041006.
/// ZombieTypeJapan keeps only the four-digit part.
/// </summary>
public enum ZombieArmor
{
	/// <summary>
	/// Numbering starts at 1, so default(ZombieArmor), which is 0, names no member.
	/// </summary>
	Normal	= 1,
	Light 	= 2,				// 轻甲
	Heavy 	= 3,				// 重甲
	Edfice	= 4					// 据点
}
public enum ZombieGiftType
{
	/// <summary>
	/// box is 0, so it is the default value of an unset ZombieGiftType.
	/// </summary>
	box = 0,
	gold = 1
}
public enum ZombieIndex
{
    /// <summary>
    /// Also starts at 1, so a zero value is not one of the four indexes.
    /// </summary>
    index1 = 1,
    index2 = 2,
    index3 = 3,
    index4 = 4
}
public enum ZombieRegion
{
    /// <summary>
    /// Region codes 101–104 form the leading three digits of every ZombieType value.
    /// </summary>
    Normal = 101,
    Japan = 102,
    Russia = 103,
    MiddleEast = 104
}
/// <summary>
/// Names such as Gemini and Bat appear twice, but their values differ, so no two members share a
/// value.
/// </summary>
public enum ZombieType  
{
    //颜色区别版本
    Normal_0_1001 = 1011001,
    Normal_1_1002 = 1011002,
    Normal_2_1003 = 1011003,
    Normal_3_1004 = 1011004,
    HalfBody_1005 = 1011005,
    Remote_1_1006 = 1011006,
    Remote_2_1007 = 1011007,
    Remote_3_1008 = 1011008,
    Destructive_1009 = 1011009,
    WithShielded_1010 = 1011010,
    Beauty_1011 = 1011011,
    Witch_1012 = 1011012,
    SelfDestruct_1013 = 1011013,
    Summon_1014 = 1011014,
    Small_1015 = 1011015,
    Metal_1016 = 1011016,
    Fly_1017 = 1011017,
    FlyHeavy_1018 = 1011018,
    Bat_1019 = 1011019,
    Reward_unit_1020 = 1011020,
    Dog_1021 = 1011021,
    Miner_1022 = 1011022,
    AcidWater_1023 = 1011023,
    CommonPeople_1024 = 1011024,
    Dodge_1025 = 1011025,
    Crystal_1026 = 1011026,
    Cowboy_1027 = 1011027,
    Fossiloil_1028 = 1011028,
    WineBottle_1029 = 1011029,
    Pirate_1030 = 1011030,
    SnowMonster_1031 = 1011031,
    Gemini_1032 = 1011032,
    Bazooka_1033 = 1011033,
    Matador_1034 = 1011034,
    Cattle_1035 = 1011035,
    SmallRebot_1036 = 1011036,
    Gemini_1037 = 1011037,
    Orangutan_1038 = 1011038,
    Bat_1039 = 1011039,
    Dragon_1040 = 1011040,
    
    //日本版
    JP_Normal_1001 = 1021001,   //  普通僵尸
	JP_Normal_1002 = 1021002,
	JP_Normal_1003 = 1021003,
	JP_Normal_1004 = 1021004,
	JP_Normal_1005 = 1021005,
	JP_Normal_1006 = 1021006,
	JP_Normal_1007 = 1021007,
	JP_Fly_small_1008 = 1021008,    //  飞行僵尸
	JP_Fly_heavy_1009 = 1021009,
    JP_Remote_1_1010 = 1021010, //  爆炸僵尸
    JP_Remote_2_1011 = 1021011,
    Jp_Remote_3_1012 = 1021012,

    //俄版新增
    RU_Normal_1001 = 1031001,   //  普通僵尸
    RU_Normal_1002 = 1031002,
    RU_Normal_1003 = 1031003,
    RU_Normal_1004 = 1031004,
    RU_Normal_1005 = 1031005,
    RU_Fly_small_1006 = 1031006,//飞行僵尸
    RU_Fly_heavy_1007 = 1031007,
    RU_remote_1_1008 = 1031008, //爆炸僵尸
    RU_remote_2_1009 = 1031009,

    //中东新增
    ME_Normal_1001 = 1041001,   //  普通僵尸
    ME_Normal_1002 = 1041002,
    ME_Normal_1003 = 1041003,
    ME_Normal_1004 = 1041004,
    ME_Normal_1005 = 1041005,
    ME_Normal_1006 = 1041006,
}

public enum ZombieTypeJapan
{
    /// <summary>
    /// Values 1001–1011 carry no region prefix.
    /// </summary>
    JP_Normal_1001 = 1001,
    JP_Normal_1002 = 1002,
    JP_Normal_1003 = 1003,
    JP_Normal_1004 = 1004,
    JP_Normal_1005 = 1005,
    JP_Noraml_1006 = 1006,
    JP_Fly_small_1007 = 1007,
    JP_Fly_heavy_1008 = 1008,
    JP_Remote_1_1009 = 1009,
    JP_Remote_2_1010 = 1010,
    Jp_Remote_3_1011 = 1011

}
