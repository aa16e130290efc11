/// <summary>
/// Twenty key materials, in the same order and 0–19 numbering as the first twenty DevicesType
/// members.
/// </summary>
public enum KeyMaterialType
{
    Rampart = 0,
    Cannon = 1,
    Inferno = 2,
    Citadel = 3,
    Warhead = 4,
    Mine = 5,
    DartTower = 6,
    SloMo = 7,
    Decoy = 8,
    ZTrap = 9,
    Sniper = 10,
    FireTrap = 11,
    Scorpion = 12,
    Missiles = 13,
    PsyBeacon = 14,
    HAARP = 15,
    EMPT = 16,
    CommCentre = 17,
    Fan = 18,
    Tank = 19
}
