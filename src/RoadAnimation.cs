/*
 * Moves the object left at 20 units per second and snaps it back to its local origin once its
 * world x reaches -854, so the road scrolls in a loop.
 */
using UnityEngine;

public class RoadAnimation :MonoBehaviour
{
	private void Update()
	{
		if(transform.position.x<=-854)
		{
			transform.localPosition=new Vector3(0,0,-1);
		}
		else
		{
			transform.Translate(new Vector3(-20*Time.deltaTime,0,0));
		}
	}

}
