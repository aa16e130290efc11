/*
 * Keeps one asset bundle per TextureType and loads assets from the bundle bound to a key. Bind
 * replaces any earlier bundle for that key.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextureAssetManager
{
    private static Dictionary<TextureType, AssetBundle> _assetBundles = new Dictionary<TextureType, AssetBundle>();

    /// <summary>
    /// Both branches leave key mapped to bundle, including a null bundle.
    /// </summary>
    public static void Bind(TextureType key, AssetBundle bundle)
    {
        if (_assetBundles.ContainsKey(key)) 
        {
            _assetBundles[key] = bundle;
            
            if(_assetBundles[key]==null)
            {
                _assetBundles.Remove(key);
                _assetBundles.Add(key,bundle);
            }
        }
        else
        {
            _assetBundles.Add(key, bundle);
        }
    }

    /// <summary>
    /// Throws KeyNotFoundException if key was never bound, so Bind must come first.
    /// </summary>
    public static Object Load(TextureType key, string path, System.Type type)
    {
        return _assetBundles[key].Load(path, type);
    }
}
