/*
 * A hidden child effect for an attack. Awake hides it and listens to the parent SpriteAnimation's
 * middle events. On index 3 of any parent sequence whose name contains "Attack", it shows itself
 * and plays. It hides again when its own animation ends. The parent object must carry a
 * SpriteAnimation.
 */
using UnityEngine;

public class ZombieOrangutanAttackEffect : MonoBehaviour
{
    SpriteAnimation _parentSpriteAnimation;
    SpriteAnimation parentSpriteAnimation
    {
        get
        {
            if (_parentSpriteAnimation == null)
            {
                _parentSpriteAnimation = transform.parent.GetComponent<SpriteAnimation>();
            }
            return _parentSpriteAnimation;
        }
    }

    SpriteAnimation _spriteAnimation;
    SpriteAnimation spriteAnimation
    {
        get
        {
            if (_spriteAnimation == null)
            {
                _spriteAnimation = GetComponent<SpriteAnimation>();
            }
            return _spriteAnimation;
        }
    }

    void OnDestroy()
    {
        // Detaches from the parent's event so it no longer calls into this destroyed object.
        parentSpriteAnimation.delegateSequenceMiddle -= MiddleAction;
    }

    void Awake()
    {
        parentSpriteAnimation.delegateSequenceMiddle += MiddleAction;
        spriteAnimation.delegateSequenceEnd = (name) =>
        {
            spriteAnimation.gameObject.SetActive(false);
        };
        gameObject.SetActive(false);
    }

    void MiddleAction(int index)
    {
        if (parentSpriteAnimation.currentSequenceName.Contains("Attack") && index == 3)
        {
            gameObject.SetActive(true);
            spriteAnimation.Play();
        }
    }
}
