/*
 * Swaps this object's sprite between an indexed entry of icons and a supplied Facebook texture,
 * remembering the region shown and which kind it came from.
 */
using System.Collections.Generic;
using UnityEngine;

public class ImageSwitch : MonoBehaviour
{
    public List<TextureRegion> icons;

    TextureRegion _imageTextureRegion;

    bool _isFacebookImage;
    Sprite _sprite;
    /// <summary>
    /// Looked up on first use and then cached.
    /// </summary>
    Sprite sprite
    {
       get{
			if(_sprite == null)
				_sprite = GetComponent<Sprite>();
            return _sprite;
       } 
    }
	
	public void SetImage (int imageIndex) {

        _imageTextureRegion = icons[imageIndex];
		sprite.SetImageRegion(icons[imageIndex]);

        _isFacebookImage = false;
    }

    public void SetFBImage(TextureRegion textureRegion)
    {
        _imageTextureRegion = textureRegion;
        sprite.SetImageRegion(textureRegion);

        _isFacebookImage = true;
    }
    public TextureRegion imageTextureRegion
    {
        get { return _imageTextureRegion; }
    }

    public bool isFacebookImage
    {
        get { return _isFacebookImage; }
        // Settable from outside, so the flag can differ from how the current image was set.
        set { _isFacebookImage = value; }
    }
}
