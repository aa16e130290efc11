/*
 * Asks the server for the client version and keeps the USA and Russia asset versions it returns.
 * Callers can then run coroutines that download the assets and save the matching version when
 * done. Each public method wraps a private routine in MainThreadRunner and returns the Coroutine.
 * A caller can yield on it until the routine's callback sets a local flag. If LoadRussiaAssets
 * runs before UpdateApk has set the versions, the field's default of 0 is saved.
 */
using System;
using System.Collections;
using UnityEngine;

public class AssetDownLoadControl
{

    private static int _RussiaAssetVersion;

    private static int _USAAssetVersion = 1;

    public static bool downLoadRussiaAssetsInGame;

    public static string needUpdateForce = "0";

    /// <summary>
    /// check client version
    /// </summary>
    /// <param name="checkResourcesVersionCount"></param>
    /// <param name="onDone"></param>
    private static void CheckVersion(int checkResourcesVersionCount, Action onDone)
    {
        // A null response is retried at once with no delay or limit, so onDone waits until a
        // response arrives.
        NetworkCenter.CheckVersion(checkResourcesVersionCount, delegate(HttpClient.VersionResponse versionInfo)
        {
            if (versionInfo == null)
            {
                CheckVersion(checkResourcesVersionCount, onDone);
                return;
            }
            // Example: resourceVersion "3_5" gives versions[0] = "3" (USA) and versions[1] = "5"
            // (Russia). A missing part throws IndexOutOfRangeException, and a non-number throws
            // FormatException.
            string[] versions = versionInfo.resourceVersion.Split('_');
			Log.Error("======version "+ versionInfo.version);
			
            if (versionInfo.needUpdate)
            {
                // When an update is available, the prompt shows only when the counter is a
                // multiple of five. Counts 0, 5 and 10 prompt; counts 1 to 4 store the versions
                // and go straight on. The counter rises after either branch.
                if (GameGlobal.updateApkWindowShowCount % 5 != 0) 
                {
                    _RussiaAssetVersion = Convert.ToInt32(versions[1]);
                    _USAAssetVersion = Convert.ToInt32(versions[0]);
                    onDone();
                    
                } 
                else 
                {
                    Log.Error("need to update apk");
                    ConfirmWindow.GetInstance().InitialWindow(versionInfo.notes,delegate()
                    {
                        Application.OpenURL(versionInfo.url);
                    }, 
                    delegate()
                    {
                        Debug.LogError("needupdate 1:  " + needUpdateForce);
                        // With needUpdateForce "1", declining quits and onDone never runs;
                        // otherwise startup goes on. Accepting only opens the update URL and never
                        // calls onDone.
                        if (needUpdateForce.Equals("1"))
                        {
                            Application.Quit();
                        }
                        else
                        {
                            _RussiaAssetVersion = Convert.ToInt32(versions[1]);
                            _USAAssetVersion = Convert.ToInt32(versions[0]);
                            onDone();
                        }
                    });
                }
                GameGlobal.updateApkWindowShowCount ++;
            }
            else
            {
                _RussiaAssetVersion = Convert.ToInt32(versions[1]);
                _USAAssetVersion = Convert.ToInt32(versions[0]);

                onDone();
            }


        });
    }

    private static IEnumerator RoutineUpdateApk()
    {
        var isGotRet = false;

        CheckVersion(2, delegate()
                {
                    isGotRet = true;
                }
        );

        // The callback sets the captured flag, so this loop yields one frame at a time and ends
        // only once CheckVersion calls onDone.
        while (!isGotRet)
        {
            yield return 0;
        }
    }

    public static Coroutine UpdateApk()
    {
        return MainThreadRunner.RunCoroutine
            (RoutineUpdateApk());
    }

    /// <summary>
    /// check and download the first asset
    /// </summary>
    /// <returns></returns>
    private static IEnumerator RoutineCheckRussiaResourcesVersion()
    {
        var gotRet = false;
            DynamicResources.CheckAndDownloadRussiaAsset(delegate(string name){}, delegate()
                                                             {
                                                                 StorageManager.SaveAssetsVersion(_RussiaAssetVersion, ResourceType.Russia);
                gotRet = true;
            });
        while (!gotRet)
        {
            yield return 0;
        }
    }

    private static IEnumerator NofirstDownload()
    {
        yield return true;
    }

    /// <summary>
    /// check and download the first asset
    /// </summary>
    /// <returns></returns>
    private static IEnumerator RoutineCheckUSAResourcesVersion()
    {
        var gotRet = false;
        DynamicResources.CheckAndDownloadUSAAsset(delegate (string name) { }, delegate ()
                                                  {
							StorageManager.SaveAssetsVersion(_USAAssetVersion, ResourceType.USA);
                                                      gotRet = true;
        });
        while (!gotRet)
        {
            yield return 0;
        }
    }

    /// <summary>
    /// Loads the first assets.
    /// </summary>
    /// <returns>The first assets.</returns>
    public static Coroutine LoadRussiaAssets()
    {
        return MainThreadRunner.RunCoroutine
            (RoutineCheckRussiaResourcesVersion());
    }

    /// <summary>
    /// The wrapped routine yields once and ends, so a caller waiting on it resumes after one frame
    /// without any download.
    /// </summary>
    public static Coroutine LoadFirstAssets()
    {
        return MainThreadRunner.RunCoroutine
            (NofirstDownload());
    }

    public const string HAD_LOAD_FIRST_ASSETS = "hadLoadFirstAssets";

    public static int hadLoadFristAssets;
}
