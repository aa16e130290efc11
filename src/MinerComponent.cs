using UnityEngine;

/// <summary>
/// Marks a miner unit; it cannot be hit while it digs (ZombieAppear).
/// </summary>
[RequireComponent(typeof(Zombie))]
public class MinerComponent : MonoBehaviour
{
    public static MinerComponent AttachedToZombie(Zombie zombie)
    {
        MinerComponent ret = zombie.gameObject.AddComponent<MinerComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        return ret;
    }
}
