/*
 * Counts time on the zombie it is added to and, every FIRE_TIME seconds while its speed is not
 * zero, creates a missile at its position, numbers it and keeps it in the manager's missile list
 * until it ends.
 */
using UnityEngine;

/// <summary>
/// A bazooka unit stays at its spot and fires a missile at the hero every few seconds.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class MissileComponent : MonoBehaviour
{
    public const float FIRE_TIME = 5f;

    private Zombie _zombie;
    private float _time;
    private int _count;

    public static MissileComponent AttachToZombie(Zombie zombie)
    {
        MissileComponent ret = zombie.gameObject.AddComponent<MissileComponent>();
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
        // The timer keeps growing while speed is zero, so a missile fires on the first frame the
        // speed is non-zero again.
        if (_time >= FIRE_TIME && _zombie.speed != 0)
        {
            _time = 0;
            GameObject front = ZombieFactory.instance.CreateMissileFront();
            front.transform.position = transform.position;
            ZombieMissile missile = front.GetComponent<ZombieMissile>();
            missile.Init(_count++);
            ZombieSystemManager.instance.zombieMissleList.Add(missile);
            missile.delegateEnd = () =>
            {
                ZombieSystemManager.instance.zombieMissleList.Remove(missile);
            };
        }
    }
}
