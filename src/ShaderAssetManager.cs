/*
 * Caches shaders by path, loading them from a single bound asset bundle, and uses them to switch a
 * sprite's shader. Bind must run before the first load. A shader missing from the bundle is cached
 * as null and retried on later calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShaderAssetManager
{
    private static Dictionary<string, Shader> _shaderMap = new Dictionary<string, Shader> ();

    private static AssetBundle _assetBundle;

    public static void Bind(AssetBundle bundle)
    {
        _assetBundle = bundle;
    }

    /// <summary>
    /// A cached null is loaded again rather than returned, so a failed load is retried on the next
    /// call.
    /// </summary>
    public static Object Load(string path, System.Type type)
    {
        if (_shaderMap.ContainsKey (path)) 
        {
            if(_shaderMap [path] == null)
            {
                //shader should be repair
                _shaderMap [path] = (Shader)_assetBundle.Load (path, type);
            }
            return _shaderMap [path];
        }
        else
        {
            _shaderMap.Add (path, (Shader)_assetBundle.Load (path, type));
            return _shaderMap[path];
        }
    }

    /// <summary>
    /// Falls back to the default shader when the named one can't be loaded; the result is still
    /// null if the default is missing too.
    /// </summary>
    public static Shader GetShader (string shaderName = "UnlitTransparentVertexColor")
    {
        Shader shader = (Shader)Load (shaderName, typeof(Shader));

        if (shader == null) {
            shader = (Shader)Load ("UnlitTransparentVertexColor",typeof(Shader));
        }
        return shader;
    }

    /// <summary>
    /// Returns without change if the shader can't be loaded, the sprite has no imageRegion, or the
    /// shader isn't among its regions; otherwise it switches the sprite to that region's index.
    /// </summary>
    public static void ChangeSpriteShader (Sprite sprite, string shaderName)
    {
        Shader shader = (Shader)Load (shaderName, typeof(Shader));

        if (shader == null) {
            return;
        }

        if (sprite.imageRegion == null) {
            return;
        }

        int index = sprite.imageRegion.IndexOf (shader);

        if (index < 0) {
            return;
        }

        sprite.ChangeShaderTo (index);
    }
}
