/*
 * Swaps the sprite between the normal and pressed regions while touched, and activates openUI on
 * click when one is assigned.
 */
using UnityEngine;

[RequireComponent(typeof(TouchableObject))]
public class MenuButton : MonoBehaviour {

	public TextureRegion normal;	
	public TextureRegion press;
	public GameObject openUI;

	Sprite _sprite;
	TouchableObject _touchObject;

	void Awake(){
		_sprite = gameObject.GetComponent<Sprite>();
		_touchObject = gameObject.GetComponent<TouchableObject>();
		_touchObject.SetDownEvent(delegate(TouchWrapper w) {
			_sprite.SetImageRegion(press);
		});
		// The up handler restores the normal region that the down handler replaced.
		_touchObject.SetUpEvent(delegate(TouchWrapper w) {
			_sprite.SetImageRegion(normal);
		});

		_touchObject.SetClickEvent(delegate(TouchWrapper w) {
			if(openUI!=null){
				openUI.SetActive(true);
			}
		});
	}
}
