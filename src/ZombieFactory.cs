/*
 * Makes every enemy unit and effect object in code and reuses them through pools keyed by a name
 * string. Each Create method goes through Take, which makes the pool for its key on first use and
 * hands the pool a build function. Each Destroy method returns the object through Give under the
 * same key. Units are keyed by type name, so all variants of a type share one pool and get their
 * stats from InitData. Health bars, die sounds and black bat effects are made new on each call,
 * and zombie souls are destroyed outright.
 */
using System;
using System.Collections.Generic;
using Lantevan.Base;
using UnityEngine;

/// <summary>
/// Builds the enemy units and their effect objects, and keeps them in pools so a dead unit or a
/// finished effect is used again. Art is blank: each object is a sprite with an animation.
/// </summary>
public class ZombieFactory : MonoBehaviour
{
    private static ZombieFactory _instance;
    /// <summary>
    /// Made on first access as a new GameObject named ZombieFactory, so there is no scene object to
    /// set up; OnDestroy clears the field so the next access builds a fresh factory.
    /// </summary>
    public static ZombieFactory instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("ZombieFactory").AddComponent<ZombieFactory>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Holds one pool per key; Take creates the entry and Give reads it, so each Destroy must use
    /// the same key as its Create.
    /// </summary>
    private Dictionary<string, Pool<GameObject>> _pools = new Dictionary<string, Pool<GameObject>>();

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// A unit of the given type with the stats of ZombieData row id (type and variant, e.g.
    /// "10110011"), walking.
    /// </summary>
    public Zombie CreateZombie(ZombieType type, string id)
    {
        ZombieProperty property = ZombieData.zombieProperties[id];
        // Pooled by type name only; InitData then overwrites the stats from the row, so a unit
        // taken from the type's pool with id "10110011" gets that row's life and speed.
        Zombie zombie = Take(type.ToString(), () => BuildZombie(type)).GetComponent<Zombie>();
        zombie.InitData(property);
        // Set after InitData so a reused unit restarts walking at its row's frame rate; for
        // example, a frameRate of 10 gives 0.1 s frames.
        SpriteAnimation spriteAnimation = zombie.GetComponent<SpriteAnimation>();
        spriteAnimation.frameDuration = 1f / property.frameRate;
        spriteAnimation.Play("Walk_front", SpriteAnimation.PlayMode.Loop);
        return zombie;
    }

    /// <summary>
    /// Takes the unit out of the battle and back to the pool.
    /// </summary>
    public void DestroyZombie(ZombieType type, Zombie zombie)
    {
        // Removed from the battle list first; Deactivate then runs the delegateOnActiveFlase
        // handlers, such as the one removing a shield component, and hides the unit before it goes
        // back to the pool.
        ZombieSystemManager.instance.zombieList.Remove(zombie);
        zombie.Deactivate();
        Give(type.ToString(), zombie.gameObject);
    }

    private GameObject BuildZombie(ZombieType type)
    {
        GameObject go = NewSprite(type.ToString());
        Zombie zombie = go.AddComponent<Zombie>();
        go.AddComponent<SpriteAnimation>();
        // One map cell wide and two cells tall.
        go.GetComponent<Rectangle>().Size = new Vector2(MapData.size.x, 2 * MapData.size.y);
        // Listed so InitData and ResetData can reset its colour to white.
        zombie.sprites.Add(go.GetComponent<Sprite>());
        // Only this type gets the Saving and Attack_light child animations.
        if (type == ZombieType.Remote_3_1008)
        {
            NewAnimation("Saving").transform.parent = go.transform;
            NewAnimation("Attack_light").transform.parent = go.transform;
        }
        go.AddComponent<ZombieAttack>();
        go.AddComponent<ZombieBlood>();
        go.AddComponent<ZombieDead>();
        return go;
    }

    /// <summary>
    /// The health bar of one unit: Blood1 (front) and Blood2 (back) and the hit effects.
    /// </summary>
    public GameObject CreateBlood()
    {
        // Not pooled: each call builds a new health bar with its two bars and five hit effects.
        GameObject blood = new GameObject("Blood");
        blood.AddComponent<ZombieSound>();
        foreach (string name in new string[] { "Blood1", "Blood2" })
        {
            GameObject bar = NewSprite(name);
            bar.GetComponent<Rectangle>().Size = new Vector2(28, 4);
            bar.AddComponent<SlowDisappear>();
            bar.transform.parent = blood.transform;
        }
        ZombieBeAttack beAttack = new GameObject("ZombieBeAttack").AddComponent<ZombieBeAttack>();
        beAttack.transform.parent = blood.transform;
        beAttack.normal = NewAnimation("normal");
        beAttack.fire = NewAnimation("fire");
        beAttack.fireSmoke = NewAnimation("fireSmoke");
        beAttack.laser = NewAnimation("laser");
        beAttack.laserSmoke = NewAnimation("laserSmoke");
        foreach (GameObject effect in new GameObject[] { beAttack.normal, beAttack.fire, beAttack.fireSmoke, beAttack.laser, beAttack.laserSmoke })
        {
            effect.transform.parent = beAttack.transform;
        }
        return blood;
    }

    public GameObject CreateZombieDieSound()
    {
        // A bare, unpooled object with no components.
        return new GameObject("ZombieDieSound");
    }

    public GameObject CreateDeadNormal() { return TakeDead("DeadNormal"); }
    public void DestroyDeadNormal(GameObject go) { Give("DeadNormal", go); }
    public GameObject CreateDeadBeauty() { return TakeDead("DeadBeauty"); }
    public void DestroyDeadBeauty(GameObject go) { Give("DeadBeauty", go); }
    public GameObject CreateDeadAcidWater() { return TakeDead("DeadAcidWater"); }
    public void DestroyDeadAcidWater(GameObject go) { Give("DeadAcidWater", go); }
    public GameObject CreateDeadDragon() { return TakeDead("DeadDragon"); }
    public void DestroyDeadDragon(GameObject go) { Give("DeadDragon", go); }
    public GameObject CreateDeadSnowMonster() { return TakeDead("DeadSnowMonster"); }
    public void DestroyDeadSnowMonster(GameObject go) { Give("DeadSnowMonster", go); }
    public GameObject CreateDeadSmall() { return TakeDead("DeadSmall"); }
    public void DestroyDeadSmall(GameObject go) { Give("DeadSmall", go); }
    public GameObject CreateDeadFly() { return TakeDead("DeadFly"); }
    public void DestroyDeadFly(GameObject go) { Give("DeadFly", go); }

    public GameObject CreateGiftBox() { return Take("GiftBox", () => BuildGift("GiftBox")); }
    public void DestroyGiftBox(GameObject go) { Give("GiftBox", go); }
    public GameObject CreateGiftGold() { return Take("GiftGold", () => BuildGift("GiftGold")); }
    public void DestroyGiftGold(GameObject go) { Give("GiftGold", go); }

    public GameObject CreateMissileFront()
    {
        return Take("MissileFront", () =>
        {
            GameObject go = NewSprite("MissileFront");
            go.AddComponent<ZombieMissile>();
            return go;
        });
    }
    public void DestroyMissileFront(GameObject go) { Give("MissileFront", go); }
    public GameObject CreateMissileExplosion() { return Take("MissileExplosion", () => NewAnimation("MissileExplosion")); }
    public void DestroyMissileExplosion(GameObject go) { Give("MissileExplosion", go); }

    public GameObject CreateWineBottleRotate()
    {
        return Take("WineBottleRotate", () =>
        {
            GameObject go = NewSprite("WineBottleRotate");
            go.AddComponent<WineBottleRotate>();
            return go;
        });
    }
    public void DestroyWineBottleRotate(GameObject go) { Give("WineBottleRotate", go); }
    public GameObject CreateWineBottleBroken() { return Take("WineBottleBroken", () => NewAnimation("WineBottleBroken")); }
    public void DestroyWineBottleBroken(GameObject go) { Give("WineBottleBroken", go); }

    /// <summary>
    /// Not pooled, with no matching Destroy method here.
    /// </summary>
    public GameObject CreateBlackBatAttackEffect() { return NewAnimation("BlackBatAttackEffect"); }

    public GameObject CreateSmoke() { return Take("Smoke", () => NewAnimation("Smoke")); }
    public void DestroySmoke(GameObject go) { Give("Smoke", go); }

    public void DestroyZombieSoul(GameObject go)
    {
        // Destroyed outright, since no pool exists for souls.
        Destroy(go);
    }

    private GameObject TakeDead(string name)
    {
        // The seven Dead effect pairs share this builder; each has its own pool under its name.
        return Take(name, () =>
        {
            GameObject go = NewAnimation(name);
            go.AddComponent<SlowDisappear>();
            return go;
        });
    }

    /// <summary>
    /// A gift whose "Add" child plays when it reaches the score counter.
    /// </summary>
    private GameObject BuildGift(string name)
    {
        GameObject go = NewSprite(name);
        // Built inactive, with its Add child also inactive; ZombieGift reaches the child's
        // animation through addAnimation.
        go.SetActive(false);
        GameObject add = NewAnimation("Add");
        add.transform.parent = go.transform;
        add.SetActive(false);
        go.AddComponent<ZombieGift>().addAnimation = add.GetComponent<SpriteAnimation>();
        return go;
    }

    private GameObject Take(string name, Func<GameObject> build)
    {
        Pool<GameObject> pool;
        if (!_pools.TryGetValue(name, out pool))
        {
            pool = new Pool<GameObject>(build);
            // WhenFree hides a returned object and WhenBusy shows one handed out, so the Create
            // and Destroy methods need no SetActive calls of their own.
            pool.WhenFree = (GameObject go) => { go.SetActive(false); };
            pool.WhenBusy = (GameObject go) => { go.SetActive(true); };
            _pools[name] = pool;
        }
        return pool.GetFreeElement();
    }

    private void Give(string name, GameObject go)
    {
        // The indexer throws KeyNotFoundException when no Take has yet made a pool under this
        // name.
        _pools[name].FreeElement(go);
    }

    private static GameObject NewSprite(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<Sprite>();
        return go;
    }

    /// <summary>
    /// An animation object is a sprite with a SpriteAnimation added, so it has both components.
    /// </summary>
    private static GameObject NewAnimation(string name)
    {
        GameObject go = NewSprite(name);
        go.AddComponent<SpriteAnimation>();
        return go;
    }
}
