/*
 * Holds one shared asset bundle set by Bind. Load reads typed assets from it, so Bind must be
 * called first.
 */
using System;
using UnityEngine;

public class DataAssetManager
{
    #region Public Methods
    private static AssetBundle _assetBundle;

    public static void Bind(AssetBundle bundle)
    {
        _assetBundle = bundle;
    }

    public static UnityEngine.Object Load(string path, Type type)
    {
        return _assetBundle.Load(path, type);
    }
    #endregion
}
