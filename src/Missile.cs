/*
 * Initial makes a missile climb 50 units over 0.3 s, then follow an iTween path through a random
 * point to the target over 0.5 s, turning to face its motion on each update. When the path
 * completes, End hurts every zombie within 100 units by the stored damage. It then shakes the
 * background, spawns an explosion and deactivates the missile.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Missile : BaseMonoBehaviour
{
    public GameObject prefabExplosion;

    private Vector2 _lastPosition;
    private float _t;
    private Vector3[] _path = new Vector3[2];
    private int _flag;
    private List<Zombie> _zombieList;
    private float damage = 1f;

    // Use this for initialization
    void Awake()
    {
    }

    void SetDirection()
    {
        // Faces along the movement since the previous update.
        gameObject.transform.up = new Vector3(transform.position.x - _lastPosition.x, transform.position.y - _lastPosition.y, 0);
        _lastPosition = new Vector2(transform.position.x, transform.position.y);
    }

    void End()
    {
        List<Zombie> zombies = ZombieSystemManager.instance.zombieList;
        for (int i = 0; i < zombies.Count; ++i)
        {
            if (Vector2.Distance(Position, zombies[i].Position) <= 100)
            {
                zombies[i].Hurt(damage, BeAttackType.Hurl, HurtSource.Others);
            }
        }
        BackgroundController.Shake();
        ExplosionPoolManager.instance.CreateExplosion(
            new Vector3(Position.x, Position.y, Position.y / 10f), 100f);

        gameObject.SetActive(false);
    }

    public void Initial(Vector2 targetPosition, float damage)
    {
        _lastPosition = transform.position;
        this.damage = damage;
        // The waypoint uses whole-number coordinates in fixed ranges, not offsets from the launch
        // point.
        _path[0] = new Vector3(Random.Range(-250, 250), Random.Range(-200, 200));
        _path[1] = new Vector3(targetPosition.x, targetPosition.y, -100);
        transform.up = Vector3.up;

        // The path tween is delayed 0.3 s so that it starts when this climb ends.
        iTween.MoveTo(gameObject, transform.position + new Vector3(0, 50, 0), 0.3f);
        iTween.MoveTo(gameObject,
            iTween.Hash("path", _path, "delay", 0.3f, "easetype",
                        iTween.EaseType.linear, "time", 0.5f, "onupdate", "SetDirection", "oncomplete", "End"));
    }

    IEnumerator CorutineOnMove()
    {
        iTween.MoveTo(gameObject,
            iTween.Hash("position", transform.position + new Vector3(0, 50, 0), "easetype",
                        iTween.EaseType.easeInSine, "time", 0.5f));
        yield return new WaitForSeconds(0.5f);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
