/*
 * Keeps a static cache of loaded asset bundles, keyed by the URL each came from. A load runs as a
 * coroutine on MainThreadRunner. A cached URL is answered at once; otherwise the bundle is fetched
 * with WWW, progress is reported each frame, and a good result is cached before onDone gets it.
 * Unload drops the bundle's cache entry, unloads the bundle, then asks Unity to free unused
 * assets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssetBundleManager
{

    #region Public Fields

    public static int Count
    {
        get
        {
            return _assetMap.Count;
        }
    }

    #endregion

    #region Public Methods



    public static Coroutine LoadAssetBundle
        (string url, Action<AssetBundle> onDone, Action<float> onProgress = null)
    {
        return MainThreadRunner.RunCoroutine
            (RoutineLoadAssetBundle(url, onDone, onProgress));
    }

    public static void Unload(AssetBundle bundle, bool unloadAll)
    {
        if (Contains(bundle))
        {
            // The loop must break right after Remove: removing from a Dictionary while enumerating
            // it makes the next MoveNext throw. Only the first key mapped to this bundle is
            // removed.
            foreach (var key in _assetMap.Keys)
            {
                if (_assetMap[key] == bundle)
                {
                    _assetMap.Remove(key);
                    break;
                }
            }
            if(bundle != null)
            {
                bundle.Unload(unloadAll);
            }
        }
        else
        {
            Debug.LogError("AssetBundle Not Exist");
        }
        Resources.UnloadUnusedAssets();
    }

    #endregion

    #region Private Fields

    private static Dictionary<string, AssetBundle> _assetMap
        = new Dictionary<string, AssetBundle>();

    #endregion

    #region Private Methods

    public static bool Contains(string URL)
    {
        return _assetMap.ContainsKey(URL);
    }

    public static bool Contains(AssetBundle asset)
    {
        return _assetMap.ContainsValue(asset);
    }

    public static AssetBundle GetAssetBundle(string url)
    {
        return _assetMap[url];
    }

    private static IEnumerator RoutineLoadAssetBundle
        (string url, Action<AssetBundle> onDone, Action<float> onProgress = null)
    {
        if (Contains(url))
        {
            onDone(_assetMap[url]);
            yield break;
        }

        var www = new WWW(url);

        while (!www.isDone)
        {

            if (onProgress != null)
            {
                onProgress(www.progress);
            }
            yield return 0;
        }

        if (onProgress != null)
        {
            onProgress(1);
        }

        // A failed download is not cached, so a later load tries again. When the same URL is loaded
        // twice at once, both calls pass the Contains check; the first bundle to arrive is kept and
        // given to both.
        if (string.IsNullOrEmpty(www.error) && !Contains(url))
        {
            _assetMap.Add(url, www.assetBundle);
        }
        onDone(Contains(url) ? _assetMap[url] : www.assetBundle);
    }

    #endregion
}
