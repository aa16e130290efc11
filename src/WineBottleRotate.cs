/*
 * Moves a bottle in a straight line over FLY_TIME seconds, from where it stood when Init ran to
 * its target, spinning as it goes, then stops and raises the landing callback once.
 */
using System;
using UnityEngine;

/// <summary>
/// A thrown bottle spinning towards its target; delegateEndOfWineBottleRotate is raised when it
/// lands.
/// </summary>
public class WineBottleRotate : MonoBehaviour
{
    public const float FLY_TIME = 0.6f;

    public Action delegateEndOfWineBottleRotate;
    public float damage;

    private Vector3 _from;
    private Vector3 _target;
    private float _time;
    private bool _isFlying;

    public void Init(float hurt, Vector3 target)
    {
        damage = hurt;
        _from = transform.position;
        _target = target;
        _time = 0;
        _isFlying = true;
    }

    void Update()
    {
        if (!_isFlying)
        {
            return;
        }
        _time += Time.deltaTime;
        // Clamping the fraction at 1 holds the last frame on the target; for example, 0.65 s of
        // flight gives 1.08, which is clamped to 1.
        transform.position = Vector3.Lerp(_from, _target, Mathf.Min(_time / FLY_TIME, 1f));
        transform.Rotate(new Vector3(0, 0, 720 * Time.deltaTime), Space.Self);
        if (_time >= FLY_TIME)
        {
            _isFlying = false;
            if (delegateEndOfWineBottleRotate != null)
            {
                delegateEndOfWineBottleRotate();
            }
        }
    }
}
