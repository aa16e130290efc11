/*
 * Drives one weapon of the machine, grenade, flame or laser category. InitialData builds its stats
 * from table data, quality, upgrade and tech levels, titles and weather. Fire and StopFire only
 * switch effects and the held flag, while Update spends energy and spawns bullets at the fire
 * rate. Machine and grenade guns empty a clip and wait reloadRate seconds in ReloadMachineGun,
 * with _isReloading blocking both firing and a second reload. Flame and laser guns refill bit by
 * bit through Reload. The shared GamingStaticData.ammoCostPercent scales the energy cost of every
 * shot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(Sprite))]
public class Gun : BaseMonoBehaviour
{
    public GunCategory category;
    public BulletCreater bulletCreater;
    public List<TextureRegion> gunFightTexture;
    public List<TextureRegion> gunIconTexture;

    public float powerValue;
    public GameObject fireBullet;
    public GunTextureData gunPropertyData;
    //gun data
    [HideInInspector]
    public float energy = 120;//define it as the current gun energy

    public float fireRate = 1f;
    /// <summary>
    /// Means seconds of reload wait for machine and grenade guns, but energy refilled per second
    /// for flame and laser guns. That is why every modifier divides it for one group and multiplies
    /// it for the other.
    /// </summary>
    public float reloadRate;
    public int clipSize = 120;
    public float specialValue;
    public float ammoCost;
    public float damage;

    #region private variable

    /// <summary>
    /// Largest random spread added to a burst bullet's direction; CreateOneBullet ramps up to it,
    /// and weather scales it for the machine gun.
    /// </summary>
    private float _offset = 0.15f;
    private bool _isReloading;
    /// <summary>
    /// Fire sets this even while reloading, so a trigger held through a reload resumes firing when
    /// the wait ends.
    /// </summary>
    private bool _isFiring;//used to stop reloading when firing
    private float _lastFireTime;
    private bool _hasStrengthen;
    private bool _isUsingTitle;

    /// <summary>
    /// Lets the reward-wave boost in Update apply only once.
    /// </summary>
    private bool _bonusWaveBegin;

    private float _fireBeginTime;
    private float _lastBulletTime;

    #endregion

    private void Awake()
    {
        _bonusWaveBegin = false;
        _isFiring = false;
        // The handler is static, so it is still called while this object is inactive, which is how
        // ChangeGun can reactivate it; OnDestroy removes it.
        GamingUIControler.delegateOnChangeGun += ChangeGun;
    }

    // Use this for initialization
    void Start()
    {
        InitialData();

        if (category == GunCategory.FlameGun)
        {
            ParticleSystem gunFire = fireBullet.GetComponent<ParticleSystem>();
            // Scales the effect by specialValue / 300, e.g. 150 halves both lifetime and particle
            // count; the lifetime also sets how long Update lets the flame linger.
            gunFire.startLifetime = specialValue * gunFire.startLifetime / 300f;
            gunFire.maxParticles = (int)(specialValue * gunFire.maxParticles / 300f);
        }

        if (GameGlobal.selectedTask.limitedBullet)
        {
            // Flame and laser guns then regain nothing through Reload, and machine or grenade
            // reload waits become zero seconds.
            reloadRate = 0;
        }
    }

    private void ChangeGun(GunCategory selected)
    {
        if (selected != category)
        {
            return;
        }

        switch (selected)
        {
            case GunCategory.MachineGun:
            case GunCategory.GrenadeGun:
                SoundManager.GetInstance().Play("bullet_reload_ok",.3f);
                break;
            case GunCategory.FlameGun:
            case GunCategory.LaserGun:
                SoundManager.GetInstance().Play("energy_full", 0.1f);
                break;
        }
        gameObject.SetActive(true);
        // Unity stops a deactivated object's coroutines, so a pending reload is started again with
        // its full wait; otherwise _isReloading would stay true and block firing.
        if (_isReloading)
        {
            GamingUIControler.ShowGunEnergy(category, 0, reloadRate);
            StartCoroutine(ReloadMachineGun());
        }
    }


    private void SetGundata()
    {
        // Resets the six stats to table values before InitialData scales them.
        damage = gunPropertyData.data.damage;
        fireRate = gunPropertyData.data.fireRate;
        reloadRate = gunPropertyData.data.reload;
        clipSize = gunPropertyData.data.clipSize;
        specialValue = gunPropertyData.data.speciality;
        ammoCost = gunPropertyData.data.ammoCost;
    }

    public void InitialData()
    {
        SetGundata();

        // This task skips quality, level, tech, sprite, power value and the activity damage bonus,
        // and uses only the fixed boost in SetZeroLevelGunData.
        if (GameGlobal.currentTaskID == 101100)
        {
            SetZeroLevelGunData();
        }
        else
        {
            int quality;
            int level;
            if (GameGlobal.isTest)
            {
                quality = DataForTest.gunTestQualities[(int)category];
                level = DataForTest.gunTestLevels[(int)category];
            }
            else
            {
                quality = UserInformation.GetGunQualityByUid(GameGlobal.currentGunsUId[(int)category]);
                level = GameGlobal.GetGunLevel((int)category);
            }

            // Quality adds 50% damage per step, e.g. quality 2 gives 1 + 0.5 * 2 = 2x; upgrade
            // level then adds to specialValue linearly and to damage by a percent per level.
            damage = damage * (1f + 0.5f * quality);
            specialValue = specialValue + StaticData.gunUpgradeSpecialAdd[(int)category] * level;
            damage = damage * (1f + StaticData.gunUpgradeAddPercent * level);

            if (category == GunCategory.MachineGun || category == GunCategory.GrenadeGun)
            {
                // Tech levels come from weaponLevel[category, n], with column 0 damage, 1 fire
                // rate, 2 clip size, 3 reload and 4 special value.
                reloadRate = reloadRate / (1f + StaticData.gunTecAddPercent * UserInformation.weaponLevel[(int)category, 3]);
            }
            else
            {
                reloadRate = reloadRate * (1f + StaticData.gunTecAddPercent * UserInformation.weaponLevel[(int)category, 3]);
            }
            // Truncated to an int after scaling, e.g. 120 * 1.15 gives 138.
            clipSize = (int)(clipSize * (1f + StaticData.gunTecAddPercent * UserInformation.weaponLevel[(int)category, 2]));
            fireRate = fireRate * (1f + StaticData.gunTecAddPercent * UserInformation.weaponLevel[(int)category, 1]);
            specialValue = specialValue * (1f + StaticData.gunTecAddPercent * UserInformation.weaponLevel[(int)category, 4]);
            damage = damage * (1f + StaticData.gunTecAddPercent * UserInformation.weaponLevel[(int)category, 0]);

            // Levels 0 and 1 both use the first texture, and level n uses entry n - 1.
            if (level == 0)
            {
                sprite.SetImageRegion(gunFightTexture[0]);
            }
            else
            {
                sprite.SetImageRegion(gunFightTexture[level - 1]);
            }
            powerValue = gunPropertyData.data.GetPowerValueI(level, quality);
        }

        // The gun starts full, using the final clip size.
        energy = clipSize;

        //title passive data
        if (GameGlobal.helpTitle == TitleType.Soldier)
        {
            // The help title and the using title each multiply fireRate, so both being
            // Soldier stacks the bonus. Index [0,0] is the base percent and [0,1] is added
            // per level above 1.
            fireRate *= (1 + ConstantData.titlePassiveData[0, 0] / 100 + (GameGlobal.helpTitleLevel - 1) * ConstantData.titlePassiveData[0, 1] / 100);
        }

        if (GameGlobal.usingTitle == TitleType.Soldier)
        {
            fireRate *= (1 + ConstantData.titlePassiveData[0, 0] / 100 + (GameGlobal.usingTitleLevel - 1) * ConstantData.titlePassiveData[0, 1] / 100);
        }

        //weather addition
        switch (category)
        {
            case GunCategory.LaserGun:
                damage *= GameGlobal.weatherAddition[0];
                break;
            case GunCategory.FlameGun:
                // Only the part above 170 is scaled, e.g. 270 with a factor of 1.2 gives 100 * 1.2
                // + 170 = 290.
                specialValue = (specialValue - 170f) * GameGlobal.weatherAddition[1] + 170;
                break;
            case GunCategory.MachineGun:
                _offset *= GameGlobal.weatherAddition[2];
                break;
        }

        if (GameGlobal.currentTaskID != 101100)
        {
            damage *= NoticeAndActivityData.damageAddPercent;
        }
    }

    //数据偏差修改方法
    private void SetZeroLevelGunData()
    {
        // Clip size grows as if by five tech levels, the machine or grenade reload wait shrinks
        // by the same factor, and the flame or laser refill rate grows by it.
        clipSize = (int)(clipSize * (1f + StaticData.gunTecAddPercent * 5f));
        if (category == GunCategory.MachineGun || category == GunCategory.GrenadeGun)
        {
            reloadRate = reloadRate / (1 + StaticData.gunTecAddPercent * 5f);
        }
        else
        {
            reloadRate = reloadRate * (1 + StaticData.gunTecAddPercent * 5f);
        }
    }

    public IEnumerator TitleStrengthenCorutine()
    {
        // If the clip is empty while the trigger is held, firing restarts before the refill, but
        // only for a first touch above y = -140.
        if (energy < ammoCost && _isFiring)
        {
            if (TouchWrapper.GetTouchPositionByIndex(0).y > -140f)
            {
                Fire();
            }
        }

        energy = clipSize;

        if (category == GunCategory.MachineGun || category == GunCategory.GrenadeGun)
        {
            GamingUIControler.ShowGunEnergy(category, 0, 0.3f);
        }
        else
        {
            GamingUIControler.ShowGunEnergy(category, 1, 0.3f);
            Fire();
        }

        // During the buff, shots cost no energy because Update multiplies the cost by
        // ammoCostPercent.
        fireRate = (ConstantData.addRatePercent + 1f) * fireRate;//设置射速提升
        GamingStaticData.ammoCostPercent = 0;

        // Base duration plus one step per help-title level above 1.
        yield return new WaitForSeconds(ConstantData.titleInitiativeData[0, 0] + (GameGlobal.helpTitleLevel - 1) * ConstantData.titleInitiativeData[0, 1]);

        // Dividing by the same factor undoes only the buff, so the reward-wave doubling made
        // meanwhile is kept. ammoCostPercent is then set to 1 whatever it was before.
        fireRate /= ConstantData.addRatePercent + 1;
        GamingStaticData.ammoCostPercent = 1;
    }

    /// <summary>
    /// 弹药全满
    /// </summary>
    public void FullEnergy()
    {
        energy = clipSize;

        // Machine and grenade guns pass 0 and the others 1 as the fraction, although both refill
        // fully.
        if (category == GunCategory.MachineGun || category == GunCategory.GrenadeGun)
        {
            GamingUIControler.ShowGunEnergy(category, 0, 0.3f);
        }
        else
        {
            GamingUIControler.ShowGunEnergy(category, 1, 0.3f);
        }
    }

    public void Fire()
    {
        MusicManager.GetInstance().SetMusicVolume(0.2f);
        // Only effects and the held flag are set here; Update spawns the bullets while _isFiring
        // stays true, and _fireBeginTime restarts the spread ramp in CreateOneBullet.
        _fireBeginTime = Time.time;
        _isFiring = true; //mark it while touchdown
        // During a reload only the flag is kept, so ReloadMachineGun can call Fire when the wait
        // ends.
        if (_isReloading)
        {
            return;
        }
        if (fireBullet != null)
        {
            fireBullet.SetActive(true);
            if (audio != null && !SoundManager._isSoundClose)
            {
                audio.Play();
                audio.loop = true;
            }
            if (fireBullet.audio != null)
            {
                fireBullet.audio.mute = SoundManager._isSoundClose;
            }
        }
        if (category == GunCategory.MachineGun)
        {
            GamingUIControler.ShowGunShell(true);
        }
    }

    public void StopFire(bool isFiring = false)
    {
        if (fireBullet != null)
        {
            fireBullet.SetActive(false);//just for FlameGun
        }

        if (audio != null)
        {
            audio.loop = false;
        }
        GamingUIControler.ShowGunShell(false);

        // Effects always switch off, and the rest runs only when the flag would change. Machine
        // and grenade guns take isFiring as the new flag, so Update's StopFire(true) on an empty
        // clip keeps a held trigger marked through the reload; other guns always clear it.
        if (_isFiring == isFiring)
        {
            return;
        }

        if (category == GunCategory.MachineGun)
        {
            SoundManager.GetInstance().Play("bullet_consume", 1f);
        }

        if (category == GunCategory.MachineGun || category == GunCategory.GrenadeGun)
        {
            _isFiring = isFiring;    //mark it while touch up
        }
        else
        {
            _isFiring = false;
        }

        if (category == GunCategory.FlameGun)
        {
            SoundManager.GetInstance().Stop();
            ParticleSystem gunFire = fireBullet.GetComponent<ParticleSystem>();
            // Removes flames already emitted so the fire vanishes at once.
            gunFire.Clear();
        }

        if (!SoundManager._isSoundClose)
        {
            // Brings back the music that Fire lowered to 0.2.
            StartCoroutine(MusicManager.GetInstance().MusicAppear(1f));
        }
    }

    //use on flamegun and laser gun
    public void Reload()
    {
        // Refill follows frame time, e.g. 30 per second over a 0.02 s frame adds 0.6, and is
        // clamped at clipSize. Machine and grenade guns refill in ReloadMachineGun instead.
        if (category == GunCategory.FlameGun || category == GunCategory.LaserGun)
        {
            if (energy < clipSize)
            {
                energy += reloadRate * Time.deltaTime;
                if (energy > clipSize)
                {
                    energy = clipSize;
                }
                if (gameObject.activeSelf)
                {
                    GamingUIControler.ShowGunEnergy(category, energy / clipSize, reloadRate);
                }
            }
        }

    }

    void Update()
    {
        // ReloadMachineGun sets _isReloading before its first yield, so only one reload starts;
        // flame and laser guns re-enter this block on every frame while low.
        if (energy < ammoCost && !_isReloading) //while the gun's energy less the value it need to launch attack
        {
            GamingUIControler.ShowGunEnergy(category, 0, reloadRate);
            if (category == GunCategory.MachineGun || category == GunCategory.GrenadeGun)
            {
                StartCoroutine(ReloadMachineGun());
            }
            else
            {
                TipsWordsView.GetInstance().Show("Your energy is too low!", TipsColor.Red);
            }

            if (category == GunCategory.FlameGun)
            {
                // Waits one particle lifetime after the last shot so flames already emitted can
                // finish.
                if (Time.time - _lastFireTime > fireBullet.GetComponent<ParticleSystem>().startLifetime)
                {
                    StopFire(false);
                }
            }
            else
            {
                StopFire(true);
            }
        }
        // One shot per 1 / fireRate seconds, e.g. fireRate 4 fires every 0.25 s, and only with at
        // least ammoCost energy.
        if (_isFiring && energy >= ammoCost && Time.time - _lastFireTime > 1 / fireRate)
        {
            energy -= ammoCost * GamingStaticData.ammoCostPercent;//reduce the energy
            GamingUIControler.ShowGunEnergy(category, energy / clipSize, reloadRate);
            //initiate variance
            bulletCreater.Direction = transform.up;
            if (category == GunCategory.MachineGun || category == GunCategory.GrenadeGun)
            {
                // Machine and grenade guns fire a burst of spread bullets; other guns fire one
                // bullet straight along transform.up.
                StartCoroutine(CoroutineOnMulShot());
            }
            else
            {
                bulletCreater.CreateBullet().GetComponent<Bullet>().InitialBulletData(damage, specialValue);//create bullet or shell
            }
            _lastFireTime = Time.time;
        }
        if (!_bonusWaveBegin && ZombieSystemManager.instance.duringRewardWave)
        {
            _bonusWaveBegin = true;
            if (category == GunCategory.MachineGun || category == GunCategory.GrenadeGun)
            {
                // Reload waits drop to a twentieth, refill speeds rise twentyfold and fire rate
                // doubles; nothing in this class reverts this.
                reloadRate /= 20;
            }
            else
            {
                reloadRate *= 20;
            }
            fireRate *= 2;
        }
    }

    IEnumerator ReloadMachineGun()
    {
        if (category == GunCategory.MachineGun || category == GunCategory.GrenadeGun)
        {
            _isReloading = true;
            yield return new WaitForSeconds(reloadRate);//waiting for reload
            _isReloading = false;

            //onclick down
            if (_isFiring)
            {
                // Firing resumes only if the trigger is still held and the first touch is above y
                // = -140.
                if(TouchWrapper.GetTouchPositionByIndex(0).y>-140f)
                {
                    Fire();//if the mouse i being pressed and the reload time went by, start firing immediatly
                }
            }

            energy = clipSize;
            GamingUIControler.ShowGunEnergy(category, 1, reloadRate);
        }
    }

    void CreateOneBullet()
    {
        // Spread grows with time since the trigger went down, e.g. with _offset 0.15 it starts at
        // 0.15 * 2 / 5 = 0.06 and reaches the cap after 3 s.
        float offset = _offset * (Time.time - _fireBeginTime + 2) / 5;
        if (offset > _offset)
        {
            offset = _offset;
        }
        bulletCreater.Direction = transform.up + new Vector3(UnityEngine.Random.Range(-offset, offset),
                                                     UnityEngine.Random.Range(-offset, offset),
                                                     0);
        bulletCreater.CreateBullet().GetComponent<Bullet>().InitialBulletData(damage, specialValue);
    }

    IEnumerator CoroutineOnMulShot()
    {
        if (Time.time - _lastBulletTime > 0.3f)
        {
            _lastBulletTime = Time.time;
        }
        StartCoroutine(MoveGun());
        int i = 0;
        // Fires ammoCost bullets 0.05 s apart, e.g. a cost of 3 takes 0.1 s; a fractional cost
        // rounds up.
        while (i < ammoCost)
        {
            CreateOneBullet();
            yield return new WaitForSeconds(0.05f);
            i++;
        }
    }

    IEnumerator MoveGun()
    {
        // Recoil: kicks back 8 units along transform.up over two frames, then moves forward 8
        // units over four.
        for (int i = 0; i < 2; i++)
        {
            this.transform.position -= 4 * this.transform.up;
            yield return 0;
        }

        for (int i = 0; i < 2; i++)
        {
            this.transform.position += 4 * this.transform.up;
            yield return 0;
            yield return 0;
        }
    }

    void OnDestroy()
    {
        GamingUIControler.delegateOnChangeGun -= ChangeGun;
    }
}
