using UnityEngine;

/// <summary>
/// The battle background: explosions, hits and kills shake it.
/// </summary>
public class BackgroundController : SingletonMonoBehaviour<BackgroundController>
{
    private Vector3 _orginalPosition;

    void Awake()
    {
        _orginalPosition = transform.localPosition;
    }

    /// <summary>
    /// A strong shake, for explosions.
    /// </summary>
    public static void Shake()
    {
        instance.ShakeBy(new Vector3(10, 10, 0), 0.3f);
    }

    /// <summary>
    /// A light shake, for hits and kills.
    /// </summary>
    public static void ShakeSmall()
    {
        instance.ShakeBy(new Vector3(4, 4, 0), 0.15f);
    }

    private void ShakeBy(Vector3 amount, float time)
    {
        iTween.Stop(gameObject);
        transform.localPosition = _orginalPosition;
        iTween.ShakePosition(gameObject, amount, time);
    }
}
