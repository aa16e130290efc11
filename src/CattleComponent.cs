/*
 * Drops a zombie from the top at a random x, plays Run while it falls, and on reaching y -200
 * switches once to the Attack animation. Each time SpriteAnimation reports the end of an Attack
 * sequence, the Hero takes the zombie's full damage.
 */
using UnityEngine;

public class CattleComponent : MonoBehaviour
{
    public static CattleComponent CattleComponentTo(Zombie zombie)
    {
        var ret = zombie.gameObject.AddComponent<CattleComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        ret.Init();
        return ret;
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

    private SpriteAnimation _spriteAnimation;

    private SpriteAnimation spriteAnimation
    {
        get
        {
            if(_spriteAnimation == null)
            {
                _spriteAnimation = GetComponent<SpriteAnimation>();
            }
            return _spriteAnimation;
        }
    }

    private bool _isEnd = false;
    private void Init()
    {
        _isEnd = false;
        // x is -50..49, because the int Random.Range excludes the upper bound.
        transform.position = new Vector3(UnityEngine.Random.Range(-50, 50), 300, -30);
        spriteAnimation.Play("Run");
    }

    private void EndOfFall()
    {
        //播放攻击动画
        spriteAnimation.Play("Attack");
        // Assigning the delegate replaces any earlier handler on the SpriteAnimation.
        spriteAnimation.delegateSequenceEnd = (string name) =>
        {
            if (name == "Attack")
            {
                Hero.GetHurt(zombie.damage);
            }
        };
    }




    private void Update()
    {
        if (transform.position.y > -200)
        {

            // Example: speed 1 at 0.02 s per frame drops 10 units, so the 500-unit fall takes 50
            // frames.
            transform.Translate(0, -zombie.speed * 5 * Time.deltaTime * 100, 0);
        }else
        {
            if (_isEnd == false)
            {
                // _isEnd latches, so EndOfFall runs only on the first frame below the threshold.
                _isEnd = true;
                EndOfFall();
            }
        }
        

    }
}
