/*
 * Spawns a gun's bullets from a lazily built pool of prefabBullet instances. CreateBullet and
 * CreateDeviceBullet take a free element, which the pool's busy hook activates, moves to the
 * creator and aims along Direction. Bullets end themselves by going inactive, and Update's
 * CheckBulletRecycle hands such objects back to the pool. GetBulletPrefab swaps the prefab and
 * asks the pool for more elements.
 */
using Lantevan.Base;
using UnityEngine;


public class BulletCreater : MonoBehaviour
{
    public GameObject prefabBullet;
    public GameObject firingAnimation;

    private Vector2 _direction;
    private Pool<GameObject> _bulletPool;

    private void Awake()
    {
        _direction = new Vector2(0, 1);
        if (firingAnimation != null && firingAnimation.GetComponent<SpriteAnimation>() != null)
        {
            // Hides the muzzle flash when its sequence ends, so each shot can show it again.
            firingAnimation.GetComponent<SpriteAnimation>().delegateSequenceEnd = delegate(string name)
            {
                firingAnimation.SetActive(false);
            };
        }
    }

    public void GetBulletPrefab(int id)
    {
        // The pool's factory reads this field each time it creates an instance, so elements
        // created after a swap use the new prefab, while existing ones keep the old one.
        prefabBullet = PrefabAssetManager.Load("Local/Prefabs/GunBullet/Bullet_" + id, typeof(UnityEngine.Object), false) as GameObject;
        pool.IncreaseFreeElement(20);
    }

    public Vector2 Direction
    {
        set { _direction = value; }
        get { return _direction; }
    }

    public Pool<GameObject> pool
    {
        get
        {
            if (_bulletPool == null)
            {
                _bulletPool = new Pool<GameObject>(delegate()
                {
                    GameObject g = Instantiate(prefabBullet);
                    g.transform.position = new Vector3(transform.position.x, transform.position.y, -180);
                    return g;
                }
                );

                _bulletPool.WhenFree = delegate(GameObject obj)
                {
                    obj.SetActive(false);
                };

                _bulletPool.WhenBusy = delegate(GameObject obj)
                {
                    obj.SetActive(true);
                    obj.transform.position = new Vector3(transform.position.x, transform.position.y, -130);
                    Bullet bullet = obj.GetComponent<Bullet>();
                    if (bullet != null)
                    {
                        // Bullet.Awake reads the touch point once per instance, so reused bullets
                        // get a fresh one here.
                        bullet.touchPoint = GamingTouchManager.GetPoint();
                    }
                    // Direction has to be set before taking an element, because the aim is applied
                    // at hand-out.
                    obj.transform.up = _direction;
                };
            }

            return _bulletPool;
        }
    }

    public GameObject CreateDeviceBullet(float damage)
    {
        if (firingAnimation != null)
        {
            firingAnimation.SetActive(true);
        }
        GameObject bulletObj = pool.GetFreeElement();
        BulletOfBattery bullet = bulletObj.GetComponent<BulletOfBattery>();
        if (bullet != null)
        {
            bullet.SetDamage(damage, new Vector2(transform.position.x, transform.position.y));
        }
        return bulletObj;
    }


    public GameObject CreateBullet()
    {
        if (firingAnimation != null)
        {
            firingAnimation.SetActive(true);
        }

        GameObject o = pool.GetFreeElement();
        //声音结束
        if (o.audio != null && !SoundManager._isSoundClose)
        {
            o.audio.Play();
        }
        else if (o.audio != null)
        {
            o.audio.Stop();
        }

        return o;
    }

    public void CheckBulletRecycle()
    {
        for (int i = 0; i < pool.BusyList.Count; i++)
        {
            GameObject o = pool.BusyList[i];

            if (!o.activeSelf)
            {
                pool.FreeElement(o);
                // Stops after the first inactive bullet, so at most one returns to the pool per
                // frame; others wait for later frames.
                break; 
            }
        }
    }

    private void Update()
    {
        CheckBulletRecycle();
    }
}
