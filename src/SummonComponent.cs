/*
 * While its zombie can attack, spawns a Small_1015 unit at its position every SUMMON_TIME seconds
 * through ZombieAppear, passing the zombie's index; it removes itself when the zombie goes
 * inactive.
 */
using UnityEngine;

/// <summary>
/// A summoner calls a small unit (Small_1015) beside itself every few seconds while it walks.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class SummonComponent : MonoBehaviour
{
    public const float SUMMON_TIME = 5f;

    private Zombie _zombie;
    private float _time;

    public static SummonComponent AttachedToZombie(Zombie zombie)
    {
        SummonComponent ret = zombie.gameObject.AddComponent<SummonComponent>();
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
        if (_time >= SUMMON_TIME && _zombie.canAttack)
        {
            // The timer keeps counting while canAttack is false, so the summon fires as soon as it
            // turns true; resetting to zero drops any time past five seconds.
            _time = 0;
            ZombieAppear.Instance.AppearZombieByPosition(transform.position, ZombieType.Small_1015, _zombie.index);
        }
    }
}
