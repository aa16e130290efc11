/*
 * Drives one pooled bullet through its life. Each frame, Update calls MakeDamage to apply the gun
 * category's hit rule to the boss, zombies, zombie missiles and enemy or neutral obstacles, then
 * calls IsDestory to end the bullet at the screen bounds or, for machine-gun rounds, on a building
 * cell. Machine-gun rounds travel and stop on their first hit. Flame and laser shots damage every
 * target inside their band or line in one pass. Grenades travel until they reach the touch point's
 * height and then blast an area. A bullet ends by hiding its object, which is what BulletCreater
 * looks for when recycling.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Bullet : BaseMonoBehaviour
{
    /// <summary>
    /// Chooses the texture table, the speed override and which branch of MakeDamage runs.
    /// </summary>
    public GunCategory category;
    [HideInInspector]
    public Vector2 touchPoint;
	public GameObject explosionAnimation;
    public GameObject prefabDoubleHurt;
    /// <summary>
    /// Distance per second along the local up axis; grenades replace it with 800 in Start.
    /// </summary>
    public float speed = 1000;
    [SerializeField]
    public TextureRegion[] textures = new TextureRegion[5];
	private int level;
	/// <summary>
	/// Only range.x is read, as the base 30 of the flame band's half-width.
	/// </summary>
	private Vector2 range;
    private float damage = 10;
    /// <summary>
    /// Meaning depends on category: percent chance of double damage for machine guns, extra band
    /// width and reach for flame, beam width for laser, blast radius for grenades.
    /// </summary>
    private float specialValue = 30;
    private float _t;
    /// <summary>
    /// Set after a flame, laser or grenade pass so those categories damage once per
    /// InitialBulletData call.
    /// </summary>
    private bool _hasMadeDamage = false;
    private List<Obstacle> _obs;
    /// <summary>
    /// Reused per-frame copy of the manager's zombie list.
    /// </summary>
    private List<Zombie> _zombieList;
    private List<ZombieMissile> _missileList;
	private GameObject _collisionAnimation;
	private SpriteAnimation _collision;

    private void Awake()
    {
        // The level is read from the gun slot of the bullet's category, and it picks the texture
        // index in Start.
        level = GameGlobal.GetGunLevel((int)category);
        _t = Time.time;
        _obs = MapData.instance.obstacles;

        _zombieList = new List<Zombie>();
        // Same list object as the manager's, so missiles added or removed later are seen here.
        _missileList = ZombieSystemManager.instance.zombieMissleList;
		touchPoint = GamingTouchManager.GetPoint();

		if(explosionAnimation != null )
		{
			// One impact effect per bullet, created once and moved to each hit point.
			_collisionAnimation = GameObject.Instantiate( explosionAnimation );
			_collision = _collisionAnimation.GetComponent<SpriteAnimation>();
			_collisionAnimation.SetActive( false );
		}
    }

    void Start()
    {
        range = new Vector2(30, 15);

        if (category == GunCategory.MachineGun)
        {
            // Machine-gun textures step every three levels: level 4 gives 4/3 = 1, so textures[1];
            // only levels 0 to 5 pass the check.
            if (level / 3 <= 1)
            {
				sprite.SetImageRegion(textures[level / 3]);
            }
            else
            {
                Debug.LogError("Level is too high: " + level);
            }

        }
        else if (category == GunCategory.GrenadeGun)
        {
            // Grenade textures step every two levels: level 5 gives index 2, the highest allowed.
            if (level / 2 <= 2)
            {
				sprite.SetImageRegion(textures[level / 2]);
            }
            else
            {
                Debug.LogError("Level is too high: " + level);
            }
        }
		
        if (category == GunCategory.GrenadeGun)
        {
			// Runs after the inspector value is loaded, so the serialized speed has no effect for
			// grenades.
			speed = 800.0f;
        }
    }

    /// <summary>
    /// Pooled objects run Awake and Start once, so this reset must happen on each reuse; otherwise
    /// flame, laser and grenade shots stay spent from their last use.
    /// </summary>
    public void InitialBulletData(float damageValue, float specialValue)
    {
        _hasMadeDamage = false;
        this.damage = damageValue;
        this.specialValue = specialValue;
        if (category == GunCategory.GrenadeGun)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }

        BeamGunAnimation ani = gameObject.GetComponent<BeamGunAnimation>();
        if (ani != null)
        {
            StartCoroutine(ani.LaserFireAnimation());
            // The flash is 88 units wide at scale 1, so a specialValue of 176 stretches it to
            // scale 2.
            ani.flash.transform.localScale = new Vector3(this.specialValue / 88f, 1, 1);
        }
    }


    public void MakeDamage()
    {
        // Flame, laser and grenade shots end here on later frames; machine-gun rounds never set
        // the flag and test again every frame.
        if (_hasMadeDamage)
        {
            return;
        }

        // Iterating a copy keeps these loops steady if a Hurt call changes the manager's list.
        _zombieList.Clear();
        foreach (Zombie z in ZombieSystemManager.instance.zombieList)
        {
            _zombieList.Add(z);
        }

        List<Obstacle> obs = new List<Obstacle>();
        foreach (Obstacle o in _obs)
        {
            // Player-camp obstacles are left out, so no category damages them.
            if (o.obstacleData.campType == CampType.Enemy || o.obstacleData.campType == CampType.Neutral)
            {
                obs.Add(o);
            }
        }

        switch (category)
        {
            case GunCategory.MachineGun:
				// The boss is tested first, and a boss hit returns before zombies are considered.
				if ( GameFlag.hadBoss && !GameFlag.bossDestroy )
				{
					if( CheckCollision(BossControl.instance.BossPosition,150,50) )
					{
						BossControl.instance.BossHurt(damage,BeAttackType.Normal);
						
						// Places the effect a quarter of the bullet's height ahead of its centre;
						// a height of 40 gives 10 units.
						_collisionAnimation.transform.position = transform.position + transform.up*(rectangle.Size.y*0.5f)/2f;
						_collisionAnimation.transform.rotation = transform.rotation;
						_collisionAnimation.SetActive( true );
						
						if( _collision!=null )
						{
							_collision.Play("Zombie");
						}
						
						SoundManager.GetInstance().Play( "hit2", 1);
						gameObject.SetActive( false );
						return;
					}
				}

				// A bullet that hits stops there, so it hits one target only.
				for (int i = 0; i < _zombieList.Count; i++)
				{
					if (!_zombieList[i].canBeAttack)
					{
						continue;
					}

					float height = _zombieList[i].rectangle.Size.y;
					float width = _zombieList[i].rectangle.Size.x;
					// Zombie boxes are shrunk by 20 in each dimension, so the round has to overlap
					// more before it counts as a hit.
					if (CheckCollision(_zombieList[i].Position, width - 20, height - 20))
					{
                        float rand = UnityEngine.Random.value;
					    // Random.value is in 0..1, so specialValue 30 gives about a 30% chance;
					    // 100 or more doubles every hit.
					    if (rand * 100 < specialValue)
					    {
						    GameObject d = (GameObject)GameObject.Instantiate(prefabDoubleHurt, _zombieList[i].transform.position + new Vector3(0, 0, -3), transform.rotation);
						    GameObject.Destroy(d, 0.2f);
						    _zombieList[i].Hurt(2 * damage, BeAttackType.Normal, HurtSource.Gun);
					    }
					    else
					    {
						    _zombieList[i].Hurt(damage, BeAttackType.Normal, HurtSource.Gun);
					    }
						
						gameObject.SetActive(false);
						return;
					}
				}

                for (int i = 0; i < _missileList.Count; i++)
                {
                    float height = _missileList[i].rectangle.Size.y;
                    float width = _missileList[i].rectangle.Size.x;
                    if (CheckCollision(_missileList[i].Position, width, height))
                    {
                        //有一定几率造成2倍伤害
                        float rand = UnityEngine.Random.value;
					    if (rand * 100 < specialValue)
					    {
                            // Unlike the zombie case, the double-hit marker appears at the bullet
                            // rather than at the target.
                            GameObject d = (GameObject)GameObject.Instantiate(prefabDoubleHurt, transform.position, transform.rotation);
                            GameObject.Destroy(d, 0.2f);
                            _missileList[i].Hurt(2 * damage);
                        }
                        else
                        {
                            _missileList[i].Hurt(damage);
                        }
						
                        gameObject.SetActive(false);
                        return;
                    }
                }

				
                //建筑物
                for (int i = 0; i < obs.Count; i++)
                {
                    // Obstacles use a plain 30-unit radius from the bullet's centre instead of a
                    // box.
                    if (Vector2.Distance(obs[i].Position, Position) < 30)
                    {
                        float rand = UnityEngine.Random.value;
					    if (rand * 100 < specialValue)
					    {
						    obs[i].GetHurt(2 * damage);
					    }
					    else
					    {
						    obs[i].GetHurt(damage);
					    }
						
						_collisionAnimation.transform.position = transform.position + transform.up*(rectangle.Size.y*0.5f)/2f;
                        _collisionAnimation.transform.rotation = transform.rotation;
						_collisionAnimation.SetActive( true );
						
						if( _collision!=null )
						{
							_collision.Play("Building");
						}
						
						SoundManager.GetInstance().Play( "hit2", 1);
						gameObject.SetActive( false );
                        // break leaves only this loop, so the Translate below still runs this
                        // frame.
                        break;
                    }
                }

                // Movement comes after the hit tests; at speed 1000 and a 0.02 s frame the round
                // advances 20 units.
                transform.Translate(new Vector3(0, speed * Time.deltaTime, 0));
                break;

            case GunCategory.FlameGun:
				if ( GameFlag.hadBoss && !GameFlag.bossDestroy )
				{
					//Boss
					GameObject boss = BossControl.instance.GetBoss();

					float halfWidth = range.x + boss.GetComponent<Rectangle>().Size.x/4 + specialValue;
					// Reach is at least 130 and grows with specialValue beyond that.
					float reach = (specialValue<130) ? 130 : specialValue;

					Vector2 p = BossControl.instance.BossPosition;

					// The reach is measured from the fixed point (0,-220), while the band below
					// uses 220 scaled by MapData.scale.
					if( Vector2.Distance(p, new Vector2(0,-220)) < reach )
					{
						// The product is negative only when p.x lies between the two edges of a
						// band of half-width halfWidth along the shot direction at the target's height.
						if( (p.x-halfWidth - transform.up.x * (p.y+220*MapData.scale) / transform.up.y) * (p.x+halfWidth - transform.up.x * (p.y+220*MapData.scale) / transform.up.y) < 0 )
						{
							BossControl.instance.BossHurt(damage,BeAttackType.Flame);
						}
					}
				}

				for (int k = 0; k < _zombieList.Count; k++)
                {
						if (!_zombieList[k].canBeAttack)
						{
							continue;
						}

						float reach = (specialValue<130) ? 130 : specialValue;
						// For an 80-wide zombie the half-width is 30 + 30 + 20 = 80.
						float halfWidth = range.x + 30 + _zombieList[k].rectangle.Size.x/4;
					
						if( Vector2.Distance(_zombieList[k].Position, new Vector2(0,-220)) < reach )
						{
							// With up = (0,1), the band's centre x is 0, so halfWidth 80 and x 50
							// give (-30)(130) < 0, a hit; x 90 gives (10)(170) > 0, a miss.
							if( (_zombieList[k].Position.x-halfWidth - transform.up.x * (_zombieList[k].Position.y+220*MapData.scale) / transform.up.y) * (_zombieList[k].Position.x+halfWidth - transform.up.x * (_zombieList[k].Position.y+220*MapData.scale) / transform.up.y) < 0 )
							{
								_zombieList[k].Hurt(damage, BeAttackType.Flame, HurtSource.Gun);
							}
						}
                 }
					
				
                // Missiles have no canBeAttack check and are hit whenever they fall in the band.
                for (int k = 0; k < _missileList.Count; k++)
                {
					float reach = (specialValue<130) ? 130 : specialValue;
					float halfWidth = range.x + 30 + _missileList[k].rectangle.Size.x/4;
					
					if( Vector2.Distance(_missileList[k].Position, new Vector2(0,-220)) < reach )
					{
						if( (_missileList[k].Position.x-halfWidth - transform.up.x * (_missileList[k].Position.y+220*MapData.scale) / transform.up.y) * (_missileList[k].Position.x+halfWidth - transform.up.x * (_missileList[k].Position.y+220*MapData.scale) / transform.up.y) < 0 )
						{
							_missileList[k].Hurt(damage);
						}
					}
                }

                for (int k = 0; k < obs.Count; k++)
                {
					float reach = (specialValue<130) ? 130 : specialValue;
					float halfWidth = range.x + 30 + obs[k].rectangle.Size.x/4;
					
					if( Vector2.Distance(obs[k].Position, new Vector2(0,-220)) < reach )
					{
						if( (obs[k].Position.x-halfWidth - transform.up.x * (obs[k].Position.y+220*MapData.scale) / transform.up.y) * (obs[k].Position.x+halfWidth - transform.up.x * (obs[k].Position.y+220*MapData.scale) / transform.up.y) < 0 )
						{
							obs[k].GetHurt(damage);
						}
					}
                }
				
                // Flame damage is a single pass, and the object is hidden right away.
                _hasMadeDamage = true;
				gameObject.SetActive(false);
                break;

            case GunCategory.LaserGun:
				if ( GameFlag.hadBoss && !GameFlag.bossDestroy ) 
				{
					GameObject boss = BossControl.instance.GetBoss();
					// The beam's effective width grows with specialValue; a hit needs the target's
					// centre within half of this width.
					float width = boss.GetComponent<Rectangle>().Size.x/4 + specialValue;
					
					if( GetDistanceToLine(BossControl.instance.BossPosition) < width/2 )
					{
						BossControl.instance.BossHurt(damage,BeAttackType.Laser);
					}
					
				}

				for (int k = 0; k < _zombieList.Count; k++)
                {
					if (!_zombieList[k].canBeAttack)
					{
						continue;
					}

					float width = _zombieList[k].rectangle.Size.x/4 + specialValue;
					// The laser has no reach limit, so every target near the full line is hit. For
					// a size.x of 80 and specialValue 40, the width is 60 and the limit is 30.
					if( GetDistanceToLine(_zombieList[k].Position) < width/2 )
					{
						_zombieList[k].Hurt(damage, BeAttackType.Laser, HurtSource.Gun);	
					}
                }

                for (int k = 0; k < _missileList.Count; k++)
                {
					float width = _missileList[k].rectangle.Size.x/4 + specialValue;
					if( GetDistanceToLine(_missileList[k].Position) < width/2 )
					{
						_missileList[k].Hurt(damage);	
					}
                }

                for (int k = 0; k < obs.Count; k++)
                {
						float width = obs[k].rectangle.Size.x/4 + specialValue;
						if( GetDistanceToLine(obs[k].Position) < width/2 )
						{
							obs[k].GetHurt(damage);
						}
                }
                // The laser object is not hidden here; it stays visible until IsDestory ends it.
                _hasMadeDamage = true;
                break;

            case GunCategory.GrenadeGun:
                transform.Translate(new Vector3(0, speed * Time.deltaTime, 0));
                // The blast triggers by height only. For touchPoint.y 100, a grenade at y 90
                // moving 16 units reaches 106 and explodes that frame.
                if (Position.y - touchPoint.y >= 0)
                {
					// The visual radius is specialValue + 25 and is drawn at the grenade's own
					// position, while the damage below is centred on touchPoint.
					ExplosionPoolManager.instance.CreateExplosion(transform.position, specialValue+25);
					
					for (int k = 0; k < _zombieList.Count; k++)
					{
						// Zombies of type Miner_1022 are hit even while canBeAttack is false.
						if( !_zombieList[k].canBeAttack && !(_zombieList[k].zombieType == ZombieType.Miner_1022) )
						{
							continue;
						}

						// Zombies count as hit once their centre is within specialValue plus half
						// their width.
						if (Vector2.Distance(touchPoint, _zombieList[k].Position) < specialValue + _zombieList[k].rectangle.Size.x/2 )
						{
							_zombieList[k].Hurt(damage, BeAttackType.Hurl, HurtSource.Gun);	
						}
					}
					
					for (int m = 0; m < _missileList.Count; m++)
					{
						// Missiles, the boss and obstacles use specialValue alone as the radius.
						if (Vector2.Distance(touchPoint, new Vector2(_missileList[m].transform.position.x, _missileList[m].transform.position.y)) < specialValue)
						{
							_missileList[m].Hurt(damage);
						}
					}
					
					if( GameFlag.hadBoss && !GameFlag.bossDestroy ) 	
					{
						if( Vector2.Distance(touchPoint,BossControl.instance.BossPosition) < specialValue  )
						{
							BossControl.instance.BossHurt(damage, BeAttackType.Normal);
						}
					}
					
					for (int k = 0; k < obs.Count; k++)
					{
						if ( Vector2.Distance(touchPoint, obs[k].Position) < specialValue)
						{
							obs[k].GetHurt(damage);
						}
					}
					
                    _hasMadeDamage = true;
                    gameObject.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Returns the perpendicular distance from p to the line through (0,-220) along the unit vector
    /// up. With up = (0,1) it is |p.x|; with up = (0.6,0.8) and p = (0,0) it is |-132| = 132.
    /// </summary>
    private float GetDistanceToLine(Vector2 p)
    {
        return Mathf.Abs(transform.up.y * p.x - transform.up.x * p.y -220 * transform.up.x);
    }

    /// <summary>
    /// Only reports whether the bullet should end; Update does the hiding.
    /// </summary>
    public bool IsDestory()
    {
        Vector2 bulletPos = Position;

        if (category == GunCategory.MachineGun)
        {
            // Machine-gun rounds are judged at their tip, a quarter of their height ahead of the
            // centre.
            bulletPos = Position + (Vector2)transform.up * rectangle.Size.y / 2 / 2;
        }

        // x is bounded by a fixed 427, while y is bounded by 240 scaled by MapData.scale.
        if (bulletPos.x > 427 || bulletPos.y > 240 * MapData.scale || bulletPos.x < -427 || bulletPos.y < -240 * MapData.scale)
        {
            return true;
        }

        Vector2 ij = MapData.XYToIJ(bulletPos);
        if (category == GunCategory.MachineGun && MapData.instance.GetCellStatus((int)ij.x, (int)ij.y) == CellStatus.Building)
        {
			// The building impact effect and sound play only when an explosion prefab was
			// assigned.
			if( explosionAnimation != null )
			{
				_collisionAnimation.transform.position = transform.position + transform.up*(rectangle.Size.y*0.5f)/2f;
                _collisionAnimation.transform.rotation = transform.rotation;
				_collisionAnimation.SetActive( true );
				
				if( _collision!=null )
				{
					_collision.Play("Building");
				}
				
				SoundManager.GetInstance().Play( "hit2", 1);
			}
            return true;
        }
        return false;
    }

    private bool CheckCollision(Vector2 p, float w, float h)
    {
        // Estimates where the round was one frame ago, so a target passed between two frames is
        // still caught.
        Vector2 lastPostion = Position - Time.deltaTime * speed * (Vector2)transform.up;

        float top = Position.y + transform.up.y *(rectangle.Size.y*0.5f)/2f;

        // A hit needs p within half of (w + 2 × bullet width) of the firing line, and p's y
        // strictly between last frame's y and the tip. At speed 1000 and 0.02 s, that y window is
        // about 20 units plus the tip offset.
        if (GetDistanceToLine(p) < (w + rectangle.Size.x * 2) / 2 && p.y > lastPostion.y && p.y < top)
        {
            return true;
        }
		return false;
    }

    void Update()
    {
        // Damage is applied before the bounds check, so a round leaving the screen this frame can
        // still hit something.
        MakeDamage();

        if (IsDestory())
        {
			gameObject.SetActive(false);
        }
    }
}
