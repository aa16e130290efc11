/*
 * On each click of the TouchableObject, moves a sprite object to (0, 0, -100). The object is
 * instantiated from a loaded prefab on the first click and reused on later clicks.
 */
using UnityEngine;

public class spriteAnimationText : MonoBehaviour
{
	private GameObject _sprte;
	
	private TouchableObject _touch;
	
	private void Start ()
	{
		_touch = GetComponent<TouchableObject> ();
		_touch.SetClickEvent (delegate(TouchWrapper obj) {

			sprite.transform.position = new Vector3 (0f, 0f, -100f);
		});
	}

	private GameObject sprite {
		get {
			
			if (_sprte == null) {
				_sprte = Instantiate (PrefabAssetManager.Load ("Local/MenuBuilding/Tst", typeof(GameObject), false)) as GameObject;
			}
			return _sprte;
		}
	}
}
