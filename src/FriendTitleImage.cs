/*
 * Shows the helper image from GameGlobal on this sprite; for a carried Facebook friend it also
 * swaps the shader and scales the sprite to 1.3.
 */
using UnityEngine;

public class FriendTitleImage : MonoBehaviour
{
	private Sprite _sprite;
	private Sprite sprite
	{
		get{ 
			if (_sprite == null)
				_sprite = GetComponent<Sprite>();
			return _sprite;
		}
	}
	
	void Awake()
    {
		sprite.SetImageRegion(GameGlobal.helpImage);
		if (GameGlobal.carryFacebookFriend)
		{
			ShaderAssetManager.ChangeSpriteShader(sprite, "UnlitTransparentVertexColor");
			sprite.transform.localScale = new Vector3(1.3f, 1.3f, 1);
		}
	}
}
