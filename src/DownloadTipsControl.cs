using UnityEngine;

/// <summary>
/// The small tip that tells the state of a content download ("checking", then the progress).
/// </summary>
public class DownloadTipsControl : MonoBehaviour
{
    static DownloadTipsControl _instance;

    public string state;
    public int progress;

    public static DownloadTipsControl instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("DownloadTips").AddComponent<DownloadTipsControl>();
            }
            return _instance;
        }
    }

    public void Show(Vector2 position, int progress, string state)
    {
        gameObject.SetActive(true);
        transform.position = new Vector3(position.x, position.y, transform.position.z);
        this.progress = progress;
        this.state = state;
    }
}
