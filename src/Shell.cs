/*
 * Flies a grenade from a given point. FlyingCorutine picks a random speed and sideways drift,
 * moves the grenade along a parabola each frame and spins its sprite. After totalTime seconds,
 * CheckExplosion hurts zombies within 150 units for 80, shakes the background, spawns an explosion
 * and deactivates it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Shell : BaseMonoBehaviour
{
    public GameObject grenade;
    public GameObject prefabExplosion;
    public float speed = 900f;
    public float totalTime = 1.4f;

    private float direction = 1;
    private float _speedX;
    private float _ox;
    private float _oy;
    private float _flyTime;
    private float _rotationAngle;

    // Use this for initialization
    void Awake()
    {

    }

    private bool IsDestory()
    {
        if (_flyTime > totalTime)
        {
            return true;
        }
        return false;
    }

    public IEnumerator FlyingCorutine(Vector2 p)
    {
        speed = UnityEngine.Random.Range(600, 1000);
        // Start points more than 300 to either side get a new random x, and starts past 200 drift
        // back toward the centre.
        if (Mathf.Abs(p.x) > 300)
        {
            p.x = UnityEngine.Random.Range(-300, 300);
        }
        direction = UnityEngine.Random.Range(-1f, 1f);
        if (p.x > 200)
        {
            direction = -1;
        }else if (p.x < -200)
        {
            direction = 1;
        }
        Initial(p);
        while (!CheckExplosion())
        {
            _flyTime += Time.deltaTime;
            ChangeRotation();
            float px = _ox + _flyTime * _speedX * direction;
            // Height peaks at t = 1 s at speed / 2 above the start, e.g. 400 for speed 800; at
            // totalTime 1.4 it is 800 * 1.4 - 800 * 0.98 = 336.
            float py = _oy + speed * _flyTime - speed * _flyTime * _flyTime / 2;
            Utils.SetPosition(gameObject, new Vector2(px, py));
            yield return 0;
        }
    }

    private void Initial(Vector2 p)
    {
        Position = p;
        int width = UnityEngine.Random.Range(100, 200);
        _ox = Position.x;
        _oy = Position.y;
        _flyTime = 0;
        // The shell covers width * direction sideways by totalTime, with width from 100 to 199.
        _speedX = width / totalTime;
    }

    private void ChangeRotation()
    {
        _rotationAngle -= direction*7;
        grenade.transform.rotation = Quaternion.Euler(new Vector3(0, 0, _rotationAngle));
    }

    private void Explosion()
    {
        List<Zombie> zombies = ZombieSystemManager.instance.zombieList;
        for (int i = 0; i < zombies.Count; ++i)
        {
            if (Vector2.Distance(Position, zombies[i].Position) <= 150)
            {
                zombies[i].Hurt(80f, BeAttackType.Hurl, HurtSource.Others);
            }
        }
        gameObject.SetActive(false);
        BackgroundController.Shake();
        ExplosionPoolManager.instance.CreateExplosion(
            new Vector3(Position.x, Position.y, Position.y / 10f), 100f);
    }

    public bool CheckExplosion()
    {
        // Checked before each step, so the shell explodes on the first frame after totalTime.
        if (_flyTime > totalTime)
        {
            Explosion();
            return true;
        }
        return false;
    }

    // Update is called once per frame
    void Update()
    {
    
    }
}
