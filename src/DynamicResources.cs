using System;

/// <summary>
/// Checks the content packages (USA, Russia) and fetches what is missing. The packages ship with
/// the game here (StreamingAssets) and no content server is reached, so a check ends at once.
/// </summary>
public class DynamicResources
{
    /// <summary>
    /// Set by the screen waiting on a download, to start it again when the connection comes back.
    /// </summary>
    public static Action downloadCallBack;

    public static bool isDownloading = false;

    public static void CheckAndDownloadRussiaAsset(Action<string> onProgress, Action onDone)
    {
        CheckAndDownload(ResourceType.Russia, onProgress, onDone);
    }

    public static void CheckAndDownloadUSAAsset(Action<string> onProgress, Action onDone)
    {
        CheckAndDownload(ResourceType.USA, onProgress, onDone);
    }

    static void CheckAndDownload(ResourceType type, Action<string> onProgress, Action onDone)
    {
        isDownloading = true;
        onProgress(type.ToString());
        isDownloading = false;
        onDone();
    }
}
