using UnityEngine;

/// <summary>
/// Data asset of one gun (Data/GunData/GunTextureData/Gun_id): its base stats and the card image
/// of each upgrade level.
/// </summary>
public class GunTextureData : ScriptableObject
{
    public GunBaseData data;
    public TextureRegion[] texturesShow;

    /// <summary>
    /// Levels 0 and 1 share the first image, as the gun's fight and icon textures do.
    /// </summary>
    public TextureRegion GetTexture(int level)
    {
        if (level == 0)
        {
            return texturesShow[0];
        }
        return texturesShow[level - 1];
    }
}
