/*
 * Draws a trailing health bar behind the hero's life bar. When the two widths differ, a single
 * coroutine shrinks the trailing bar at half a unit per second until it reaches the current
 * health, then snaps it exactly. A flag keeps Update from starting a second coroutine while one is
 * running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeroLifeBottom : MonoBehaviour
{
    private Sprite _life;
    private Sprite _lifeBottom;

    private bool _needToChange;

    private float _lastPercent = 1f;

    Sprite life
    {
        get
        {
            if (_life == null)
            {
                _life = GetComponent<Sprite>();
            }

            return _life;
        }
    }

    /// <summary>
    /// The fraction of health shown, read from the life sprite's visible width.
    /// </summary>
    float currentPercent
    {
        get
        {
            return life.meshWrapper.Part.width;
        }
    }

    Sprite lifeBottom
    {
        get
        {
            if (_lifeBottom == null)
            {
                _lifeBottom = transform.Find("LifeBottom").GetComponent<Sprite>();
            }

            return _lifeBottom;
        }
    }

    /// <summary>
    /// Going from 1.0 to 0.6 takes 0.4 / 0.5 = 0.8 seconds. If health rose above the trailing bar,
    /// the loop is skipped and the bar snaps up at once.
    /// </summary>
    IEnumerator LifeBottomControl()
    {
        while (lifeBottom.meshWrapper.Part.width >= currentPercent)
        {
            lifeBottom.meshWrapper.Part = new Rect(0, 0, lifeBottom.meshWrapper.Part.width - Time.deltaTime / 2, 1);
            yield return true;
        }
        lifeBottom.meshWrapper.Part = new Rect(0, 0, currentPercent, 1);
        // Clearing the flag lets Update start the next catch-up.
        _needToChange = false;
    }

    void Update()
    {
        if (currentPercent == 0)
        {
            // At zero health the trailing bar is hidden.
            lifeBottom.gameObject.SetActive(false);
        }

        if (lifeBottom.meshWrapper.Part.width != currentPercent && !_needToChange)
        {
            _needToChange = true;

            StartCoroutine("LifeBottomControl");
        }
    }
}
