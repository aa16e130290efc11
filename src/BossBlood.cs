using UnityEngine;

/// <summary>
/// The boss's health bar: bar's width follows the boss's life.
/// </summary>
public class BossBlood : MonoBehaviour
{
    public Sprite bar;

    void Update()
    {
        if (bar != null)
        {
            bar.meshWrapper.Part = new Rect(0, 0, GetComponent<Boss0>().GetLifePercent(), 1);
        }
    }
}
