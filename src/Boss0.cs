/*
 * Drives a boss as a state machine over six child animation objects (walk, yell, run, attack,
 * back, dead), and at most one of them is shown at a time. Start wires each child's end-of-phase
 * callback to hide that child, show the next one at the same position, move the hit box under it
 * and update _status, giving the cycle walk, yell, run, attack, back, walk. ShowBoss places the
 * boss and starts LoopAction, which waits for Start to finish and then calls walk.StopWalk on a
 * timer to begin each cycle. GetHurt lowers life, rescales walking speed and, once life drops
 * below zero, swaps in the dead object and raises global flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// 首领0
/// </summary>
public class Boss0 : BaseMonoBehaviour
{
    // 状态
    private const int STATUS_WALK = 0;
    private const int STATUS_YELL = 1;
    private const int STATUS_RUN = 2;
    private const int STATUS_ATTACK = 3;
    private const int STATUS_BACK = 4;
    private const int STATUS_DEAD = 5;
    /// <summary>
    /// 状态
    /// </summary>
    private int _status = 0;
    /// <summary>
    /// 循环计数
    /// </summary>
    private int _count = 0;
    private Vector3 _lastposition;
    /// <summary>
    /// Set true only as the last step of Start. LoopAction waits on it so no cycle begins before
    /// the callbacks are wired and the children are hidden.
    /// </summary>
    private bool _initBoss = false;

   
    /// <summary>
    /// The ratio _life / _lifeNormal is the life fraction used by SpeedControl and GetLifePercent.
    /// </summary>
    private float _life = 23000f;  
    private float _lifeNormal = 23000f;
	/// <summary>
	/// Cleared only in ShowDead. Both loops in LoopAction stop once it is false.
	/// </summary>
	private bool _isLive = true;



    /// <summary>
    /// 正常速度
    /// </summary>
    private float _speed = 0.5f;

    /// <summary>
    /// 默认速度
    /// </summary>
    private float _speedNormal = 0.5f;

    /// <summary>
    /// Fetched from this GameObject on the first read of blood and cached after that.
    /// </summary>
    private BossBlood _blood;
    /// <summary>
    /// 血条组件
    /// </summary>
    private BossBlood blood
    {
        get {
            
                if (_blood == null) {

                _blood = GetComponent<BossBlood>();
                }
                return _blood;
                }
    }
    /// <summary>
    /// 攻击
    /// </summary>
    private Boss0Attack attack;
    /// <summary>
    /// 行走
    /// </summary>
    private Boss0walk walk;
    /// <summary>
    /// 跑步、冲锋
    /// </summary>
    private Boss0Run run;
    /// <summary>
    /// 大吼动画
    /// </summary>
    private Boss0Yell yell;
    /// <summary>
    /// 后退
    /// </summary>
    private Boss0Back back;
    /// <summary>
    /// 死亡
    /// </summary>
    private Boss0dead dead;

    private ZombieBeAttack _beAttack;
    /// <summary>
    /// Looked up by the child name "BossBeAttack" on first access. InitComponent calls Init on it
    /// during Awake.
    /// </summary>
    private ZombieBeAttack beAttack {
		get {
			if(_beAttack == null)
			{
				_beAttack = this.transform.Find("BossBeAttack").GetComponent<ZombieBeAttack>();
			}
			return _beAttack;
		}
	}
    void Awake()
    {
        InitComponent();
    }

    /// <summary>
    /// Moves the shared hit box under the given child at local (0,0,-10), so hits follow whichever
    /// animation object is shown. The parameter hides this.transform.
    /// </summary>
    void setBeAttackPosition(Transform transform)
    {
        beAttack.transform.parent = transform;
        beAttack.transform.localPosition = new Vector3 (0,0,-10);
    }

    void Start()
    {
        // When walking stops, a cycle begins and yell takes over at walk's position.
        walk.delegateStopWalk = () =>
                {
                    walk.SetVisible(false);
                    yell.SetVisible(true);
                    yell.transform.position = walk.transform.position;
            setBeAttackPosition(yell.transform);
                    _status = STATUS_YELL;
                };
        // Destroys the whole boss. LoopAction reaches this through walk.End once finite mode has
        // finished its count.
        walk.delegateEnd = () =>
                {
                    Destroy(this.gameObject);
                };


        yell.delegateEndOfYell = () =>
                {
                    yell.SetVisible(false);
                    run.transform.position = yell.transform.position;
                    run.SetVisible(true);
                    _status = STATUS_RUN;
            setBeAttackPosition(run.transform);
                    if (GameGlobal.currentTaskID != 101100)//教学关卡不扣除英雄
                    {
                        // Every yell that finishes costs the hero 5.
                        Hero.GetHurt(5);
                    }
                };

        run.delegateEndOfRun = () =>
                {
                    run.SetVisible(false);
                    attack.SetVisible(true);
                    attack.transform.position = run.transform.position;
            setBeAttackPosition(attack.transform);
                    _status = STATUS_ATTACK;
                };
        attack.delegateEndOfAttack = () =>
                {
                    attack.SetVisible(false);
                    back.SetVisible(true);
                    back.transform.position = attack.transform.position;
            setBeAttackPosition(back.transform);
                    _status = STATUS_BACK;
                };
        back.delegateOfBack = () =>
                {
                    back.SetVisible(false);
                    walk.SetVisible(true);
                    walk.transform.position = back.transform.position;
            setBeAttackPosition(walk.transform);
                    _status = STATUS_WALK;
                };
		// All six children start hidden. LoopAction shows walk later.
		attack.SetVisible(false);
		walk.SetVisible(false);
		run.SetVisible(false);
		yell.SetVisible(false);
		back.SetVisible(false);
		dead.SetVisible(false);
		_initBoss = true;
    }

    /// <summary>
    /// 获取BOSS坐标
    /// </summary>
    public Vector2 BossPosition
    {
        get
        {
            // Returns the position of the child that matches _status. The zero vector is returned
            // only when _status is outside 0 to 5.
            switch (_status)
            {
                case STATUS_WALK:
                    return walk.Position;
                case STATUS_ATTACK:
                    return attack.Position;
                case STATUS_RUN:
                    return run.Position;
                case STATUS_YELL:
                    return yell.Position;
                case STATUS_BACK:
                    return back.Position;
                case STATUS_DEAD:
                    return dead.Position;
                default:
                    return Vector2.zero;
            }
        }

    }

    /// <summary>
    /// 出现BOSS
    /// </summary>
    public void ShowBoss(bool isLoop = true, int count = 0)
    {
        // The tutorial is invoked by method name after 3 seconds, so renaming ShowTutorial breaks
        // the call without a compile error.
        Invoke("ShowTutorial", 3);
        transform.position = new Vector3(-600, 90, -120);
        StartCoroutine(LoopAction(isLoop, count));
    }
    private void ShowTutorial()
    {        
        TutorialsControler.ShowSimpleTutorial(1, PersonType.COMMANDER, null, null);
    }

    /// <summary>
    /// 初始化组件
    /// </summary>
    private void InitComponent()
    {
		_isLive = true;
        // Every child is found by its exact name. If a child is missing, Find returns null and
        // GetComponent throws during Awake.
        attack = this.transform.Find("Boss_0_attack").GetComponent<Boss0Attack>();
        walk = this.transform.Find("Boss_0_walk").GetComponent<Boss0walk>();
        run = this.transform.Find("Boss_0_run").GetComponent<Boss0Run>();
        yell = this.transform.Find("Boss_0_yell").GetComponent<Boss0Yell>();
        back = this.transform.Find("Boss_0_back").GetComponent<Boss0Back>();
        dead = this.transform.Find("Boss_0_dead").GetComponent<Boss0dead>();
		beAttack.Init ();
        // The hit box starts under walk, because walk is the first child LoopAction shows.
        setBeAttackPosition(walk.transform);
    }

    /// <summary>
    /// 根据血量判断速度
    /// </summary>
    private void SpeedControl()
    {
        // For example, 11500 / 23000 = 0.5 is not above 0.5, so it falls to the 0.4 band and gets
        // ×2.4.
        float percent = _life / _lifeNormal;
        // Keeps the sign of the current walk speed so the direction is preserved. A speed of
        // exactly 0 becomes -_speedNormal.
        if (walk.speed > 0)
        {
            _speed = _speedNormal;
        }
        else
        {
            _speed = -_speedNormal;
        }
        // The thresholds are strict. At exactly 0.9 the speed is already ×1.3.
        if (percent > 0.9f)
        {
            walk.speed = _speed;
        }
        else if (percent > 0.8f)
        {
            walk.speed = _speed * 1.3f;
        }
        else if (percent > 0.7f)
        {
            walk.speed = _speed * 1.6f;
        }
        else if (percent > 0.6f)
        {
            walk.speed = _speed * 1.9f;
        }
        else if (percent > 0.5f)
        {
            walk.speed = _speed * 2.1f;
        }
        else if (percent > 0.4f)
        {
            walk.speed = _speed * 2.4f;
        }
        else if (percent > 0.3f)
        {
            walk.speed = _speed * 2.8f;
        }
        else
        {
            walk.speed = _speed * 3.2f;
        }
    }

    /// <summary>
    /// boss受伤
    /// </summary>
    public void GetHurt(float hurt, BeAttackType type)
    {
        // Damage is applied while life is zero or above and the boss is not dead. Death needs life
        // to go strictly below zero, so a hit that lands exactly on 0 leaves the boss alive until
        // the next hit.
        if (_life >= 0 && _status != STATUS_DEAD)
        {
            _life -= hurt;
			// Plays the hit reaction for each hit that is applied, and the speed is recomputed
			// right after.
			beAttack.SetBeAttack(type);
            SpeedControl();
        }        
        if (_life < 0 && _status != STATUS_DEAD)
        {
            // Clamped to 0, so GetLifePercent returns 0 after death instead of a negative value.
            _life = 0;
            switch (_status)
            {
                case STATUS_WALK:
                    ShowDead(walk.transform.position);
                    walk.SetVisible(false);
                    break;
                case STATUS_YELL:
                    ShowDead(yell.transform.position);
                    yell.SetVisible(false);
                    break;
                case STATUS_RUN:
                    ShowDead(run.transform.position);
                    run.SetVisible(false);
                    break;
                case STATUS_ATTACK:
                    ShowDead(attack.transform.position);
                    attack.SetVisible(false);
                    break;
                case STATUS_BACK:
                    ShowDead(back.transform.position);
                    back.SetVisible(false);
                    break;
            }
            _status = STATUS_DEAD;
            // Started by its string name, so the method must keep the name BossDeadEnd.
            StartCoroutine("BossDeadEnd");
        }
    }

    /// <summary>
    /// boss结束
    /// </summary>
    /// <returns></returns>
    IEnumerator BossDeadEnd()
    {
        // The hero is protected at once, while bossDestroy is raised only after two seconds.
        Hero.isProtected=true;
        
        yield return new WaitForSeconds(2);
        
        GameFlag.bossDestroy = true;
    }

    /// <summary>
    /// 血量百分比
    /// </summary>
    public float GetLifePercent()
    {
        return _life / _lifeNormal;
    }
    /// <summary>
    /// 隐藏BOSS
    /// </summary>
    public void Hide()
    {
        // Deactivating the GameObject also stops the coroutines running on it, including
        // LoopAction.
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示死亡动画
    /// </summary>
    void ShowDead(Vector3 position)
    {
		// Clearing _isLive ends LoopAction's loops the next time their conditions are checked.
		_isLive = false;
		_status = STATUS_DEAD;
		dead.SetVisible(true);
		dead.transform.position = position;
    }

    /// <summary>
    /// 循环行走动作
    /// </summary>
    /// <returns></returns>
    IEnumerator LoopAction(bool isLoop = true, int count = 0)
    {
        // Yields every frame until Start has finished, because ShowBoss can be called before Start
        // runs.
        while (!_initBoss)
        {
            yield return true;
        }
        
        GameFlag.hadBoss = true;
        walk.SetVisible(true);
        // Endless mode. After each 5 seconds of visible walking, it waits until walk's x is within
        // -170 to 170, then stops the walk, which fires delegateStopWalk. While a cycle runs, walk
        // is hidden and the loop only yields once per frame.
        while (_isLive && isLoop)
        {
            if (walk.isVisible)
            {
				yield return new WaitForSeconds(5);
                while (walk.Position.x > 170 || walk.Position.x < -170)
                {
                    yield return new WaitForSeconds(0.1f);
                }
                // While the game is paused (timeScale 0), the stop is skipped and another 5-second
                // wait follows.
                if (_isLive && Time.timeScale != 0)
                {
                   
                    walk.StopWalk();
                    
                }
            }
            yield return 0;
        }

        // Finite mode runs count cycles, the first after 12 seconds and the rest after 5, with no
        // x-range check. For example, count = 2 stops the walk at 12 seconds, stops it again 5
        // seconds after walking resumes, and then exits with loopCount at 0.
        int loopCount = count;
        while (_isLive && (!isLoop && loopCount > 0))
        {


            if (walk.isVisible)
            {
                if (loopCount == count)
                {
                    yield return new WaitForSeconds(12f);
                }
                else
                {
                    yield return new WaitForSeconds(5);
                }
                if (_isLive)
                {
                    walk.StopWalk();
                }
                loopCount--;
            }
            
            yield return 0;
        }
		// Reached only in finite mode with the count used up, including count = 0, which skips
		// both loops and ends at once. A boss that dies earlier keeps loopCount at 1 or more, so
		// End is not called.
		if (!isLoop && loopCount < 1) {
			walk.End();
		}
        
    }


    void Update()
    {
    }

}
