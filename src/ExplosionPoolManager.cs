/*
 * Keeps one scene-wide manager that reuses explosion objects from a pool built on first use.
 * CreateExplosion takes a free object, moves it to the given position and initialises its
 * BigExplosion with a radius. Each frame, Update returns to the pool at most one busy object that
 * is no longer active. The pool activates objects when it hands them out and deactivates them when
 * they are freed.
 */
using Lantevan.Base;
using UnityEngine;

public class ExplosionPoolManager : MonoBehaviour
{
    private static ExplosionPoolManager _instance;

	public GameObject prefabExplosion;

	private Pool<GameObject> _explosionPool;

    public static ExplosionPoolManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (ExplosionPoolManager)FindObjectOfType(typeof(ExplosionPoolManager));
			}
            
			if (_instance == null)
			{
                _instance = new GameObject("ExplosionPoolManager").AddComponent<ExplosionPoolManager>();
			}
			return _instance;
		}
		set
		{
			_instance = value;
		}
	}

	public Pool<GameObject> pool
	{
		get
		{
            if(_explosionPool == null)
            {
                _explosionPool = new Pool<GameObject>(() =>
				{
                    GameObject explosion = Instantiate(prefabExplosion);
                    // This z of -80 only applies until CreateExplosion overwrites the whole
                    // position.
                    explosion.transform.position = new Vector3(transform.position.x, transform.position.y, -80f);
					return explosion;
                });
                _explosionPool.WhenFree = ((GameObject obj) => {
                    obj.SetActive(false);
                });
                _explosionPool.WhenBusy = ((GameObject obj) => {
                    obj.SetActive(true);
                });
            }
			return _explosionPool;
		}
	}

	private void Awake()
	{
        _instance = this;
	}

	public void CreateExplosion(Vector3 pos, float radius = 100f)
	{
		var explosion = pool.GetFreeElement();
		explosion.transform.position = pos;
		explosion.GetComponent<BigExplosion>().Initial(radius);
	}

	public void RecycleExplosion()
	{
		for (int i = 0; i < pool.BusyList.Count; i++)
		{
			GameObject explosion = pool.BusyList[i];
            if(!explosion.activeSelf)
            {
                pool.FreeElement(explosion);
                // Only the first finished object is freed per frame, so several finished
                // explosions return over successive frames.
                break;
            }
		}
	}

	private void Update()
	{
		this.RecycleExplosion();
	}

	private void OnDestroy()
	{
		_instance = null;
	}
}
