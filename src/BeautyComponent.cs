/*
 * Walks a zombie to the right at speed × 100 units per second with its sprite mirrored, and calls
 * zombie.Dead() once its x passes 500. While attached it listens to delegateDead, and a death with
 * x below 450 spawns a Witch_1012 there with the same index.
 */
using UnityEngine;

[RequireComponent(typeof(Zombie))]
public class BeautyComponent : MonoBehaviour
{


    public static BeautyComponent AttachedToZombie(Zombie zombie)
    {
        BeautyComponent ret = zombie.gameObject.AddComponent<BeautyComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        
        
        ret.Init();
        return ret;
    }

    /// <summary>
    /// Unsubscribes so that the zombie's later deaths no longer call Dead.
    /// </summary>
    void OnDestroy()
    {

        zombie.delegateDead -= Dead;
    }


    private Zombie _zombie;
    private Zombie zombie
    {
        get
        {
            if(_zombie == null)
            {
                _zombie = GetComponent<Zombie>();
            }
            return _zombie;
        }
    }

    private void Init()
    {
        transform.localScale = new Vector3(-1, 1, 1);
        
        zombie.delegateDead += Dead;
    }

    public void Dead()
    {
        if (_zombie.Position.x < 450)
        {
            ZombieAppear.Instance.AppearZombieByPosition(transform.position, ZombieType.Witch_1012, zombie.index);
        }
    }

    private void Move()
    {

        // Example: speed 0.5 at 0.02 s per frame moves 1 unit.
        transform.Translate(zombie.speed * Time.deltaTime * 100, 0 ,0);
        if(zombie.Position.x > 500)
        {
            zombie.Dead();
        }
    }

    private void Update()
    {

        Move();
    }
}
