/// <summary>
/// Building kinds numbered 0–4, from Shop (0) to Ordnance (4).
/// </summary>
public enum BuildingType
{
	Shop = 0,
	Gacha = 1,
	Laboratory = 2,
	Airfield = 3,
	Ordnance = 4
}
