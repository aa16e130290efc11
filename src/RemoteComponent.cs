using System;
using UnityEngine;

/// <summary>
/// A ranged unit keeps to its wall point: when a device in its way has been destroyed it takes
/// up its path again through delegateUpdatePath.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class RemoteComponent : MonoBehaviour
{
    public Action delegateUpdatePath;

    private ZombieAttack _attack;

    public static RemoteComponent AttachedTo(Zombie zombie)
    {
        RemoteComponent ret = zombie.gameObject.AddComponent<RemoteComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        return ret;
    }

    void Awake()
    {
        _attack = GetComponent<ZombieAttack>();
        _attack.delegateDestroyObstacle += UpdatePath;
        _attack.delegateObstacleHadDestroy += UpdatePath;
    }

    void OnDestroy()
    {
        _attack.delegateDestroyObstacle -= UpdatePath;
        _attack.delegateObstacleHadDestroy -= UpdatePath;
    }

    void UpdatePath()
    {
        _attack.isAttackObstacle = false;
        _attack.targetObstacle = null;
        if (delegateUpdatePath != null)
        {
            delegateUpdatePath();
        }
    }
}
