/*
 * Installs an empty down handler in Awake; Update does nothing.
 */
using UnityEngine;

public class LockedIcon : BaseMonoBehaviour
{

	void Awake ()
	{
		touchableObject.SetDownEvent (() => {
		});
	}

	void Update ()
	{
	}
}
