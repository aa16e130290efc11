using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The parts of the random player names (Resources/Data/NameSetting/RandomNames: first name, last
/// name), the texts of each device and of its key material (KeyMaterials: id, name, description).
/// </summary>
public class NameSettingData
{
    static List<string> _firstNames;
    static List<string> _lastNames;

    /// <summary>
    /// A first and a last name drawn at random, e.g. "Jack Stone".
    /// </summary>
    public static string GetRandomName()
    {
        if (_firstNames == null)
        {
            _firstNames = new List<string>();
            _lastNames = new List<string>();
            foreach (string[] row in ReadRows("Data/NameSetting/RandomNames"))
            {
                _firstNames.Add(row[0]);
                _lastNames.Add(row[1]);
            }
        }
        return _firstNames[Random.Range(0, _firstNames.Count)] + " " + _lastNames[Random.Range(0, _lastNames.Count)];
    }

    /// <summary>
    /// The texts of a device (id 2001 on), from its own data, and of its key material, from the
    /// KeyMaterials row of the device's keyMaterialID.
    /// </summary>
    public static DeviceStringData GetDeviceData(int id)
    {
        DeviceStringData data = new DeviceStringData();
        ScriptableObstacle device = StaticData.GetDeviceData(id, 1);
        data.deviceName = device != null ? device.deviceName : string.Empty;
        data.deviceDes = device != null ? device.description : string.Empty;
        data.obtainCondition = device != null ? device.obtainCondition : string.Empty;
        data.keyMaterialName = data.keyMaterialDescription = string.Empty;
        foreach (string[] row in ReadRows("Data/NameSetting/KeyMaterials"))
        {
            if (device != null && row[0] == device.keyMaterialID.ToString())
            {
                data.keyMaterialName = row[1];
                data.keyMaterialDescription = row[2];
            }
        }
        return data;
    }

    /// <summary>
    /// The tab-separated rows of a table, its header line left out.
    /// </summary>
    static List<string[]> ReadRows(string path)
    {
        List<string[]> rows = new List<string[]>();
        TextAsset asset = Resources.Load(path, typeof(TextAsset)) as TextAsset;
        string[] lines = asset.text.Replace("\r", string.Empty).Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim() != string.Empty)
            {
                rows.Add(lines[i].Split('\t'));
            }
        }
        return rows;
    }
}
