using System;
using UnityEngine;

/// <summary>
/// Loads prefabs: Local/ paths from Resources. External/ paths name downloaded content, which
/// nothing here has loaded, so they are null and the callers fall back to their Local/ assets.
/// </summary>
public class PrefabAssetManager
{
    public static UnityEngine.Object Load(string path, Type type, bool external = false)
    {
        return external ? null : Resources.Load(path, type);
    }
}
