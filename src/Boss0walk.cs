using System;
using UnityEngine;

/// <summary>
/// The boss walking to and fro across the screen; speed is signed, positive to the right.
/// </summary>
public class Boss0walk : BaseMonoBehaviour
{
    /// <summary>
    /// The walk turns round past this x on either side.
    /// </summary>
    public const float TURN_X = 350f;

    public float speed = 0.5f;
    public bool isVisible;
    public Action delegateStopWalk;
    public Action delegateEnd;

    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);
        isVisible = visible;
    }

    /// <summary>
    /// Stops to attack.
    /// </summary>
    public void StopWalk()
    {
        if (delegateStopWalk != null)
        {
            delegateStopWalk();
        }
    }

    /// <summary>
    /// The boss leaves the battle.
    /// </summary>
    public void End()
    {
        if (delegateEnd != null)
        {
            delegateEnd();
        }
    }

    void Update()
    {
        if (Position.x > TURN_X && speed > 0 || Position.x < -TURN_X && speed < 0)
        {
            speed = -speed;
        }
        transform.Translate(speed * 100 * Time.deltaTime, 0, 0);
    }
}
