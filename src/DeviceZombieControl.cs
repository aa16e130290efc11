using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the units that attack a device, by device type, and their death animations.
/// </summary>
public class DeviceZombieControl : MonoBehaviour
{
    private static DeviceZombieControl _instance;
    public static DeviceZombieControl instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("DeviceZombieControl").AddComponent<DeviceZombieControl>();
            }
            return _instance;
        }
    }

    public Dictionary<string, List<DeviceZombie>> deviceZombieListDictionary = new Dictionary<string, List<DeviceZombie>>();

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// A death animation that fades out.
    /// </summary>
    public GameObject CreateDead()
    {
        GameObject dead = ZombieFactory.instance.CreateDeadNormal();
        dead.SetActive(true);
        return dead;
    }

    public void DestroyDead(GameObject dead)
    {
        ZombieFactory.instance.DestroyDeadNormal(dead);
    }

    public void DestroyZombie(string deviceType, DeviceZombie zombie)
    {
        zombie.gameObject.SetActive(false);
    }
}
