/// <summary>
/// Gift kinds numbered 1000–1003, so the value 0 names no member.
/// </summary>
public enum GiftType    
{
    Normal = 1000,
    Small = 1001,
    Unnormal = 1002,
    blue = 1003,
}
