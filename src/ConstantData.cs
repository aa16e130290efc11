/*
 * Holds game-wide tuning values as mutable statics: gem prices, unlock levels, skill tables and
 * server-supplied cost dictionaries. GenerateServerData overwrites most of these from the login
 * response, so anything read before it runs sees the built-in defaults. Title passive values are
 * computed from titlePassiveData and the player's current title level. The diamond exchange table
 * is either set by the server or filled with built-in ratios on the first lookup.
 */
using System.Collections.Generic;
using System;
using com.lantevan.userinfo;
using UnityEngine;

public class ConstantData {
	//游戏中通用数据

    public static int reviveNeedGems = 5;										//复活需要的钻石
    public static int fullWPNeedGems = 10;                                      //满次数需要的钻石
    public static int refreshShopNeedGems = 8;                                  //刷新商店需要的钻石
	public static int refreshTaskNeedGems = 8; 									//刷新任务的钻石
    public static int upgradeAPKGems = 30;                                      //升级APK 抽奖需要的钻石
    public static int bindGems = 30;
    public static int ShopOpenLevel = 5;                                        //商店开启等级
    public static int GachaOpenLevel = 6;                                       //抽奖开启等级
    public static int WeaponCenterOpenLevel = 7;                                //武器升级界面开启等级
    public static int DeviceCenterOpenLevel = 3;                                //装置界面开启等级

    /// <summary>
    /// Four entries here against three in skillCoolingTime, so the same index is valid in both
    /// arrays only for the first three.
    /// </summary>
    public static int[] skillUnlockLevel = new int[]{6, 8 , 10 , 2};			//首次解锁技能需要的等级
    public static int[] skillCoolingTime = new int[]{90, 110, 100};				//技能冷却时间，单位是秒,有几个主动技能就几个，格式和titleInitiativeData格式相同
    public static float addRatePercent = 1;

    public static float[,] titleInitiativeData = new float[,] { {6, 0.2f, 50 }, { 5, 5, 60 }, { 5, 0.3f, 45 }, { 300, 30, 50 }};  //请注意titleInitiativeData格式是skillCoolingTime格式1/2
    /// <summary>
    /// Each row is {base, per-level step} for one title index; GetTitlePassiveValue and
    /// GetTitlePassiveNextValue read column 0 as the base and column 1 as the step.
    /// </summary>
    public static float[,] titlePassiveData = new float[,] { { 5, 1 }, { 10, 1 }, { 10, 1 }, { 10, 2 } };                        //被动事件相关的表，无0级时为10级时的数据,值为表的具体数值,1级时为基础值,后面级数增加17% （则name，highest hit，highestscore，and gem）

    public static Dictionary<byte, List<int>> weaponTecUpgradeCoins = new Dictionary<byte, List<int>>();//武器配方升级需要的金币树上
    public static Dictionary<int, int> deviceResearchPrice = new Dictionary<int, int>();                //设备解锁的钻石数量
    public static Dictionary<int, com.lantevan.userinfo.ZWeaponData> deviceCostData = new Dictionary<int, com.lantevan.userinfo.ZWeaponData>();
    public static Dictionary<int, com.lantevan.userinfo.ZWeaponData> gunCostData = new Dictionary<int, com.lantevan.userinfo.ZWeaponData>();
    // 一系列更新数据获得服务器配置数据，转换需要的数据，保存到本类动态数据中
    public static void GenerateServerData(ResponseUserInit info)
    {
        // Each assignment replaces the default with the server value, so every caller that reads
        // these statics afterwards gets the server configuration.
        reviveNeedGems = info.ReviveGems;
        refreshShopNeedGems = info.RefreshShopGems;
        refreshTaskNeedGems = info.RefreshTaskGems;
        fullWPNeedGems = info.FullWPGems;
        upgradeAPKGems = info.UpgradeAPKGems;
        bindGems = info.BindGems;
        weaponTecUpgradeCoins = info.WeaponUpgradeTecCoins;
        deviceCostData = info.DeviceCostData;
        gunCostData = info.GunCostData;
		Log.Error ("info.guncostdata:  " + (info.GunCostData == null));
		Log.Error ("info.guncostdata:  " + (info.GunCostData == null ? 0 : info.GunCostData.Count));
        deviceResearchPrice = info.ReseachDevPrice;
        // Once this is set, GetDiamondExchange uses the server ratios. If the server sends null or
        // an empty dictionary, the built-in table is loaded on the first lookup instead.
        _diamondExchange = info.ExchangeGems;
    }

	public static float[,] gemsData = new float[,]{{60, 1.99f},{165, 4.99f},{345, 9.99f},{720, 19.99f},{1875, 49.99f},{3900, 99.99f}};

    //称号被动值
    public static string[,] titleSkillDes = new string[4, 2] { { TextNames.TITLE_SKILL_DES_1_ARRAY[0] + ((int)GetTitlePassiveValue(0)).ToString() + "%.", TextNames.TITLE_SKILL_DES_2_ARRAY[0] },
                                                               { TextNames.TITLE_SKILL_DES_1_ARRAY[1] + GetTitlePassiveValue(1).ToString() + " seconds.", TextNames.TITLE_SKILL_DES_2_ARRAY[1] },
														       { TextNames.TITLE_SKILL_DES_1_ARRAY[2] + ((int)GetTitlePassiveValue(2)).ToString() + " points.", TextNames.TITLE_SKILL_DES_2_ARRAY[2]},
															   { TextNames.TITLE_SKILL_DES_1_ARRAY[3] +GetTitlePassiveValue(3).ToString()+"points every 3 seconds.",TextNames.TITLE_SKILL_DES_2_ARRAY[3]}
                                                              };

    /// <summary>
    /// Level 0 returns the bare base from column 0. Level n of 1 or more returns 1 + base + (n−1) ×
    /// step. For title 1 ({10, 1}) at level 3 that is 1 + 10 + 2 × 1 = 13, and at level 0 it is 10.
    /// titleSkillDes calls this from a static initializer, so those strings keep whatever level
    /// held when the class was first used.
    /// </summary>
    public static float GetTitlePassiveValue(int titleIndex)
    {
        if (UserInformation.GetTitleLevel(titleIndex) == 0)
        {
            return titlePassiveData[titleIndex, 0];
        }
        return 1 + titlePassiveData[titleIndex, 0] + (UserInformation.GetTitleLevel(titleIndex) - 1) * titlePassiveData[titleIndex, 1];
    }
    
    /// <summary>
    /// Gives the value one level above the current one, 1 + base + level × step. For title 3 ({10,
    /// 2}) at level 2 this is 1 + 10 + 4 = 15, which is what GetTitlePassiveValue returns at level
    /// 3.
    /// </summary>
    public static float GetTitlePassiveNextValue(int titleIndex)
    {
        return 1 + titlePassiveData[titleIndex, 0] + (UserInformation.GetTitleLevel(titleIndex)) * titlePassiveData[titleIndex, 1];
    }

    /// <summary>
    /// Divides amount by the ratio stored for id. With the built-in table, id 4002 (ratio 3) and
    /// amount 9 give 3. A null or empty table is filled first. An unknown id logs an error and
    /// returns 1.
    /// </summary>
    public static float GetDiamondExchange(int id, int amount)
    {
        if (_diamondExchange == null || _diamondExchange.Count == 0)
            InitialDiamondExchange();
        if (_diamondExchange.ContainsKey(id))
            return amount / (float)_diamondExchange[id];
        Debug.LogError(id + "not find.");
        return 1;
    }

    //钻石换武器碎片的比例
    private static Dictionary<int, double> _diamondExchange;

    /// <summary>
    /// Fallback ratios keyed by item id. The float literals such as 0.8f are widened to double, so
    /// they are stored as the nearest float value, not the exact decimal.
    /// </summary>
    static void InitialDiamondExchange()
    {
        // 服务器是以小时为单位的，1小时=60分钟
        _diamondExchange = new Dictionary<int, double>();
        _diamondExchange.Add(9001, 1 * 100);                               // IAP Slot需要挖矿100小时开启
        _diamondExchange.Add(9003, 1 / 2d);                           // 1金币挖矿30秒

        _diamondExchange.Add(4001, 1 * 5d);                  //5小时        加特林机枪 
        _diamondExchange.Add(4002, 1 * 3d);                  //3小时        暗夜狙击枪
        _diamondExchange.Add(4003, 1 * 1d);                  //1小时         电磁轨道枪
        _diamondExchange.Add(4004, 1 * 0.5d);                //0.5小时      火箭筒

        _diamondExchange.Add(4101, 1 * 4d);                  //4小时         电击机枪
        _diamondExchange.Add(4102, 1 * 2d);                  //2小时          反伤狙击枪
        _diamondExchange.Add(4103, 1 * 0.8f);                 //0.8小时       电磁炮
        _diamondExchange.Add(4104, 1 * 0.3f);                 //0.3小时       火箭筒APK

        _diamondExchange.Add(4201, 1 * 2d);                 //2小时          能量枪
        _diamondExchange.Add(4202, 1 * 1d);                 //1小时          能量步枪
        _diamondExchange.Add(4203, 1 * 0.5d);                 //0.5小时        能量霰弹枪
        _diamondExchange.Add(4204, 1 * 0.2f);                 //0.2小时        能量筒
  
        _diamondExchange.Add(4301, 1 * 2d);                 //2小时          缠绕枪
        _diamondExchange.Add(4302, 1 * 1d);                 //1小时          疯狂狙击枪
        _diamondExchange.Add(4303, 1 * 0.5d);                 //0.5小时        发控霰弹枪
        _diamondExchange.Add(4304, 1 * 0.2f);                 //0.2小时        浩劫发射器
    }
}
