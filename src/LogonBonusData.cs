/// <summary>
/// One day's logon bonus: the commodity id, its amount and, for a gun, its quality.
/// </summary>
public class LogonBonusData
{
    public int bonusId;
    public int amount;
    public int quality;
}
