/*
 * A grid-placed map device takes its stats from a ScriptableObstacle scaled by upgrade level,
 * tracks the zombies inside its attack range, takes damage and shows it with a blood bar and fire
 * effects, and tears itself down when life reaches zero. In play mode Update polls FindZombie each
 * frame, which raises the enter and leave delegates. GetHurt lowers life and then calls IsDestroy,
 * which runs the teardown only once. The strengthening and repair coroutines raise life over time
 * and set _isRepaire so that Update does not fade the blood bar while healing. In the editor,
 * OnDestroy clears the device's footprint from the map editor's cell grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Because the component runs in edit mode, Awake, Start, Update and OnDestroy also run in the
/// editor, so work meant only for play mode is guarded by Application.isPlaying.
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(TouchableObject))]
public class Obstacle : BaseMonoBehaviour
{
    /// <summary>
    /// Holds the base stats and growth rates. It must be assigned before initialData, Start or the
    /// size properties run, because they dereference it without a check.
    /// </summary>
    public ScriptableObstacle obstacleData;

    [HideInInspector]
    public int sizeI
    {
        get { return obstacleData.sizeI; }
    }

    [HideInInspector]
    public int sizeJ
    {
        get { return obstacleData.sizeJ; }
    }

    [HideInInspector]
    public GameObject recoverAnimation;
    [HideInInspector]
    public GameObject strengthenAnimation;

    [NonSerialized]
    public List<Zombie> zombies;

    /// <summary>
    /// Stays at 100 until initialData replaces it with the computed maximum.
    /// </summary>
    [HideInInspector]
    public float life = 100;

    [HideInInspector]
    public ZombieEvilMapEditor mapEditor;

    [HideInInspector]
    public CampType type;

    [HideInInspector]
    public Vector2 bottomOffset;
    [HideInInspector]
    public float damage;
    [HideInInspector]
    public int attackRegion;
    [HideInInspector]
    public int attractiveRadius;
    [HideInInspector]
    public float coolingTime;
    [HideInInspector]
    public float speciality;
    [HideInInspector]
    public int cost;
    [HideInInspector]
    public DeviceCategory category;
    [NonSerialized]
    public int i;
    [NonSerialized]
    public int j;
    [NonSerialized]
    public ObstacleWraper wrapper;
    /// <summary>
    /// Set by initialData. If it is still zero at the first hit, GetHurt takes the life left after
    /// that hit as the maximum.
    /// </summary>
    private float _maxLife;
    /// <summary>
    /// Created or found in Start. GetHurt, Update and the recovery coroutines all dereference it,
    /// so they rely on Start having run.
    /// </summary>
    private GameObject bloodBar;

    private GameObject beAttackAnimation;
    private SpriteAnimation _a;

    public void initialData(int upgradeLevel = 0)
    {
        // Each stat is the base value plus its growth rate times upgradeLevel. For example,
        // fullLife 100 and hpGrowth 20 at level 2 give a maximum and starting life of 140.
        _maxLife = obstacleData.fullLife + obstacleData.hpGrowth * upgradeLevel;
        life = _maxLife;
        // Only the growth term of attackRegion is truncated to int, while attractiveRadius
        // truncates the whole sum.
        attackRegion = obstacleData.attackRegion + (int)(obstacleData.rangeGrowth * upgradeLevel);
        attractiveRadius = (int)(obstacleData.attractiveZombieRadius + obstacleData.arGrowth * upgradeLevel);
        damage = obstacleData.damage + obstacleData.damageGrowth * upgradeLevel;
        type = obstacleData.campType;
        bottomOffset = obstacleData.bottomOffset;
        coolingTime = obstacleData.coolingTime + obstacleData.cdGrowth * upgradeLevel;
        speciality = obstacleData.speciality + obstacleData.specialGrowth * upgradeLevel;
        category = obstacleData.deviceCategory;
        // Cost does not depend on the level and is scaled by two global multipliers instead.
        cost = (int)(obstacleData.cost * GameGlobal.weatherAddition[3] * NoticeAndActivityData.refulePointPercent);
    }

    public void AddAudioSource()
    {
        gameObject.AddComponent<AudioSource>();
        audio.playOnAwake = false;
    }

    private void Awake()
    {
        // The down handler only returns true, so every press is accepted.
        touchableObject.SetDownEvent(() =>
        { return true; });

        Rectangle rect = GetComponent<Rectangle>();
        // A zero width is treated as unset and gets an 80 by 80 default. The Rectangle component
        // is used without a null check.
        if (rect.Size.x == 0)
        {
            rect.Size = new Vector2(80, 80);
        }

        zombies = new List<Zombie>();

        // type is read here, in Awake, before initialData can set it, so the serialized value
        // decides whether the click handler is installed.
        if (type != CampType.Enemy)
        {
            // A click swaps a non-enemy device for its wrapper. The device is removed from the map
            // data, the wrapper is placed at the same position with the device's image and width
            // and made active, the device list is hidden, and this object is deactivated. wrapper
            // and its obstacleCreater must be set before the first click.
            touchableObject.SetClickEvent(() =>
            {
                wrapper.deviceExist = true;
                MapData.instance.DestoryObstacle(this);
                wrapper.obstacleCreater.obstacle = this;
                wrapper.Position = Position;
                wrapper.gameObject.SetActive(true);
                wrapper.initial(obstacleData.image, obstacleData.sizeJ, Position);
                wrapper.obstacleCreater.devices.Hide();

                this.gameObject.SetActive(false);

            });
        }
    }

    private void Start()
    {
        // An existing blood bar child is reused, so a device that already carries one does not get
        // a second.
        Transform bloodBarTransform = transform.FindChild("DeviceBlood(Clone)");
        if (bloodBarTransform == null)
        {
            GameObject bloodBarPrefab =
        PrefabAssetManager.Load("Local/Prefabs/DeviceBlood", typeof(GameObject), false) as GameObject;
            // A new bar is placed 28 units above the device for each row of height, and 5 units
            // toward negative z.
            bloodBar =
                Instantiate(bloodBarPrefab, transform.position + new Vector3(0, 28 * sizeI, -5),
                    transform.rotation) as GameObject;
            bloodBar.transform.parent = transform;
        }
        else
        {
            bloodBar = bloodBarTransform.gameObject;
        }
        bloodBar.SetActive(false);

        // The bar's width scales with the column count: sizeJ 5 gives an x scale of 2.
        bloodBar.transform.localScale = new Vector3(obstacleData.sizeJ / 2.5f, 1, 1);
    }

    public IEnumerator StrengthenCorutine()
    {
        // Only friendly devices are strengthened. For the buff's duration the cooling time is
        // halved and RecoverCor heals in parallel. The duration is titleInitiativeData[2,0] plus
        // [2,1] for each helpTitleLevel above 1.
        if (obstacleData.campType == CampType.friend)
        {
            if (strengthenAnimation == null)
            {
                strengthenAnimation =
                    Instantiate(
                        PrefabAssetManager.Load("Local/Prefabs/SkillOfDevice", typeof(GameObject), false) as GameObject,
                        transform.position + new Vector3(0, 0, 1), transform.rotation) as GameObject;
                strengthenAnimation.transform.parent = transform;
            }
            _buffOn = true;
            coolingTime = coolingTime * 0.5f;
            strengthenAnimation.SetActive(true);
            StartCoroutine(RecoverCor());
            yield return
                new WaitForSeconds(ConstantData.titleInitiativeData[2, 0] +
                                   ConstantData.titleInitiativeData[2, 1] * (GameGlobal.helpTitleLevel - 1));
            // The effect is gone with its device when that was destroyed during the buff.
            if (strengthenAnimation != null)
            {
                strengthenAnimation.SetActive(false);
            }
            _buffOn = false;
            // Dividing by 0.5 doubles the value, which undoes the halving above.
            coolingTime = coolingTime / 0.5f;
        }
    }

    private IEnumerator RecoverCor()
    {
        // Heals 1% of max life every 0.1 s for the same duration as the buff. A 5 s buff gives
        // about 50 ticks, up to half the maximum. Life is clamped to the maximum and the bar is
        // hidden when full. _isRepaire is cleared only when the loop ends.
        float total = ConstantData.titleInitiativeData[2, 0] +
                      ConstantData.titleInitiativeData[2, 1] * (GameGlobal.helpTitleLevel - 1);
        while (total>0)
        {
            if (life < _maxLife)
            {   
                _isRepaire = true;
                bloodBar.gameObject.SetActive(true);
                life += _maxLife * 0.01f;
                Sprite lifeValue = bloodBar.GetComponent<Sprite>();
                // The bar's fill width is the fraction life / _maxLife.
                lifeValue.meshWrapper.Part = new Rect(0, 0, life / _maxLife, 1);
                
                if (life >= _maxLife)
                {
                    life = _maxLife;
                    bloodBar.gameObject.SetActive(false);
                }
            }
            yield return new WaitForSeconds(0.1f);
            total -= 0.1f;
        }
        _isRepaire = false;
    }

    private IEnumerator RecoverLifeCorutine()
    {
        // Passive repair: while damaged, it adds titlePassiveData[2,0] plus [2,1] per
        // helpTitleLevel above 1 every 3 s. When at full life it hides the repair effect and
        // checks again next frame. The loop has no exit, so it runs until the coroutines are
        // stopped, as IsDestroy does.
        if (recoverAnimation == null)
        {
            recoverAnimation =
                Instantiate(
                    PrefabAssetManager.Load("Local/Prefabs/SkillRepair", typeof(GameObject), false) as GameObject,
                    transform.position + new Vector3(0, 0, -3), transform.rotation) as GameObject;
            recoverAnimation.transform.parent = transform;
        }
        while (true)
        {
            if (life < _maxLife)
            {
                _isRepaire = true;
                recoverAnimation.SetActive(true);
                life += ConstantData.titlePassiveData[2, 0] + ConstantData.titlePassiveData[2, 1] * (GameGlobal.helpTitleLevel - 1);
                bloodBar.gameObject.SetActive(true);
                Sprite lifeValue = bloodBar.GetComponent<Sprite>();
                lifeValue.meshWrapper.Part = new Rect(0, 0, life / _maxLife, 1);
                if (life >= _maxLife)
                {
                    life = _maxLife;
                    bloodBar.gameObject.SetActive(false);
                }
                yield return new WaitForSeconds(3f);
            }
            else
            {
                recoverAnimation.SetActive(false);
                yield return null;
            }
        }
    }

    public bool FindZombie()
    {
        // Each call moves at most one zombie into or out of zombies, because both branches break
        // after a change. Several zombies crossing the range at once are therefore picked up over
        // several frames. Distance is measured in the x-y plane against attackRegion.
        List<Zombie> list = ZombieSystemManager.instance.zombieList;
        for (int i = 0; i < list.Count; i++)
        {
            if (Vector2.Distance(transform.position, list[i].transform.position) <= attackRegion)
            {
                if (!zombies.Contains(list[i]))
                {
                    if (delegateOnZombieEnter != null)
                    {
                        delegateOnZombieEnter(list[i]);
                    }
                    zombies.Add(list[i]);
                    break;
                }
            }
            else if (zombies.Contains(list[i]))
            {
                if (delegateOnZombieLeave != null)
                {
                    delegateOnZombieLeave(list[i]);
                }
                zombies.Remove(list[i]);
                break;
            }
        }

        //检查是否有已死亡的僵尸
        for (int i = 0; i < zombies.Count; i++)
        {
            Zombie z = zombies[i];
            if (!z.gameObject.activeSelf)
            {
                zombies.Remove(z);
            }
        }

        // The result reports whether any tracked zombie remains after inactive ones are dropped.
        if (zombies.Count == 0)
        {
            return false;
        }
        return true;
    }

    public List<Zombie> FindZombies(int r)
    {
        // Unlike FindZombie, this builds a fresh list of every zombie within r and does not touch
        // zombies or raise events.
        List<Zombie> allZombies = new List<Zombie>();
        for (int i = 0; i < ZombieSystemManager.instance.zombieList.Count; i++)
        {
            if (Vector2.Distance(transform.position, ZombieSystemManager.instance.zombieList[i].transform.position) <=
                r)
            {
                allZombies.Add(ZombieSystemManager.instance.zombieList[i]);
            }
        }
        return allZombies;
    }

    //根据 （i,j）设置物体位置 offsetX offsetY为在绘制位置的基础上再偏离offset座标
    public void SetExactlyPosition(Vector2 p, float offsetX = 0, float offsetY = 0)
    {
        // Snaps p to the centre of its grid cell, then sets z from the bottom edge. For example,
        // p.y 200 with a height of 80 gives z = (200 - 40) / 10 = 16, so depth follows the
        // vertical position of the base. Without a Rectangle, the centre's y is used instead.
        p = GetExactlyPosition(p);
        if (rectangle != null)
        {
            transform.position = new Vector3(p.x + offsetX, p.y + offsetY, (p.y - (rectangle.Size.y / 2)) / 10);
        }
        else
        {
            transform.position = new Vector3(p.x + offsetX, p.y + offsetY, p.y / 10);
        }
    }

    //计算物体 i,j对应的座标
    private Vector2 GetExactlyPosition(Vector2 p)
    {
        //得到离物理中心最近的一个方格
        p = MapData.XYToIJ(p);
        //以该方格为中心 计算
        p = MapData.IJToXY((int)p.x, (int)p.y);
        //修正物体的中心值
        if (sizeI % 2 == 1)
        {
            // An odd row count moves the point up 16 units and an odd column count moves it right
            // 14 units. Even sizes keep the cell centre.
            p += new Vector2(0, 16);
        }
        if (sizeJ % 2 == 1)
        {
            p += new Vector2(14, 0);
        }
        return p;
    }

    /// <summary>
    /// Guards the teardown in IsDestroy so it runs once, even though GetHurt calls IsDestroy after
    /// every hit.
    /// </summary>
    private bool _isDestroyed = false;
    private bool _buffOn = false;

    public bool IsDestroy()
    {
        // The first call with life at or below zero plays the ruin sound and spawns an explosion.
        // It then raises leave for each tracked zombie, raises the destroy event, removes the
        // device from the map data, deactivates and disables it, stops its coroutines, and
        // destroys it two seconds later.
        if (!_isDestroyed && life <= 0)
        {
            SoundManager.GetInstance().Play("ruin", 1);
            _isDestroyed = true;
            GameObject fire =
                Instantiate(
                    PrefabAssetManager.Load("Local/Prefabs/DeviceExplosion", typeof(GameObject), false) as GameObject,
                    transform.position, transform.rotation) as GameObject;

            for (int i = 0; i < zombies.Count; i++)
            {
                if (delegateOnZombieLeave != null)
                {
                    delegateOnZombieLeave(zombies[i]);
                }
            }
            //运行事件处理
            if (delegateOnDestroy != null)
            {
                delegateOnDestroy();
            }
            MapData.instance.DestoryObstacle(this);
            this.gameObject.SetActive(false);
            enabled = false;
            StopAllCoroutines();
            Destroy(gameObject, 2);
        }
        // Every call reports whether life is at or below zero, including calls after the teardown.
        if (life <= 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    //事件：僵尸进入范围
    //参数：僵尸对象
    public Action<Zombie> delegateOnZombieEnter;

    //事件：僵尸远离范围
    //参数：僵尸对象
    public Action<Zombie> delegateOnZombieLeave;

    //事件：物体被摧毁
    //参数：无
    public Action delegateOnDestroy;

    /// <summary>
    /// The time of the most recent hit. Update fades the bar once more than 1 s has passed since
    /// then.
    /// </summary>
    private float _lastAttackTime = 0;

    //物体受到伤害
    public void GetHurt(float v)
    {
        lock (this.gameObject)
        {
            _lastAttackTime = Time.time;
            // About one hit in ten plays the impact sound.
            if (UnityEngine.Random.Range(0, 1f) < 0.1f)
            {
                SoundManager.GetInstance().Play("hit_building", 1);
            }
            life -= v;
            if (beAttackAnimation == null)
            {
                GameObject go =
               PrefabAssetManager.Load("Local/Prefabs/DeviceBeAttackedAnimation", typeof(GameObject), false) as
                   GameObject;
                beAttackAnimation =
                    Instantiate(go, transform.position, transform.rotation) as GameObject;
                beAttackAnimation.transform.parent = transform;
            }

            // The bar is shown and faded in only while the object is active, since Unity cannot
            // start a coroutine on an inactive object.
            if (gameObject.activeSelf)
            {
                bloodBar.gameObject.SetActive(true);
                StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(bloodBar.transform, 0, 0, 1));
            }

            Sprite lifeValue = bloodBar.GetComponent<Sprite>();
            // If initialData never ran, the maximum is zero. The life left after this hit then
            // becomes the maximum, which avoids dividing by zero in the fill below.
            if (_maxLife == 0)
            {
                _maxLife = life;
            }
            lifeValue.meshWrapper.Part = new Rect(0, 0, life / _maxLife, 1);

            if (!beAttackAnimation.activeSelf)
            {
                beAttackAnimation.SetActive(true);
            }

            DeviceFireControler fireControl = beAttackAnimation.GetComponent<DeviceFireControler>();
            // For non-enemy devices, the fires show below 70% life and the smoke from below 50%;
            // the smoke is not switched off here. Sizes grow with the fraction of life lost: max
            // 200 with life 50 gives fires of 125 and smoke of 175.
            if (obstacleData.campType != CampType.Enemy)
            {
                if (life < _maxLife * 0.7f)
                {
                    fireControl.fire1.SetActive(true);
                    fireControl.fire2.SetActive(true);
                }
                else
                {
                    fireControl.fire1.SetActive(false);
                    fireControl.fire2.SetActive(false);
                }
                if (life < _maxLife / 2f)
                {
                    fireControl.smoke.gameObject.SetActive(true);
                }
                fireControl.fire1.particleSystem.startSize = 50 + 100 * (_maxLife - life) / _maxLife;
                fireControl.fire2.particleSystem.startSize = 50 + 100 * (_maxLife - life) / _maxLife;
                fireControl.smoke.startSize = 100 + 100 * (_maxLife - life) / _maxLife;
            }
            // Runs after every hit, so the teardown happens on the first drop to zero or below.
            IsDestroy();
        }
    }

    private bool _isRepaire=false;
    private void Update()
    {
        if (Application.isPlaying)
        {
            // Zombie tracking runs only in play mode.
            FindZombie();
        }
        // Fades the bar out after a second without hits, unless a repair coroutine is running. The
        // condition is checked each frame while the bar stays active.
        if (Time.time - _lastAttackTime > 1f && bloodBar.gameObject.activeSelf&&!_isRepaire)
        {
            StartCoroutine(AnimationForCoroutine.RectMeshFadeOut(bloodBar.transform, 1, 1, 0));
        }
    }

    [ExecuteInEditMode]
    private void OnDestroy()
    {
        // Editor only: for a device placed by the map editor, it is removed from the editor's list
        // and each grid cell under its footprint is zeroed, centred on the cell of its bottom
        // point. For example, sizeI 3 with a bottom row of 10 clears rows 9 to 11.
        if (!Application.isPlaying && mapEditor != null)
        {
            mapEditor.obstacleList.Remove(this);
            Vector2 bottomPosition = MapData.XYToIJ(Position + bottomOffset);
            for (int j = 0; j < sizeJ; j++)
            {
                for (int i = 0; i < sizeI; i++)
                {
                    // Only the footprint's cells that lie inside the editor's grid are cleared.
                    int row = (int)bottomPosition.x + i - sizeI / 2, col = (int)bottomPosition.y + j - sizeJ / 2;
                    if (row >= 0 && row < mapEditor.cells.Length && col >= 0 && col < mapEditor.cells[row].Length)
                    {
                        mapEditor.cells[row][col] = 0;
                    }
                }
            }
        }
    }
}
