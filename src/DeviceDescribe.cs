/// <summary>
/// Prepares the device texts before the device centre builds its cards. Each device's texts come
/// with its data (NameSettingData.GetDeviceData), so nothing has to be loaded first.
/// </summary>
public static class DeviceDescribe
{
    public static void Init()
    {
    }
}
