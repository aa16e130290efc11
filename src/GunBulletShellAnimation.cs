/*
 * Shows ammo as a column of shell objects. ShowEnergy turns a fraction into a number of visible
 * shells and plays a spent-shell effect when that number changes. A fraction of zero instead
 * refills the column one shell at a time, and _isReloading keeps ShowEnergy from redrawing while
 * that runs. _percent stores the last fraction so repeats are ignored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GunBulletShellAnimation : MonoBehaviour
{
    #region public variable
    public SpriteAnimation costAnimation;
    public GameObject prefabOfShell;
    public int count;
    #endregion

    #region private variable
    private List<GameObject> _shells;
    private int _currCount;
    private bool _isReloading;
    private float _percent = 1f;
    #endregion

    void Awake()
    {
        _currCount = count;
        _shells = new List<GameObject>();

        // Shells are stacked over 70 units from y = -35 using integer division, e.g. count 3 gives
        // -35, -12 and 11.
        for (int i = 0; i < count; i++)
        {
            GameObject shell = Instantiate(prefabOfShell);
            shell.transform.parent = transform;
            shell.transform.localPosition = new Vector3(0,-35 + 70 * i/count,-1);
            _shells.Add(shell);
        }

        // Hides the cost animation once its sequence ends.
        costAnimation.delegateSequenceEnd = delegate(string name)
        {
            costAnimation.gameObject.SetActive(false);
        };
    }

    public void SetPercent(float p)
    {
        if (_percent == 0f)
        {
            _percent = p;
        }
    }

    public void ShowEnergy(float percent,float time = 1.5f)
    {
        gameObject.SetActive(true);
        if (percent == _percent)
        {
            return;
        }
        // Zero starts the refill animation instead of emptying the column, unless one is already
        // running, and _percent is left unchanged.
        if (percent == 0)
        {
            if (!_isReloading)
            {
                StartCoroutine(EventOnFull(time));
            }
            return;
        }

        // Rounded up so any ammo left shows a shell, e.g. 0.35 of 10 shows 4.
        int currCount = Mathf.CeilToInt(percent*count);
        if (_currCount != currCount && !_isReloading)
        {
            _currCount = currCount > count ? count : currCount;

            //invisible all the bullets
            for (int i = 0; i < count; i++)
            {
                _shells[i].SetActive(false);
            }

            //visible the amount of bullets
            for (int i = 0; i < _currCount; i++)
            {
                _shells[i].SetActive(true);
                _shells[i].transform.localPosition = new Vector3(0, -35 + 70 * i / count, -1);
                _shells[i].transform.rotation = Quaternion.Euler(Vector3.zero);
            }

            ShowCostAnimation();
        }
        _percent = percent;
    }

    IEnumerator EventOnFull(float time)
    {
        _isReloading = true;
        for (int i = 0; i < count; i++)
        {
            _shells[i].SetActive(false);
        }
        // Shells reappear bottom-up, one every time / count seconds, e.g. 0.15 s for 1.5 s and 10
        // shells.
        for (int i = 0; i < count; i++)
        {
            _shells[i].SetActive(true);
            _shells[i].transform.localPosition = new Vector3(0, -35 + 70 * i / count, -1);
            _shells[i].transform.rotation = Quaternion.Euler(Vector3.zero);
            SoundManager.GetInstance().Play("bullet_reloading");
            yield return new WaitForSeconds(time/count);
        }
        _isReloading = false;
        _currCount = count;
        // With 1 stored, a following full value does nothing.
        _percent = 1f;
    }

    void ShowCostAnimation()
    {
        costAnimation.gameObject.SetActive(true);
        costAnimation.Play();
        // _currCount now names the first hidden shell, the one just spent; the clamp writes back
        // to the field, so a full column is stored as count - 1.
        if (_currCount >= count)
        {
            _currCount = count - 1;
        }
        else if (_currCount < 0)
        {
            _currCount = 0;
        }
        costAnimation.transform.position = _shells[_currCount].transform.position + new Vector3(-9, 0);

        StartCoroutine(ShellFly(_shells[_currCount]));
    }

    IEnumerator ShellFly(GameObject shell)
    {
        float t = 0;
        shell.SetActive(true);
        // Spins the shell and drifts it for 0.4 s; the drift is added per frame, so the distance
        // depends on frame rate.
        while (t < 0.4f)
        {
            t += Time.deltaTime;
            shell.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -720 * t * 2));
            shell.transform.position += new Vector3(4, 2, 0);
            yield return 0;
        }
        shell.SetActive(false);
    }

    void OnShellFly(float t)
    {
        // t runs from 0 to 1, and the shell is hidden only when t is exactly 1.
        if (_currCount > count - 1 || _currCount < 0)
        {
            return;
        }
        _shells[_currCount].SetActive(true);
        _shells[_currCount].transform.rotation = Quaternion.Euler(new Vector3(0, 0, -720 * t));
        _shells[_currCount].transform.position += new Vector3(5, 3, 0);
        if (t == 1)
        {
            _shells[_currCount].SetActive(false);
        }
    }
}
