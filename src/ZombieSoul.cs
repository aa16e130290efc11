/*
 * Moves a soul effect along a cubic Bezier from start to target, with inner control points 100
 * units above. The step grows each frame. The parameter is clamped at 1, and then the object
 * returns to the factory.
 */
using UnityEngine;

public class ZombieSoul : MonoBehaviour
{
    Bezier _bezier;
    float _time;
    float deltaTime;

    bool _arriveTarget = false;

    public void Init(Vector3 startPosition, Vector3 targetPosition)
    {
        _arriveTarget = false;
        _time = 0;
        deltaTime = Time.deltaTime * 0.3f;
        _bezier = new Bezier(startPosition, new Vector3(targetPosition.x, startPosition.y + 100, 0), new Vector3(startPosition.x, targetPosition.y + 100, 0), targetPosition);
    }

    void Move()
    {
        if (!_arriveTarget)
        {
            deltaTime += Time.deltaTime * 2 / 100;
            _time += deltaTime;
            if (_time >= 1)
            {
                _time = 1;
            }
            transform.position = _bezier.GetPointAtTime(_time);
        }
        // The clamp sets _time to exactly 1, so this equality holds.
        if (_time == 1)
        {
            ZombieFactory.instance.DestroyZombieSoul(gameObject);
        }
    }

    void Update()
    {
        Move();
    }
}
