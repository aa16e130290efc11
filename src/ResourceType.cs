/// <summary>
/// Resource regions start at USA (1), so the value 0 names no member.
/// </summary>
public enum ResourceType
{
    USA = 1,
    Russia = 2
}
