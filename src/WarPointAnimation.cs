using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The War Point spending animation shown before a battle starts; run as a coroutine.
/// </summary>
public class WarPointAnimation : MonoBehaviour
{
    private const float Duration = 0.8f;

    /// <summary>
    /// Shows the animation for its length, hides it, then calls onEnd.
    /// </summary>
    public IEnumerator PlayAnimation(Action onEnd)
    {
        gameObject.SetActive(true);
        yield return new WaitForSeconds(Duration);
        gameObject.SetActive(false);
        if (onEnd != null)
            onEnd();
    }
}
