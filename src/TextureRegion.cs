using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A texture with its size and the shaders a sprite may draw it with.
/// </summary>
public class TextureRegion : ScriptableObject
{
    public Texture texture;
    public Vector2 size;
    public List<Shader> shaders = new List<Shader>();

    public float width
    {
        get { return size.x; }
    }

    public float height
    {
        get { return size.y; }
    }

    /// <summary>
    /// Takes the whole texture, sized as the texture, with the given shaders in order.
    /// </summary>
    public void Init(Texture tex, params Shader[] shaderList)
    {
        texture = tex;
        size = tex != null ? new Vector2(tex.width, tex.height) : Vector2.zero;
        shaders = new List<Shader>(shaderList);
    }

    public int IndexOf(Shader shader)
    {
        return shaders.IndexOf(shader);
    }
}
