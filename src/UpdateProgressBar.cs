/*
 * Fills a progress bar sprite to a fraction and moves its flag along with the edge of the fill.
 */
using UnityEngine;

public class UpdateProgressBar : MonoBehaviour
{
    public GameObject progressBar;
    public GameObject progressBarBottom;
    public GameObject progressBarFlag;

    private Sprite _progressBar;
    private Sprite _progressBarBottom;
    private Sprite _progressBarFlag;

    private float _percent;
    private float _offset;

    void Awake()
    {
        _progressBar = progressBar.GetComponent<Sprite>();
        _progressBarBottom = progressBarBottom.GetComponent<Sprite>();
        _progressBarFlag = progressBarFlag.GetComponent<Sprite>();
    }

    public float percent
    {
        get
        {
            return _percent;
        }
        set
        {
            // Values above 1 are clamped to 1. The flag moves by the change in fill width since
            // the last set: on a 200-wide bar, 0.25 moves it 50, then 0.5 moves it another 50,
            // because _offset remembers the previous 50.
            if (value > 1)
                value = 1;
            _percent = value;

            _progressBar.meshWrapper.Part = new Rect(0, 0, percent, 1);
            progressBarFlag.transform.Translate(_progressBar.rectangle.Size.x * percent - _offset, 0, 0);
            _offset = _progressBar.rectangle.Size.x * percent;
        }
    }
}
