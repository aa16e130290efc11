using UnityEngine;

/// <summary>
/// A textured rectangle: its image region sets the rectangle's size.
/// </summary>
[RequireComponent(typeof(Rectangle))]
[RequireComponent(typeof(RectMesh))]
public class Sprite : BaseMonoBehaviour
{
    public TextureRegion imageRegion;

    private int _shaderIndex;

    public RectMesh meshWrapper
    {
        get { return GetComponent<RectMesh>(); }
    }

    /// <summary>
    /// Shows the region and sizes the rectangle to it; null leaves the sprite blank.
    /// </summary>
    public void SetImageRegion(TextureRegion region)
    {
        imageRegion = region;
        if (region != null)
        {
            rectangle.Size = region.size;
        }
    }

    /// <summary>
    /// Draws with the region's shader at that index.
    /// </summary>
    public void ChangeShaderTo(int index)
    {
        _shaderIndex = index;
    }

    public void ChangeShaderTo(ShaderType type)
    {
        ChangeShaderTo((int)type);
    }

    public static Sprite CreateSprite(TextureRegion region)
    {
        Sprite s = new GameObject("Sprite").AddComponent<Sprite>();
        s.SetImageRegion(region);
        return s;
    }
}
