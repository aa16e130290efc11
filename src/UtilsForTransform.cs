/*
 * Helpers that replace only an object's world z, or read its world x and y.
 */
using UnityEngine;

public class UtilsForTransform  
{
	public static void SetZ(GameObject obj, float z) 
	{
		obj.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, z);
	}
	
	public static Vector2 GetPosition(GameObject obj)
	{
		return new Vector2(obj.transform.position.x, obj.transform.position.y);
	}
}
