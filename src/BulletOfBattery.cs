using UnityEngine;

/// <summary>
/// A device's bullet: flies along its up direction, hurts the first unit it touches and goes
/// back to the pool (inactive) on a hit or off screen.
/// </summary>
public class BulletOfBattery : BaseMonoBehaviour
{
    public float speed = 600f;
    public float hitRadius = 20f;

    private float _damage;

    public void SetDamage(float damage, Vector2 position)
    {
        _damage = damage;
        Position = position;
    }

    void Update()
    {
        transform.Translate(new Vector3(0, speed * Time.deltaTime, 0));
        if (Mathf.Abs(Position.x) > 427 || Mathf.Abs(Position.y) > 240 * MapData.scale)
        {
            gameObject.SetActive(false);
            return;
        }
        foreach (Zombie zombie in ZombieSystemManager.instance.zombieList)
        {
            if (zombie.canBeAttack && Vector2.Distance(Position, zombie.Position) < hitRadius)
            {
                zombie.Hurt(_damage, BeAttackType.Normal, HurtSource.Others);
                gameObject.SetActive(false);
                return;
            }
        }
    }
}
