/*
 * Builds gunFireCount muzzle-flash sprites from the GunfireUnit prefab, taken from a pool created
 * on first use, and stacks them into one flame. Each sprite sits higher, larger and fainter than
 * the one before, and plays Gunfire1 or Gunfire2 at random.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Lantevan.Base;

public class GunFire : MonoBehaviour {

    #region public variable

    public int gunFireCount;

    #endregion

    #region private variable

    private GameObject _gunFirePrefab;

    private Pool<GameObject> _gunFirePool;
    private List<GameObject> _gunFires;

    #endregion
    void Awake(){
        // The prefab must be loaded before initGunFires, since the pool's factory instantiates it.
        _gunFirePrefab = Resources.Load("GunfireUnit",typeof(GameObject)) as GameObject;
        initGunFires();
        gunAction();
    }

    #region Pool

    public Pool<GameObject> GunFirePool
    {
        get
        {
            if (_gunFirePool == null)
            {
                _gunFirePool = new Pool<GameObject>(delegate
                {
                    return Instantiate(_gunFirePrefab);
                });
                // Freed elements are deactivated and taken elements are activated.
                _gunFirePool.WhenFree = delegate(GameObject gunFire)
                {
                    gunFire.SetActive(false);
                };

                _gunFirePool.WhenBusy = delegate(GameObject gunFire)
                {
                    gunFire.SetActive(true);
                };
            }

            return _gunFirePool;
        }
    }
    #endregion

    void initGunFires()
    {
        _gunFires = new List<GameObject>();
        for (int i = 0; i < gunFireCount;i++ )
        {
            GameObject gunFire = GunFirePool.GetFreeElement();
            gunFire.transform.parent = gameObject.transform;
            _gunFires.Add(gunFire);
        }
    }

    void gunAction(){
        for(int i =0;i<gunFireCount;i++){
            // Offsets of 10i + i² give 0, 11, 24 and 39 for the first four; scale grows by 0.1 and
            // alpha drops by 0.1 each, reaching zero at i = 10.
            _gunFires[i].transform.position +=new Vector3(0,10*i+i*i,0);
            _gunFires[i].GetComponent<SpriteAnimation>().Play("Gunfire"+UnityEngine.Random.Range(1,3), SpriteAnimation.PlayMode.Normal);
            _gunFires[i].transform.localScale = new Vector3(0.3f+0.1f*i,0.3f+0.1f*i,0f);
            _gunFires[i].GetComponent<Sprite>().meshWrapper.Color = new Color(1f,1f,1f,1f-i*0.1f);
        }
    }

}
