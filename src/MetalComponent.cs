/*
 * Halves the damage of each hit on the zombie it is added to by giving back half the life lost
 * since the previous hit.
 */
using UnityEngine;

/// <summary>
/// Armour: every hit takes half the damage.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class MetalComponent : MonoBehaviour
{
    private Zombie _zombie;
    private float _lastLife;

    public static MetalComponent AttachTo(Zombie zombie)
    {
        MetalComponent ret = zombie.gameObject.AddComponent<MetalComponent>();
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
        // E.g. life 100 hit down to 60: 40 lost, 20 given back, life 80, which becomes the next
        // baseline.
        _zombie.life += (_lastLife - _zombie.life) / 2;
        _lastLife = _zombie.life;
    }
}
