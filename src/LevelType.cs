/// <summary>
/// Mission kinds 0–5, with Kill_Mission (0) as the default.
/// </summary>
public enum LevelType  
{
    Kill_Mission = 0,
    Protect_Mission = 1,
    Endless_Mission = 2,
    SavePerson_Mission = 3,
    Boss_Misson = 4,
    Time_Mission = 5
}
