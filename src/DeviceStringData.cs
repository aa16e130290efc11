/// <summary>
/// The texts of one device: its name, description and obtain condition, and the name and
/// description of its key material.
/// </summary>
public class DeviceStringData
{
    public string deviceName;
    public string deviceDes;
    public string obtainCondition;
    public string keyMaterialName;
    public string keyMaterialDescription;
}
