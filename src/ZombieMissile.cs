/*
 * Moves a missile along a Bezier curve toward a random spot near the bottom, stepping once per
 * Update. Init must run before Update. If the missile passes below y = -200, End hurts the hero by
 * 5, shakes the background and invokes delegateEnd. End then spawns an explosion and returns the
 * missile to the factory. If Hurt brings life to zero first, an explosion is spawned without
 * damage and the missile is removed from ZombieSystemManager's missile list. Each explosion goes
 * back to the factory when its animation ends.
 */
using UnityEngine;

public class ZombieMissile : BaseMonoBehaviour
{
    Vector3 _targetPosition;
    Bezier _bezier;
    float _time;
    float deltaTime;
    float speedx = 0.01f;
    float speedy = 0.01f;
    Vector2 _lastPosition;
    float _v;
    int _index;
    float life = 1;

    public System.Action delegateEnd;

    public void Init(int index)
    {
        _index = index;
        _v = 800;

        _time = 0;
        // The starting curve step is 30% of the frame time at Init. Move grows it by
        // Time.deltaTime/100 each frame, so the missile speeds up. At 60 fps it starts near 0.005
        // and gains about 0.00017 per frame.
        deltaTime = Time.deltaTime * 0.3f;
        _targetPosition = new Vector3(0, (float)UnityEngine.Random.Range(-160, -200), -160);
        // All three later control points sit on the target, so the curve ends there.
        _bezier = new Bezier(transform.position, _targetPosition, _targetPosition, _targetPosition);
    }
    void Move()
    {
        if (transform.position.y >= -200)
        {
            deltaTime += Time.deltaTime / 100;
            SetDirection();
            _time += deltaTime;
            transform.position = _bezier.GetPointAtTime(_time);
            

        }
        else
        {
            End();
        }
    }

    public void SetDirection()
    {
        // Points the up axis from the current position toward the previous one. The first call
        // compares against the default zero vector.
        gameObject.transform.up = new Vector3(-transform.position.x + _lastPosition.x, -transform.position.y + _lastPosition.y, 0);
        _v += 100;
        _lastPosition = new Vector2(transform.position.x, transform.position.y);
    }

    void End()
    {
        // Damage, shake and callback happen before the missile is returned to the factory.
        Hero.GetHurt(5);
        BackgroundController.ShakeSmall();
		if (delegateEnd != null)
		{
			delegateEnd();
		}
        GameObject explosionObject = ZombieFactory.instance.CreateMissileExplosion();
        explosionObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
        ZombieFactory.instance.DestroyMissileFront(gameObject);
        explosionObject.GetComponent<SpriteAnimation>().delegateSequenceEnd = new System.Action<string>((name) =>
        {
            ZombieFactory.instance.DestroyMissileExplosion(explosionObject);
        });
    }

    void CreateMissileExplosion()
    {
        GameObject explosionObject = ZombieFactory.instance.CreateMissileExplosion();
        explosionObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
        ZombieFactory.instance.DestroyMissileFront(gameObject);
        ZombieSystemManager.instance.zombieMissleList.Remove(this);
        explosionObject.GetComponent<SpriteAnimation>().delegateSequenceEnd = new System.Action<string>((name) =>
        {
            ZombieFactory.instance.DestroyMissileExplosion(explosionObject);
        });
    }

    public void Hurt(float hurt)
    {
        // life starts at 1, so one hit of 1 or two hits of 0.5 destroy the missile.
        life -= hurt;
        if(life <=0)
        {
            CreateMissileExplosion();
        }
    }

    Vector3[] _path = new Vector3[3];
    void SetPath(Vector3 startPosition)
    {
        _path[0] = startPosition;
        Vector3 targetPosition = new Vector3(UnityEngine.Random.Range(-50, 50), -210, -100);
        _path[1] = new Vector3((startPosition.x + targetPosition.x) * 2 / 3, (startPosition.y + targetPosition.y) / 2, -100);
        _path[2] = targetPosition;
    }

    void Update()
    {
        Move();
    }

}
