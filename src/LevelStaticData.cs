/// <summary>
/// One stage's row of PowerData: its War Points cost and the person and zombie introduced in the
/// tips before the battle (personType is PersonType + 1, 0 for none; zombieType 0 for none).
/// </summary>
public class LevelStaticData
{
    public int wpCost;
    public int personType;
    public string personTips;
    public int zombieType;
    public string zombieTips;
    public string zombieSmallTips;
}
