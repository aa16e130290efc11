/// <summary>
/// Ordinals are implicit; add new members at the end.
/// </summary>
public enum URLType
{
	NoticeUrl, //公告
	HelpUrl,   //帮助
    WeaponUrl, //武器库
	GachaUrl,  //扭蛋机
	ShopUrl,   //商店
	DeviceUrl, //基地装备
    MissionUrl,//作战任务
    TitleUrl //称号
}
