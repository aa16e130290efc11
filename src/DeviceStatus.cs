/// <summary>
/// Two device states: Normal is 0 and Update is 1, numbered implicitly.
/// </summary>
public enum DeviceStatus
{
    Normal,
    Update
}
