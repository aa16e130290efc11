/// <summary>
/// Attack kinds numbered 0–3, and Normal (0) is the default value.
/// </summary>
public enum BeAttackType
{
	Normal = 0,					// 普通攻击
	Flame = 1,
	Hurl = 2,
	Laser = 3,
}
