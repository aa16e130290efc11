/*
 * Gives the object's TouchableObject a down handler that always returns true.
 */
using UnityEngine;

[RequireComponent(typeof(TouchableObject))]
public class DownEventMask:MonoBehaviour
{
	void Awake()
	{
		GetComponent<TouchableObject>().SetDownEvent(()=>true);
	}
}
