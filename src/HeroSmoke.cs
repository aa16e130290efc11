using UnityEngine;

/// <summary>
/// A puff of smoke at a unit's feet as it comes on the field.
/// </summary>
public class HeroSmoke : MonoBehaviour
{
    public static HeroSmoke AttackSmokeTo(Zombie zombie)
    {
        HeroSmoke ret = zombie.gameObject.AddComponent<HeroSmoke>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        return ret;
    }

    /// <summary>
    /// Start comes after the unit has been placed.
    /// </summary>
    void Start()
    {
        GameObject smoke = ZombieFactory.instance.CreateSmoke();
        Vector2 feet = GetComponent<Zombie>().Position - new Vector2(0, GetComponent<Rectangle>().Size.y / 2);
        smoke.transform.position = new Vector3(feet.x, feet.y, transform.position.z - 1);
        SpriteAnimation spriteAnimation = smoke.GetComponent<SpriteAnimation>();
        spriteAnimation.delegateSequenceEnd = (string name) =>
        {
            ZombieFactory.instance.DestroySmoke(smoke);
        };
        spriteAnimation.Play();
    }
}
