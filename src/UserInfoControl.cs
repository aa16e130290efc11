/*
 * Shows the player's Facebook picture on this object's sprite and opens the bind window through
 * UserInfoWindowControl.
 */
using UnityEngine;

public class UserInfoControl : MonoBehaviour
{
    private Sprite _photo;

    public GameObject PrefabUserWindow;

    private GameObject _bindWindow;

    private TouchableObject _touchObject;

    private int count = 0;

    private TextureRegion _fbRegion;

    void Awake()
    {
    }

    void OnDestroy()
    {
    }

    void ShowBindWindow()
    {
        _bindWindow.GetComponent<UserInfoWindowControl>().Show();
    }

    void HideBindWindow()
    {

    }

    void ChangePhoto()
    {
        if (NetWorkData.FBImage != null)
        {
            // The texture region is built once from the first available FBImage and reused on
            // every later call.
            if (_fbRegion == null)
            {
                _fbRegion = new TextureRegion();
                _fbRegion.Init(NetWorkData.FBImage, ShaderAssetManager.GetShader("UnlitTransparentVertexColor"));
            }
            photo.SetImageRegion(_fbRegion);

            photo.transform.localScale = new Vector3(0.55f, 0.55f, 1f);
        }
    }

    Sprite photo
    {
        get
        {
            if (_photo == null)
            {
                // Looked up lazily from this object's Sprite component and then cached.
                _photo = GetComponent<Sprite>();
            }
            return _photo;
        }
    }
}
