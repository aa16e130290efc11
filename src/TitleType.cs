/// <summary>
/// Title kinds 0–3, with None placed last at 4 rather than 0.
/// </summary>
public enum TitleType
{
    Soldier = 0,
    Mechanic = 1,
    Researcher = 2,
    Doctor = 3,
    None = 4
}
