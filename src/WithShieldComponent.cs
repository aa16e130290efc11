using System;
using UnityEngine;

/// <summary>
/// A shield bearer takes half damage until it reaches its end cell, where it lowers the shield
/// to attack.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class WithShieldComponent : MonoBehaviour
{
    public Func<bool> isArriveTarget;

    private Zombie _zombie;
    private float _lastLife;

    public static WithShieldComponent AttachedTo(Zombie zombie)
    {
        WithShieldComponent ret = zombie.gameObject.AddComponent<WithShieldComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        return ret;
    }

    void Awake()
    {
        _zombie = GetComponent<Zombie>();
        _lastLife = _zombie.life;
        _zombie.delegateHurt += OnHurt;
    }

    void OnDestroy()
    {
        _zombie.delegateHurt -= OnHurt;
    }

    void OnHurt()
    {
        if (isArriveTarget == null || !isArriveTarget())
        {
            _zombie.life += (_lastLife - _zombie.life) / 2;
        }
        _lastLife = _zombie.life;
    }

    /// <summary>
    /// Walks with the shield up: the walk sequences stay as they are.
    /// </summary>
    public bool CanChangeSequence()
    {
        return false;
    }
}
