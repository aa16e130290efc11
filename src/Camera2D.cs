using UnityEngine;

/// <summary>
/// The orthographic camera of the 854x480 design space centred on the origin. A screen of
/// another shape shows the whole design width and more or less height.
/// </summary>
[RequireComponent(typeof(Camera))]
public class Camera2D : SingletonMonoBehaviour<Camera2D>
{
    public float width = 854;
    public float height = 480;

    void Awake()
    {
        camera.orthographicSize = Mathf.Max(height / 2, width / 2 * Screen.height / Screen.width);
    }
}
