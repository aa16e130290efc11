/*
 * Flies a zombie along a random cubic Bezier curve from its spawn point down to a random target
 * near the bottom, then bobs it up and down with iTween. On each frame it is at or below the
 * target height, it shows the attack effect and hurts the Hero. Leaving the play area kills it
 * with a 1000-point hit. The iTween motion is paused while the zombie's speed is zero and resumed
 * when it moves again.
 */
using UnityEngine;

[RequireComponent(typeof(Zombie))]
public class BlackBatComponent : BaseMonoBehaviour
{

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

    private Bezier _bezier;
    
    private Vector3 _targetPosition;

    private SpriteAnimation _attackEffect;

    private float _curveTime = 0f;

    private bool _isArriveTarget = false;

    private Vector3 _lastPosition;

    public static BlackBatComponent AttachedTo(Zombie zombie)
    {
        var ret = zombie.gameObject.AddComponent<BlackBatComponent>();
        zombie.isFly = true;
        zombie.delegateOnActiveFlase += () => {
            Destroy(ret);
        };
        ret.Init();
        return ret;
    }

    void OnDestroy()
    {
        
        iTween.Stop(gameObject);
    }

    private void Init()
    {
        // The int overload of Random.Range excludes the upper bound, so the target x is -80..79
        // and y is -170..-151. Both control points lie within ±300 by ±200 at z -50.
        _targetPosition = new Vector3(UnityEngine.Random.Range(-80, 80), UnityEngine.Random.Range(-170, -150), -150);
        _lastPosition = transform.position;
        _bezier = new Bezier(transform.position,
            new Vector3(UnityEngine.Random.Range(-300, 300), UnityEngine.Random.Range(-200, 200), -50),
            new Vector3(UnityEngine.Random.Range(-300, 300), UnityEngine.Random.Range(-200, 200), -50),
            _targetPosition);
        _curveTime = 0;
        // Reading attackEffect here creates the effect, parks it on the target and keeps it hidden
        // until the first attack.
        attackEffect.transform.position = _targetPosition;
        attackEffect.gameObject.SetActive(false);
    }


    private SpriteAnimation attackEffect
    {
        get
        {
            if(_attackEffect == null)
            {
                // Created once per component; it hides itself each time a sequence ends.
                _attackEffect = ZombieFactory.instance.CreateBlackBatAttackEffect().GetComponent<SpriteAnimation>();

                _attackEffect.delegateSequenceEnd = (string name) =>
                {
                    _attackEffect.gameObject.SetActive(false);
                };
                

            }
            return _attackEffect;
        }
    }

    private void Move()
    {
        
        if(_isArriveTarget == false)
        {
            
            // Example: speed 0.5 at 0.02 s per frame advances the curve parameter by 0.02.
            _curveTime += Time.deltaTime * zombie.speed  * 2;
            transform.position = _bezier.GetPointAtTime(_curveTime);
            // Points the sprite's up axis from the new position back toward the previous one, that
            // is, against the direction of travel.
            transform.up = new Vector3(-transform.position.x + _lastPosition.x, -transform.position.y + _lastPosition.y, 0);

            _lastPosition = transform.position;
            // _isArriveTarget latches, so Bezier stepping stops and the iTween loop takes over.
            if(transform.position.y <= _targetPosition.y)
            {
                _isArriveTarget = true;
                Attack();
            }
            
        }
        
    }

    private void Attack()
    {
        // Rises 150 units and returns, each leg lasting zombie.speed seconds, looping.
        iTween.MoveBy(gameObject, iTween.Hash("y",  150 , "looptype", iTween.LoopType.pingPong, "time", zombie.speed));
    }


    private bool _itweenPause = false;

    private void Update()
    {
        // The flag makes Pause and Resume run once per change of speed rather than every frame.
        if (zombie.speed == 0 && _itweenPause == false)
        {
            _itweenPause = true;
            iTween.Pause(gameObject);
        }
        else if(zombie.speed != 0 && _itweenPause == true)
        {
            _itweenPause = false;
            iTween.Resume(gameObject);
        }


        Move();
        // This test does not depend on _isArriveTarget, so the damage repeats on every frame at or
        // below the target; damage 10 hurts 3 per frame.
        if(transform.position.y <= _targetPosition.y)
        {
            attackEffect.gameObject.SetActive(true);
            attackEffect.Play();
            Hero.GetHurt(zombie.damage * 0.3f);
        }
        if(zombie.Position.x < -600 || zombie.Position.x > 600 || zombie.Position.y < -400)
        {
            zombie.Hurt(1000, BeAttackType.Normal, HurtSource.Others);
        }
    }
}
