/*
 * A support helicopter that flies a random three-point path for 9 seconds. From 1 to 9 seconds
 * after it appears, it shoots device bullets at a zombie from the shared zombie list. The spawner
 * must start CoroutineOnAppear, which sets the damage, starts the iTween path and toggles
 * _beginAttack for Update to read. After 10 seconds the object is deactivated.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Helicopter : BaseMonoBehaviour
{

    public BulletCreater bulletCreater;//子弹产生定义
    public GameObject head; //头部定义
    public GameObject firingAnimation; //后面火起来定义
    private bool _beginAttack; //投入运行状态
    private float _damage; //打击伤害
    private List<Zombie> zombieList;//僵尸群
    private float _lastFireTime; //时间记录
    private Zombie _target;//记录攻击朝向僵尸
    private float _coolingTime = 0.25f;//开火时间

	void Awake ()
    {
        _beginAttack = false;
        firingAnimation.SetActive(false);
	    // Holds the same list object that ZombieSystemManager uses, so spawns and removals show up
	    // here.
	    zombieList = ZombieSystemManager.instance.zombieList;

        _lastFireTime = Time.time;
	}

    public IEnumerator CoroutineOnAppear(Vector2 pos, float damage)
    {
        _damage = damage;
        transform.position = new Vector3(pos.x, pos.y, -130);

        iTween.MoveTo(gameObject, iTween.Hash(
            "path",GeneratePath(pos),
            "easetype",iTween.EaseType.linear,
            "time",9f
            ));

        yield return new WaitForSeconds(1f);
        _beginAttack = true;

        yield return new WaitForSeconds(8f);
        _beginAttack = false;
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Picks a random zombie only when no target is held; the same target is kept until it has
    /// left the zombie list (dead zombies go back to the factory's pool, inactive, not null).
    /// </summary>
    bool GetTargetZombie()
    {
        if (zombieList.Count == 0)
        {
            return false;
        }
        if (_target == null || !zombieList.Contains(_target))
        {
            int index = Random.Range(0, zombieList.Count);
            _target = zombieList[index];
        }
        return true;
    }

    Vector3[] GeneratePath(Vector2 pos)
    {
        var path = new Vector3[3];
        // The helicopter crosses to the mirrored x and leaves on its own side. From x = 200 the
        // path runs x 200, -200, then 450; x = 0 counts as the left side and exits at -450.
        int sign = pos.x > 0 ? 1 : -1;
        path[0] = new Vector3(pos.x, Random.Range(0, -100), -130);
        path[1] = new Vector3(-1 * pos.x, Random.Range(0, 100), -130);
        path[2] = new Vector3(sign * 450f, Random.Range(-100, 240), -130);
        return path;
    }

    void Update()
    {
        if (_beginAttack && GetTargetZombie())
        {
            firingAnimation.SetActive(true);
            bulletCreater.Direction = (_target.Position - Position);

            head.transform.up = _target.Position - Position;

            // At most one bullet per frame, and only after more than 0.25 s, so roughly four a
            // second over the 8-second attack window.
            if (Time.time - _lastFireTime > _coolingTime)
            {
                bulletCreater.CreateDeviceBullet(_damage);
                _lastFireTime = Time.time;
            }
        }
        else
        {
            firingAnimation.SetActive(false);
        }

    }
	
}
