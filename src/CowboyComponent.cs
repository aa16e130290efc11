using System;
using UnityEngine;

/// <summary>
/// A knife thrower: once at its end cell it throws from there (offset 80) and keeps its walk
/// sequences until then.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class CowboyComponent : MonoBehaviour
{
    public Func<bool> isArriveTarget;

    public static CowboyComponent AttachedTo(Zombie zombie)
    {
        CowboyComponent ret = zombie.gameObject.AddComponent<CowboyComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        return ret;
    }

    /// <summary>
    /// The walk sequences stay as they are until it has arrived.
    /// </summary>
    public bool ChangeSequence()
    {
        return isArriveTarget != null && isArriveTarget();
    }
}
