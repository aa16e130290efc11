using UnityEngine;

/// <summary>
/// The notices window; the back key hides it while it is up.
/// </summary>
public class NoticesWindow : MonoBehaviour
{
    public static bool isActive = false;

    static NoticesWindow _instance;

    public static NoticesWindow GetInstance()
    {
        if (_instance == null)
        {
            _instance = new GameObject("NoticesWindow").AddComponent<NoticesWindow>();
        }
        return _instance;
    }

    public void Hide()
    {
        isActive = false;
        gameObject.SetActive(false);
    }
}
