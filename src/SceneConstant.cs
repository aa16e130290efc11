/// <summary>
/// Scene identifiers 0–9, and a separate set of UI panel identifiers 0–8.
/// </summary>
public enum SceneType
{
    // Used when GameApp start
    BootStrap = 0,
    DeviceCenter = 1,
    Gacha = 2,
    Gems = 3,
    LogonPage = 4,
    Menu = 5,
	SundryGoods = 6,
	Test_Qi = 7,
	WeaponCenter = 8,
	WorldScene = 9,
}

/// <summary>
/// These numbers are independent of SceneType, even where a value coincides.
/// </summary>
public enum SceneUI
{
	DeviceCenterUI =0,
	GachaUI=1,
	GamingUI=2,
	GemsUI=3,  
	LogonUI=4,
	MenuUI=5,
	MissionUI=6,
	ShopUI=7,
	WeaponTecUI=8
}
