using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One enemy unit: its stats, its life and the events the behaviour components hang on.
/// Units come from ZombieFactory and go back to it when they die.
/// </summary>
public class Zombie : BaseMonoBehaviour
{
    /// <summary>
    /// Seconds between two hits while attacking.
    /// </summary>
    public const float ATTACK_INTERVAL = 1f;

    public ZombieType zombieType;
    public int index = 1;
    public float life;
    public float maxLife;
    public float damage;
    public float speed;
    public float speedNormal;
    public float frameRate = 10f;
    public int sizeX = 1;
    public int sizeY = 1;
    public float offset;
    public bool attackFront;
    /// <summary>
    /// True while the unit walks; LoopAttack clears it and a new path sets it again.
    /// </summary>
    public bool canAttack = true;
    public bool canBeAttack = true;
    public bool continuousAttack = true;
    public bool isFly;
    public bool localScaleChange;
    public BeAttackType beAttackType;
    public List<Sprite> sprites = new List<Sprite>();

    public Action delegateDead;
    public Action delegateHurt;
    public Action delegateAttack;
    public Action delegateOnActiveFlase;
    public Action<bool> delegateAttackAnimation;
    public Action delegateUpdate;

    private Action _prefabDead;
    private Action _prefabHurt;
    private Action _prefabAttack;
    private bool _isAttacking;
    private bool _isPaused;
    private bool _isDead;
    private float _attackTimer;

    /// <summary>
    /// Gives the unit the stats of its data row and a fresh life. The first call keeps the
    /// handlers of the unit's own parts; later calls (a unit taken again from the pool) drop
    /// every handler added since.
    /// </summary>
    public void InitData(ZombieProperty property)
    {
        if (_prefabDead == null && _prefabHurt == null && _prefabAttack == null)
        {
            _prefabDead = delegateDead;
            _prefabHurt = delegateHurt;
            _prefabAttack = delegateAttack;
        }
        else
        {
            delegateDead = _prefabDead;
            delegateHurt = _prefabHurt;
            delegateAttack = _prefabAttack;
        }
        delegateOnActiveFlase = null;
        delegateAttackAnimation = null;
        delegateUpdate = null;
        zombieType = property.type;
        index = property.index;
        maxLife = property.life;
        life = maxLife;
        damage = property.damage;
        speedNormal = property.speed;
        speed = speedNormal;
        frameRate = property.frameRate;
        attackFront = false;
        canAttack = true;
        canBeAttack = true;
        continuousAttack = true;
        isFly = false;
        localScaleChange = false;
        offset = 0;
        beAttackType = BeAttackType.Normal;
        _isAttacking = false;
        _isPaused = false;
        _isDead = false;
        transform.localScale = new Vector3(1, 1, 1);
        for (int i = 0; i < sprites.Count; i++)
        {
            sprites[i].meshWrapper.Color = Color.white;
        }
    }

    /// <summary>
    /// Takes damage. At zero life the kill is counted (and the combo for a gun kill) and the unit
    /// dies.
    /// </summary>
    public void Hurt(float hurt, BeAttackType type, HurtSource source)
    {
        if (_isDead)
        {
            return;
        }
        beAttackType = type;
        life -= hurt;
        if (delegateHurt != null)
        {
            delegateHurt();
        }
        if (life <= 0)
        {
            GameGlobal.killZombieAmount++;
            NoticeAndActivityData.killZombieTotalAmount++;
            if (isFly)
            {
                NoticeAndActivityData.killZombieFlyAmount++;
            }
            if (source == HurtSource.Gun)
            {
                GamingUIControler.CaculateCombo(GameGlobal.currentGunCategory);
            }
            Dead();
        }
    }

    /// <summary>
    /// Raises delegateDead, then leaves the battle and goes back to the factory.
    /// </summary>
    public void Dead()
    {
        if (_isDead)
        {
            return;
        }
        _isDead = true;
        if (delegateDead != null)
        {
            delegateDead();
        }
        ZombieFactory.instance.DestroyZombie(zombieType, this);
    }

    /// <summary>
    /// Stops walking and attacks on a timer: the attack animation starts now, the first hit
    /// lands after ATTACK_INTERVAL. A unit that does not attack continuously hits once.
    /// </summary>
    public void LoopAttack()
    {
        canAttack = false;
        _isAttacking = true;
        _attackTimer = 0;
        if (delegateAttackAnimation != null)
        {
            delegateAttackAnimation(attackFront);
        }
    }

    /// <summary>
    /// Back to normal speed, animation rate and colour after a hit.
    /// </summary>
    public void ResetData()
    {
        if (speed != 0)
        {
            speed = speedNormal;
        }
        GetComponent<SpriteAnimation>().frameDuration = 1f / frameRate;
        for (int i = 0; i < sprites.Count; i++)
        {
            sprites[i].meshWrapper.Color = Color.white;
        }
    }

    /// <summary>
    /// Freezes the unit: no walking, no animation, no attacks until Resume.
    /// </summary>
    public void Pause()
    {
        _isPaused = true;
        speed = 0;
        GetComponent<SpriteAnimation>().Stop();
    }

    public void Resume()
    {
        _isPaused = false;
        speed = speedNormal;
        GetComponent<SpriteAnimation>().Resume();
    }

    /// <summary>
    /// Called by the factory when the unit goes back to the pool.
    /// </summary>
    public void Deactivate()
    {
        _isAttacking = false;
        if (delegateOnActiveFlase != null)
        {
            delegateOnActiveFlase();
        }
        delegateOnActiveFlase = null;
        gameObject.SetActive(false);
    }

    private void Update()
    {
        if (delegateUpdate != null)
        {
            delegateUpdate();
        }
        if (canAttack)
        {
            _isAttacking = false;
        }
        if (!_isAttacking || _isPaused)
        {
            return;
        }
        _attackTimer += Time.deltaTime;
        if (_attackTimer >= ATTACK_INTERVAL)
        {
            _attackTimer = 0;
            if (!continuousAttack)
            {
                _isAttacking = false;
            }
            if (delegateAttack != null)
            {
                delegateAttack();
            }
        }
    }
}
