using UnityEngine;
using System.Collections;

/// <summary>
/// Shows one light of the gacha border, with either its yellow or its white child visible.
/// </summary>
public class GachaPoint : MonoBehaviour {

    public GameObject yellowPoint;
    public GameObject whitePoint;

    bool _yellow;

    public void SetState (bool isYellow)
    {
        _yellow = isYellow;
        yellowPoint.SetActive(isYellow);
        whitePoint.SetActive(!isYellow);
    }

    /// <summary>
    /// Flips the light every 0.3 s for as long as the coroutine runs; it has no exit of its own.
    /// </summary>
    public IEnumerator LightAnimation ()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.3f);
            SetState(!_yellow);
        }
    }
}
