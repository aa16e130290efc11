//gun属性值
public enum GunProperty
{
    /// <summary>
    /// These ordinals follow GunTechFamily: damage, firing rate, clip size, reload rate, specialty.
    /// </summary>
    DAMAGE = 0,
    FIRINGRARE = 1,
    ClipSize = 2,
    ReloadRate = 3,
    Specialty = 4
}
//枪械类型
public enum GunType
{
	/// <summary>
	/// Sixteen guns, numbered 0–15.
	/// </summary>
	AK47 = 0,
	MP5 = 1,
	M4 = 2,
	Minigun = 3,
	Hellfire = 4,
	DragonX = 5,
	EVSCRTR = 6,
	Vulcan = 7,
	Vortex = 8,
	Salvo = 9,
	M32 = 10,
	Shark = 11,
	Marauder = 12,
	Cyclops = 13,
	Hydra = 14,
	Pulsar = 15
}
//枪械类型 归为4个大类
public enum GunCategory
{
    /// <summary>
    /// Same order and values as com.lantevan.gun.GunFamily.
    /// </summary>
    MachineGun = 0,
    FlameGun = 1, 
    GrenadeGun = 2,
    LaserGun = 3
}
