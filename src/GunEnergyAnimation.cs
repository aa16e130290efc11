/*
 * Shows energy as a vertical bar cropped to the fraction, with a marker line at the fill level; a
 * full value animates the fill upward instead of jumping.
 */
using UnityEngine;
using System.Collections;

public class GunEnergyAnimation : MonoBehaviour
{
    public Sprite energyBar;
    public GameObject energyLine;

    private float _height;
    private float _percent = 1f;

    void Awake()
    {
        _height = energyBar.rectangle.Size.y;
        energyLine.SetActive(false);
    }

    public void ShowEnergy(float percent)
    {
        gameObject.SetActive(true);
        energyLine.SetActive(true);
        // A full value fills the bar up from where it is, over the next frames.
        if (percent == 1)
        {
            StartCoroutine(EventOnFull());
            return;
        }
        energyBar.meshWrapper.Part = new Rect(0,0,1,percent);
        // The line sits height * percent - height / 2 from the bar's centre, e.g. -50 for 0.25 of
        // a 200-unit bar.
        Utils.SetPosition(energyLine,energyBar.Position+new Vector2(0,_height*percent - _height/2));
        _percent = percent;
    }

    IEnumerator HideLine()
    {
        yield return new WaitForSeconds(1f);
        energyLine.SetActive(false);
    }

    IEnumerator EventOnFull()
    {
        // Grows 0.05 per frame from the last shown value, then snaps to exactly 1 because _percent
        // can overshoot.
        while (_percent<1)
        {
            _percent += 0.05f;
            energyBar.meshWrapper.Part = new Rect(0,0,1,_percent);
            Utils.SetPosition(energyLine, energyBar.Position + new Vector2(0, _height * _percent - _height / 2));
            yield return 0;
        }
        energyBar.meshWrapper.Part = new Rect(0, 0, 1, 1);
        Utils.SetPosition(energyLine, energyBar.Position + new Vector2(0, _height - _height / 2));
    }
}
