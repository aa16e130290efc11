/*
 * Shows a tab as selected or not by swapping its sprite's shader: unlit transparent when selected,
 * greyscale otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(Sprite))]
[RequireComponent(typeof(TouchableObject))]
public class TabButton : BaseMonoBehaviour {
    public TextureRegion unselectedTex;
    public TextureRegion selectedTex;
    public void SetState(bool selected)
    {
        if (selected)
        {
            ShaderAssetManager.ChangeSpriteShader(sprite, "UnlitTransparentVertex");
        }
        else
        {
            ShaderAssetManager.ChangeSpriteShader(sprite, "GreyScale");
        }

    }
}
