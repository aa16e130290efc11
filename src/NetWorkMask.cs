using UnityEngine;

/// <summary>
/// Shown while a server call is pending; the back key does nothing while it is up.
/// </summary>
public class NetWorkMask : MonoBehaviour
{
    public static bool isActive = false;

    static NetWorkMask _instance;

    public static NetWorkMask GetInstance()
    {
        if (_instance == null)
        {
            GameObject go = new GameObject("NetWorkMask");
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<NetWorkMask>();
        }
        return _instance;
    }

    public void Show()
    {
        isActive = true;
        gameObject.SetActive(true);
    }

    public static void Hide()
    {
        isActive = false;
        if (_instance != null)
        {
            _instance.gameObject.SetActive(false);
        }
    }
}
