/*
 * Switches this object's sprite to one of three texture regions assigned in the inspector, chosen
 * by index; any index other than 1 or 2 shows icon0.
 */
using UnityEngine;

public class ItemIcon : MonoBehaviour {
    public TextureRegion icon0;
    public TextureRegion icon1;
    public TextureRegion icon2;
    private Sprite _iconSprite;
    private Sprite iconSprite{
        get{
            if(_iconSprite == null)
                _iconSprite = GetComponent<Sprite>();
            return _iconSprite;
        }
    }
   
	public void SetIcon(int index)
	{
		switch(index)
		{
			case 0: 
				iconSprite.SetImageRegion(icon0);
				break;
			case 1: 
				iconSprite.SetImageRegion(icon1);
				break;
			case 2: 
				iconSprite.SetImageRegion(icon2);
				break;
			default:
				iconSprite.SetImageRegion(icon0);
				break;
		}
	}
}
