using System;
using UnityEngine;

/// <summary>
/// The explosion over the dying boss; delegateEndOfExplosion is raised when it has played.
/// </summary>
[RequireComponent(typeof(SpriteAnimation))]
public class BossExplosion : MonoBehaviour
{
    public Action delegateEndOfExplosion;

    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);
        if (visible)
        {
            SpriteAnimation spriteAnimation = GetComponent<SpriteAnimation>();
            spriteAnimation.delegateSequenceEnd = (string name) =>
            {
                gameObject.SetActive(false);
                if (delegateEndOfExplosion != null)
                {
                    delegateEndOfExplosion();
                }
            };
            spriteAnimation.Play();
        }
    }
}
