/// <summary>
/// Each code is letter index × 4 + digit, so C2 = 2×4+2 = 10.
/// </summary>
public enum NormalMaterialType
{
    A0 = 0,
    A1 = 1,
    A2 = 2,
    A3 = 3,
    B0 = 4,
    B1 = 5,
    B2 = 6,
    B3 = 7,
    C0 = 8,
    C1 = 9,
    C2 = 10,
    C3 = 11,
    D0 = 12,
    D1 = 13,
    D2 = 14,
    D3 = 15
}
