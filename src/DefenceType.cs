/// <summary>
/// Defence tiers numbered 0–2, from light (0) to heavy (2).
/// </summary>
public enum DefenceType
{
	light = 0,
	middle = 1,
	heavy = 2
}
