using UnityEngine;

/// <summary>
/// Marks a crystal unit; lasers show no hit on it (ZombieBlood).
/// </summary>
[RequireComponent(typeof(Zombie))]
public class CrystalComponent : MonoBehaviour
{
    public static CrystalComponent AttachedTo(Zombie zombie)
    {
        CrystalComponent ret = zombie.gameObject.AddComponent<CrystalComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        return ret;
    }
}
