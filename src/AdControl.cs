using UnityEngine;

/// <summary>
/// Shows and hides the game's ads: the slider ad on the menu and mission screens, and the big ad
/// once a session on the menu. It lives on the BootStrap scene and survives scene loads.
/// </summary>
public class AdControl : MonoBehaviour
{
    public static AdControl instance;

    public bool isSliderAdShown;
    public bool isBigAdShown;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowSliderAd()
    {
        isSliderAdShown = true;
    }

    public void HideSliderAd()
    {
        isSliderAdShown = false;
    }

    public void ShowBigAd()
    {
        isBigAdShown = true;
    }
}
