/*
 * Shows a zombie's death and may spawn a drop. On Awake it subscribes ShowDead and then ShowGift
 * to the zombie's delegateDead, so they run in that order on death. OnDestroy removes the same
 * handlers. ShowDead plays a random death sound and takes a corpse object from ZombieFactory by
 * zombie type. It positions the corpse and plays its animation, then hands it back to the factory
 * when the animation, or the fade that follows it, ends. ShowGift rolls for a box or gold drop,
 * and uses a separate table during reward waves. GetDead and DestroyDead must keep the same
 * type-to-factory pairing so each corpse returns through the matching destroy call.
 */
using UnityEngine;

public class ZombieDead : MonoBehaviour
{
    Vector3 _position;
    GameObject _zombieBroken;
    string _frameName;
    Zombie _zombie;
    bool _isNormalDead;
    GameObject _deadSound;
    /// <summary>
    /// Created from the factory on first read and cached after that.
    /// </summary>
    GameObject DeadSound
    {
        get
        {
            if (_deadSound == null)
            {
                _deadSound = ZombieFactory.instance.CreateZombieDieSound();
            }
            return _deadSound;
        }
    }

    GameObject _gift;
    /// <summary>
    /// Relies on the zombie property, which finds the Zombie component on this same GameObject.
    /// </summary>
    void Awake()
    {
        zombie.delegateDead += ShowDead;
        zombie.delegateDead += ShowGift;
    }

    void ShowDead()
    {
        // Cleared here because only GetDead's default branch sets it. Without the reset, a value
        // from an earlier call would carry over.
        _isNormalDead = false;
        // One roll in 0..99 serves every type. Dog and bat get their own sound when roll is 0..9
        // (10%). Small and self-destruct play die-explode when roll is 0..19. Other types play
        // die-burst when roll is 0..9. A dog or bat rolling 10 or more falls to the last branch,
        // where roll < 10 is false, so it stays silent.
        int roll = UnityEngine.Random.Range(0, 100);
		if (zombie.zombieType == ZombieType.Dog_1021 && roll < 10)
        {
            SoundManager.GetInstance().Play("dog_dead", 1f);
		}else if(zombie.zombieType == ZombieType.Bat_1019 && roll < 10)
		{
            SoundManager.GetInstance().Play("bat_dead", 1f);
        }
		else if(zombie.zombieType == ZombieType.Small_1015 || zombie.zombieType == ZombieType.SelfDestruct_1013)		//new sound effect for selfbomb unit
		{
			if(roll < 20)
			{
				SoundManager.GetInstance().Play("die-explode", 1f);
			}
		}
		else
        {
            if (roll < 10)
            {
                SoundManager.GetInstance().Play("die-burst", 1f);
            }
        }
        

        // GetDead must run before _isNormalDead is read below, since it sets the flag.
        GameObject zombieDeadGObject = GetDead(zombie.zombieType);
        SpriteAnimation spriteAnimation = zombieDeadGObject.GetComponent<SpriteAnimation>();
		// Restores a fully opaque white tint before the corpse is shown.
		zombieDeadGObject.GetComponent<Sprite> ().meshWrapper.Color = new Color (1, 1, 1, 1);
        // The snow monster is snapped to the centre of its map cell. Other corpses keep the
        // zombie's x and y, and z follows y: y = -110 gives z = -10.
        if (zombie.zombieType == ZombieType.SnowMonster_1031)
        {
            zombieDeadGObject.transform.position = SetExactlyPosition(zombie.Position);
        }
        else
        {
            zombieDeadGObject.transform.position = new Vector3(zombie.transform.position.x, zombie.transform.position.y, zombie.transform.position.y / 11f);
        }

        string soundName = GetSoundName(zombie.zombieType);

        // Normal corpses play a sequence chosen by attack type. Special corpses play their default
        // sequence.
        if (_isNormalDead)
        {
            spriteAnimation.Play(getNormalDeadFrameName(), SpriteAnimation.PlayMode.Once);
        }
        else
        {
            spriteAnimation.Play();
        }

        // Normal1 to Normal3 stop, fade through SlowDisappear and are released when the fade ends.
        // Fire, Laser and special-corpse sequences are released as soon as they finish.
        spriteAnimation.delegateSequenceEnd = new System.Action<string>((name) =>
        {  
            if (name == "Normal1" || name == "Normal2" || name == "Normal3")
            {                               
                spriteAnimation.Stop();
				zombieDeadGObject.GetComponent<SlowDisappear>().StartDisappearAction(!zombie.localScaleChange);
                zombieDeadGObject.GetComponent<SlowDisappear>().delegateEndOfDead = () =>
                {
                    DestroyDead(zombie.zombieType, zombieDeadGObject);
                };
            }
            else
            {
                DestroyDead(zombie.zombieType, zombieDeadGObject);
            }
           
        });

        // add background shake for unit with random chance, because we have enough time during explode
        if(zombie.zombieType == ZombieType.Bat_1019||zombie.zombieType == ZombieType.Small_1015)      
        {
            // shakeRoll > 80 means 81..99, a 19 in 100 chance.
            int shakeRoll = UnityEngine.Random.Range(0, 100);
            if (shakeRoll > 80)
            {
                BackgroundController.ShakeSmall();
            }
            
        }

        // Self-destruct units always shake the background. Small units only shake on the chance
        // above.
        if (zombie.zombieType == ZombieType.SelfDestruct_1013)
        {
            BackgroundController.ShakeSmall();
        }
    }

    /// <summary>
    /// Converts the world point to grid indices and truncates them to int. It then converts back,
    /// giving the cell's own position, and uses z = y/10.
    /// </summary>
    public Vector3 SetExactlyPosition(Vector2 p)
    {
        p = MapData.XYToIJ(p);
        p = MapData.IJToXY((int)p.x, (int)p.y);
        return new Vector3(p.x, p.y, p.y / 10);
    }

    /// <summary>
    /// Outside reward waves both drop types test the same roll in 0..99. With both rates at 1, a
    /// box needs roll 0..2 and gold needs roll 3..7, so gold's band sits above the box band.
    /// </summary>
    void ShowGift()
    {
        if (ZombieSystemManager.instance.duringRewardWave == true)
        {
            ShowGiftDuringRewardWave();
        }
        else
        {
            int roll = UnityEngine.Random.Range(0, 100);
            if (roll <= 2f * NoticeAndActivityData.materialRatePercent)
            {
                _gift = ZombieFactory.instance.CreateGiftBox();
                _gift.transform.position = new Vector3(zombie.transform.position.x, zombie.transform.position.y, zombie.transform.position.y);
                _gift.GetComponent<ZombieGift>().Init(ZombieGiftType.box, 10);
            }
            else if (roll <= 7 * NoticeAndActivityData.coinsRatePercent)
            {
                            _gift = ZombieFactory.instance.CreateGiftGold();
                _gift.transform.position = new Vector3(zombie.transform.position.x, zombie.transform.position.y, zombie.transform.position.y);
                _gift.GetComponent<ZombieGift>().Init(ZombieGiftType.gold, 10);
            }
            else
            {
                _gift = null;
            }
            if (_gift == null)
            {
                return;
            }
        }
    }

    void ShowGiftDuringRewardWave()
    {
        // roll > 40 means 41..99. The coin count is maxLife/20, truncated: maxLife 250 gives 12.
        // ZombieGift.Init raises 0 to 1.
        int roll = UnityEngine.Random.Range(0, 100);
        if (roll > 40)
        {
            _gift = ZombieFactory.instance.CreateGiftGold();
            _gift.transform.position = new Vector3(zombie.transform.position.x, zombie.transform.position.y, zombie.transform.position.z);
            _gift.GetComponent<ZombieGift>().Init(ZombieGiftType.gold, (int)(zombie.maxLife / 20));
        }
    }

    void OnDestroy()
    {
        zombie.delegateDead -= ShowDead;
        zombie.delegateDead -= ShowGift;
    }

    /// <summary>
    /// Finds the Zombie component on first read and caches it. Awake and OnDestroy both use it.
    /// </summary>
    public Zombie zombie
    {
        get
        {
            if (_zombie == null)
            {
                _zombie = GetComponent<Zombie>();
            }

            return _zombie;
        }
    }

    /// <summary>
    /// Normal types return die-normal1 or die-normal2, since the int Range excludes its upper
    /// bound.
    /// </summary>
    string GetSoundName(ZombieType type)
    {
        switch (type)
        {
            //normal zombie
            case ZombieType.Normal_0_1001:
            case ZombieType.Normal_1_1002:
            case ZombieType.Normal_2_1003:
            case ZombieType.Normal_3_1004:
            case ZombieType.JP_Normal_1001:
            case ZombieType.JP_Normal_1002:
            case ZombieType.JP_Normal_1003:
            case ZombieType.JP_Normal_1004:
            case ZombieType.JP_Normal_1005:
            case ZombieType.JP_Normal_1006:
            case ZombieType.JP_Normal_1007:
			case ZombieType.RU_Normal_1001:
			case ZombieType.RU_Normal_1002:
			case ZombieType.RU_Normal_1003:
			case ZombieType.RU_Normal_1004:
			case ZombieType.RU_Normal_1005:
			case ZombieType.ME_Normal_1001:
			case ZombieType.ME_Normal_1002:
			case ZombieType.ME_Normal_1003:
			case ZombieType.ME_Normal_1004:
			case ZombieType.ME_Normal_1005:
			case ZombieType.ME_Normal_1006:
                return "die-normal" + UnityEngine.Random.Range(1, 3);
            //boom zombie
            case ZombieType.SelfDestruct_1013:
            case ZombieType.Small_1015:
            case ZombieType.Fly_1017:
            case ZombieType.FlyHeavy_1018:
            case ZombieType.Bat_1019:
            case ZombieType.JP_Fly_small_1008:
            case ZombieType.JP_Fly_heavy_1009:
			case ZombieType.RU_Fly_small_1006:
			case ZombieType.RU_Fly_heavy_1007:
                return "die-explode";

            case ZombieType.Summon_1014:
                return "die-summon";

            case ZombieType.Remote_2_1007:
            case ZombieType.Destructive_1009:
            case ZombieType.JP_Remote_2_1011:
			case ZombieType.RU_remote_2_1009:
				return "die-big";

            //Slime zombie
            case ZombieType.AcidWater_1023:
                return "die-acid";
            
            //others
            default:
                return "die-burst";
        }
    }

    /// <summary>
    /// These names are what the sequence-end callback in ShowDead checks. Random.Range(1, 4) yields
    /// Normal1, Normal2 or Normal3.
    /// </summary>
    string getNormalDeadFrameName()
    {
        if (zombie.beAttackType == BeAttackType.Flame)
        {
            return "Fire";
        }
        else if(zombie.beAttackType == BeAttackType.Laser)
        {
            return "Laser";
        }
        else
        {
            return "Normal" + UnityEngine.Random.Range(1, 4);
        }

    }
    

    /// <summary>
    /// Only the default branch marks the death as normal. Summon uses the fly corpse.
    /// </summary>
    GameObject GetDead(ZombieType type)
    {
        switch (type)
        {
            case ZombieType.Beauty_1011:
                return ZombieFactory.instance.CreateDeadBeauty();
            case ZombieType.AcidWater_1023:
                return ZombieFactory.instance.CreateDeadAcidWater();
            case ZombieType.Dragon_1040:
                return ZombieFactory.instance.CreateDeadDragon();
            case ZombieType.SnowMonster_1031:
                return ZombieFactory.instance.CreateDeadSnowMonster();
            case ZombieType.SelfDestruct_1013:
            case ZombieType.Small_1015:
                return ZombieFactory.instance.CreateDeadSmall();
            case ZombieType.Summon_1014:
                return ZombieFactory.instance.CreateDeadFly();
            default:
                _isNormalDead = true;
                return ZombieFactory.instance.CreateDeadNormal();
        }
    }

    /// <summary>
    /// Must mirror GetDead case for case, so a corpse goes back through the destroy method that
    /// matches its create method.
    /// </summary>
    void DestroyDead(ZombieType type, GameObject gObject)
    {
        switch (type)
        {
            case ZombieType.Beauty_1011:
                ZombieFactory.instance.DestroyDeadBeauty(gObject);
                break;
            case ZombieType.AcidWater_1023:
                ZombieFactory.instance.DestroyDeadAcidWater(gObject);
                break;
            case ZombieType.Dragon_1040:
                ZombieFactory.instance.DestroyDeadDragon(gObject);
                break;
            case ZombieType.SnowMonster_1031:
                ZombieFactory.instance.DestroyDeadSnowMonster(gObject);
                break;
            case ZombieType.SelfDestruct_1013:
            case ZombieType.Small_1015:
                ZombieFactory.instance.DestroyDeadSmall(gObject);
                break;
            case ZombieType.Summon_1014:
                ZombieFactory.instance.DestroyDeadFly(gObject);
                break;
            default:
                ZombieFactory.instance.DestroyDeadNormal(gObject);
                break;
        }
    }
}
