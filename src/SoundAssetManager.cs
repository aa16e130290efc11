/*
 * Loads sound assets from one bound asset bundle. Before Bind is called, or after binding null,
 * every Load returns null instead of failing.
 */
using UnityEngine;

public class SoundAssetManager
{
    private static AssetBundle _assetBundleInternal;

    public static void Bind(AssetBundle bundle)
    {
        _assetBundleInternal = bundle;
    }

    public static Object Load (string path, System.Type type)
    {
        if (_assetBundleInternal == null) {
            return null;
        } 
        else {
            return _assetBundleInternal.Load(path,type);
        }
    }
}
