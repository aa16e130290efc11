/*
 * Moves the object straight down to y -300 at depth -100 over ten seconds at constant speed.
 */
using UnityEngine;

public class RunPerson : MonoBehaviour 
{

	void Awake () 
	{
		iTween.MoveTo(this.gameObject, 
			iTween.Hash("position", new Vector3(this.transform.position.x, -300, -100),
			            "time",10f,"easetype",iTween.EaseType.linear));
	}
	
	void Update () 
	{
	}
}
