using System;
using UnityEngine;

/// <summary>
/// A dodger turns invisible, and cannot be hit, every few seconds while it walks down towards
/// the wall; it stays visible once it has arrived.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class DodgeComponent : MonoBehaviour
{
    /// <summary>
    /// Seconds visible, then seconds invisible.
    /// </summary>
    public const float VISIBLE_TIME = 3f;
    public const float INVISIBLE_TIME = 1f;

    public Func<bool> directionDown;
    public Func<bool> onInvisibleControl;

    private Zombie _zombie;
    private float _time;

    public static DodgeComponent AttachedTo(Zombie zombie)
    {
        DodgeComponent ret = zombie.gameObject.AddComponent<DodgeComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            ret.SetVisible(true);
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
        _time += Time.deltaTime;
        bool invisible = _time % (VISIBLE_TIME + INVISIBLE_TIME) > VISIBLE_TIME
            && directionDown != null && directionDown()
            && (onInvisibleControl == null || !onInvisibleControl());
        SetVisible(!invisible);
    }

    void SetVisible(bool visible)
    {
        _zombie.canBeAttack = visible;
        for (int i = 0; i < _zombie.sprites.Count; i++)
        {
            Color color = _zombie.sprites[i].meshWrapper.Color;
            _zombie.sprites[i].meshWrapper.Color = new Color(color.r, color.g, color.b, visible ? 1f : 0.3f);
        }
    }

    /// <summary>
    /// The walk sequences stay as they are.
    /// </summary>
    public bool changeSequence()
    {
        return false;
    }
}
