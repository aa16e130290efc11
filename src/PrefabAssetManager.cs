using System;
using UnityEngine;

/// <summary>
/// Loads prefabs: Local/ paths from Resources, External/ paths from the bound bundle.
/// </summary>
public class PrefabAssetManager
{
    private static AssetBundle _assetBundle;

    public static void Bind(AssetBundle bundle)
    {
        _assetBundle = bundle;
    }

    /// <summary>
    /// External assets come from the bound bundle; with none bound they are null.
    /// </summary>
    public static UnityEngine.Object Load(string path, Type type, bool external = false)
    {
        if (external)
            return _assetBundle != null ? _assetBundle.Load(path, type) : null;
        return Resources.Load(path, type);
    }
}
