using System;
using UnityEngine;

/// <summary>
/// A robot changes its wall point every few seconds while it walks.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class RebotComponent : MonoBehaviour
{
    public const float CHANGE_TIME = 5f;

    /// <summary>
    /// Raised with {row, column} of the new end cell.
    /// </summary>
    public event Action<int[]> DelegateUpdatePath;

    private Zombie _zombie;
    private float _time;

    public static RebotComponent AttachedTo(Zombie zombie)
    {
        RebotComponent ret = zombie.gameObject.AddComponent<RebotComponent>();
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
        _time += Time.deltaTime;
        if (_time >= CHANGE_TIME && _zombie.canAttack && DelegateUpdatePath != null)
        {
            _time = 0;
            Vector2 wallPoint = MapTool.getRandomWallPoint();
            DelegateUpdatePath(new int[] { (int)wallPoint.x, (int)wallPoint.y });
        }
    }
}
