using System;
using UnityEngine;

/// <summary>
/// A flying unit goes straight down over everything to the height of the wall, then raises
/// delegateArriveTarget.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class FlyComponent : MonoBehaviour
{
    /// <summary>
    /// The height a flyer stops at, just above the wall.
    /// </summary>
    public const float TARGET_Y = -120f;

    public event Action delegateArriveTarget;

    private Zombie _zombie;
    private bool _isArrived;

    public static FlyComponent AttachedTo(Zombie zombie)
    {
        FlyComponent ret = zombie.gameObject.AddComponent<FlyComponent>();
        zombie.isFly = true;
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        return ret;
    }

    void Awake()
    {
        _zombie = GetComponent<Zombie>();
    }

    void Update()
    {
        if (_isArrived)
        {
            return;
        }
        transform.Translate(0, -_zombie.speed * 100 * Time.deltaTime, 0);
        if (_zombie.Position.y <= TARGET_Y)
        {
            _isArrived = true;
            if (delegateArriveTarget != null)
            {
                delegateArriveTarget();
            }
        }
    }
}
