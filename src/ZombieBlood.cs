/*
 * Shows a health bar and hit effects over a zombie each time it is hurt. Awake builds the bar from
 * ZombieFactory, parents it to the zombie and hooks the zombie's hurt and dead events. OnHurt
 * mirrors the bar and calls BloodShow, which plays a sound and a hit effect, slows the zombie and
 * tints it red, colours and crops the bar by the life left, and restarts SlowDisappear on both
 * layers. When Blood1's SlowDisappear ends, the bar hides, and a coroutine calls zombie.ResetData
 * 0.2 seconds after each hit.
 */
using UnityEngine;
using System.Collections;
using System;

public class ZombieBlood : MonoBehaviour
{
    private const float HIDE_SPEED = 0.025f;
    GameObject _blood;
    private Sprite _blood1;
    private Sprite _blood2;
    private SpriteAnimation _beAttacked;
    private ZombieBeAttack _zombieBeAttack;
    private float _maxBlood;
    private float _alpha;
    private Zombie _zombie;
    ZombieSound _sound;

    SlowDisappear _slowDisappear1;
    SlowDisappear _slowDisappear2;

    bool _isShow = false;

    private float blood = 1;

	void Awake () {

        _blood = ZombieFactory.instance.CreateBlood();
        _sound = _blood.GetComponent<ZombieSound>();
        _blood1 = _blood.transform.Find("Blood1").GetComponent<Sprite>();
        _blood2 = _blood.transform.Find("Blood2").GetComponent<Sprite>();
        // Scales each bar layer to 80% of the zombie's width: for a zombie 100 wide and a bar
        // sprite 50 wide, the x scale is 1.6, which gives a bar 80 wide.
        _blood1.transform.localScale = new Vector3(zombie.rectangle.Size.x / _blood1.rectangle.Size.x * 0.8f,1,1);
        _blood2.transform.localScale = new Vector3(zombie.rectangle.Size.x / _blood2.rectangle.Size.x * 0.8f, 1, 1);

        _zombieBeAttack = _blood.transform.Find("ZombieBeAttack").GetComponent<ZombieBeAttack>();
        _zombieBeAttack.Init();

        _slowDisappear1 = _blood1.GetComponent<SlowDisappear>();
        _slowDisappear2 = _blood2.GetComponent<SlowDisappear>();

        // Removed again in OnDestroy, so the zombie's delegates stop holding this component's
        // methods.
        zombie.delegateHurt += this.OnHurt ;
        zombie.delegateDead += this.Destroy ;
        
        _blood.transform.parent = zombie.transform;
        _blood.transform.localPosition = new Vector3(0,0,-1);
        // Both layers sit half the zombie's height above its pivot, and Blood1, the coloured fill,
        // is offset in depth from Blood2.
        _blood1.transform.localPosition = new Vector3(0, base.GetComponent<Rectangle>().Size.y / 2, -2);
        _blood2.transform.localPosition = new Vector3(0, base.GetComponent<Rectangle>().Size.y / 2, 0);

        _blood.SetActive(false);


        // Only Blood1's SlowDisappear end hides the whole bar; Blood2's has no callback here.
        _slowDisappear1.delegateEndOfDead = delegate { Hide(); };

	}

    void OnDestroy() {
        zombie.delegateHurt -= this.OnHurt;
        zombie.delegateDead -= this.Destroy ;
    }

    void OnHurt()
    {
        // The bar is a child of the zombie, so its x scale is set to -1 whenever localScaleChange
        // is set and back to 1 otherwise.
        if (zombie.localScaleChange)
        {
            _blood.transform.localScale = new Vector3(-1, 1, 1);
        }
        else {
            _blood.transform.localScale = new Vector3(1, 1, 1);
        }
        BloodShow(zombie.life);
    }

    void Destroy()
    {
        _blood.SetActive(false);
    }

    public Zombie zombie
    {
        get
        {
            // Looked up once from the same GameObject and cached; Awake already depends on it.
            if (_zombie == null)
            {
                _zombie = GetComponent<Zombie>();
            }
            return _zombie;
        }
    }

    public float maxBlood {
        get {
            if (_maxBlood == 0)
            {
                _maxBlood = zombie.maxLife;
            }
            return _maxBlood;
        }
        set {
            _maxBlood = value;
        }
    }

    public void Hide()
    {
        _blood.SetActive(false);
    }

    public void Show()
    {
        _blood.SetActive(true);
    }

    bool isShowBlood
    {
        get
        {

            // A Crystal_1026 hit by a laser, or a Miner_1022 that cannot be attacked and was not
            // hurled at, gets no bar, sound, effect or slowdown from the hit.
            if (zombie.zombieType == ZombieType.Crystal_1026 && zombie.beAttackType == BeAttackType.Laser)
            {
                return false;
            }

            if (zombie.zombieType == ZombieType.Miner_1022 && zombie.beAttackType != BeAttackType.Hurl && !zombie.canBeAttack)
            {
                return false;
            }

            return true;
        }

    }

    public void BloodShow(float blood)
    {
        if (!isShowBlood)
        {
            return;
        }

        _blood.SetActive(true);

        SetSound();

        _zombieBeAttack.SetBeAttack(zombie.beAttackType);

        // Each hit on a moving zombie multiplies its speed by 0.1, so a speed of 2 becomes 0.2,
        // and a second hit before anything restores it gives 0.02.
        if (zombie.speed != 0) 
        {
            zombie.speed = zombie.speed * 0.1f;
            zombie.GetComponent<SpriteAnimation>().frameDuration = 0.7f;
        }

        for (int i = 0; i < zombie.sprites.Count; i++)
        {
            zombie.sprites[i].meshWrapper.Color = new Color(1f, 0.3f, 0.3f, 1f);
        }

        // The fraction of life left picks the bar's colour and width: life 50 of maxLife 100 gives
        // 0.5, which is orange and fills half the bar; exactly 0.7 is still orange and exactly 0.3
        // is red.
        float value = blood / zombie.maxLife;

        if (value > 0.7f)
        {
            _blood1.meshWrapper.Color = new Color(13.0f / 255.0f, 201f / 255.0f, 53.0f / 255.0f, 1f);
        }
        else if (value > 0.3f)
        {
            _blood1.meshWrapper.Color = new Color(255.0f / 255.0f, 111f / 255.0f, 20.0f / 255.0f, 1f);
        }
        else
        {
            _blood1.meshWrapper.Color = new Color(0.9f, 0.05f, 0.05f, 1f);
        }

        _slowDisappear1.StartDisappearAction(true);
        _slowDisappear2.StartDisappearAction(true);

        // Sets the drawn part of the fill to a rectangle that is value wide and full height.
        _blood1.meshWrapper.Part = new Rect(0, 0, value, 1);

        // Started by name once per hit, so hits less than 0.2 seconds apart each queue their own
        // ResetData call.
        StartCoroutine("resetData");
    }

    /// <summary>
    /// 延迟重置僵尸数据
    /// </summary>
    /// <returns></returns>
    IEnumerator resetData()
    {
        yield return new WaitForSeconds(0.2f);
        zombie.ResetData();
    }

    void SetSound()
    {
        int index;
        if (zombie.zombieType == ZombieType.Normal_1_1002) {
            index = UnityEngine.Random.Range(0, 100);
            // Random.Range with ints excludes the upper bound, so only 81 to 99 play the hat
            // sound, 19 chances in 100, and the other hits are silent.
            if (index > 80)
            {
                SoundManager.GetInstance().Play("hit_zombie_hat", 1);
            }
        } else {
            // Gives 0, 1 or 2, so each of the three hit sounds has an equal chance.
            index =  UnityEngine.Random.Range(0, 3);
            switch (index)
            {
                case 0:
                    SoundManager.GetInstance().Play("hit_zombie_1", 1);
                    break;
                case 1:
                    SoundManager.GetInstance().Play("hit_zombie_2", 1);
                    break;
                case 2:
                    SoundManager.GetInstance().Play("hit_zombie_3", 1);
                    break;
            }
        }
    }

    void SetBeAttackAni()
    {
        switch (zombie.beAttackType)
        {
            case BeAttackType.Normal:
            case BeAttackType.Hurl:
                 if (_beAttacked.currentSequenceName != "Normal")
                {
                    _beAttacked.Play("Normal", SpriteAnimation.PlayMode.Loop);
                }
                break;
            case BeAttackType.Flame:
                 if (_beAttacked.currentSequenceName != "Fire")
                 {
                     _beAttacked.Play("Fire", SpriteAnimation.PlayMode.Loop);
                 }
                break;
            case BeAttackType.Laser:
                 if (zombie.zombieType != ZombieType.Crystal_1026 && _beAttacked.currentSequenceName != "Laser") {
                     _beAttacked.Play("Laser", SpriteAnimation.PlayMode.Loop);
                 }
                break;
            default:
                if (_beAttacked.currentSequenceName != "Normal")
                {
                    _beAttacked.Play("Normal", SpriteAnimation.PlayMode.Loop);
                }
                break;
        }
    }

    /// <summary>
    /// Applies the same mirroring as OnHurt without showing the bar.
    /// </summary>
    public void ChangeBloodLocalscale() {

        if (zombie.localScaleChange)
        {
            _blood.transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            _blood.transform.localScale = new Vector3(1, 1, 1);
        }

    }


}
