/// <summary>
/// Bonus kinds 0–3, and none (0) is the default of an unset field.
/// </summary>
public enum BonusType
{
    none	  = 0,
	exp	      = 1,
	coins     = 2,
    point     = 3//即战争货币
}
