/*
 * Sets the player portrait when the object wakes. After a Facebook login that provided a picture,
 * it builds a texture region from that picture and shows it slightly larger. Otherwise it shows
 * one of the built-in images, chosen by the user's default image index.
 */
using UnityEngine;

public class HeroImage : MonoBehaviour
{
    public TextureRegion[] images = new TextureRegion[4];
    private Sprite _image;

    /// <summary>
    /// Looks up the Sprite component on first use and caches it.
    /// </summary>
    Sprite image
    {
        get
        {
            if (_image == null)
            {
                _image = GetComponent<Sprite>();
            }

            return _image;
        }
    }

	void Awake ()
    {
        if (NetWorkData.facebookLogin == 1 && NetWorkData.FBImage != null)
        {
            TextureRegion facebookImage = new TextureRegion();

            facebookImage.Init(NetWorkData.FBImage,ShaderAssetManager.GetShader("UnlitTransparentVertexColor"));
            image.SetImageRegion(facebookImage);
            image.transform.localScale = new Vector3(0.55f, 0.55f, 1);
        }
        else
        {
            image.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            // The index must fall within the four-slot images array.
            image.SetImageRegion(images[UserInformation.defaultImageIndex]);
        }
	}
}
