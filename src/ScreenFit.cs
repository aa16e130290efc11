using UnityEngine;

/// <summary>
/// With enableScaleFit, stretches the object from the 854x480 design shape to the screen's shape
/// so a full-screen object covers any screen.
/// </summary>
public class ScreenFit : MonoBehaviour
{
    public bool enableScaleFit;

    void Start()
    {
        if (!enableScaleFit)
            return;
        float stretch = (float)Screen.width / Screen.height / (854f / 480f);
        Vector3 s = transform.localScale;
        if (stretch > 1)
            transform.localScale = new Vector3(s.x * stretch, s.y, s.z);
        else
            transform.localScale = new Vector3(s.x, s.y / stretch, s.z);
    }
}
