/*
 * Gives a touchable button a pressed look. On touch down it moves the button down 2 units and
 * shows pressTex at the button's position; on touch up it moves back and hides pressTex.
 */
using UnityEngine;

[RequireComponent(typeof(Sprite),typeof(TouchableObject))]
public class EffectButton:BaseMonoBehaviour
{
	public GameObject pressTex;

	public EffectButton ()
	{
	}

	public void Awake()
	{
		touchableObject.SetDownEvent(
		(w)=>
		{
						Position+=new Vector2(0,-2);
						pressTex.SetActive(true);
						// The overlay sits at the button's position, one unit lower in z.
						pressTex.transform.position=transform.position+new Vector3(0,0,-1);
		});

		touchableObject.SetUpEvent(
		(w)=>
		{
						Position+=new Vector2(0,2);
						pressTex.SetActive(false);
			
		});
	}
}
