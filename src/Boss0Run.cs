/*
 * When made visible, moves the boss by runDistance in x and down 75 over 0.4 seconds, then calls
 * delegateEndOfRun. The static runDistance is shared with Boss0Back.
 */
using UnityEngine;

public class Boss0Run : BaseMonoBehaviour
{

	public System.Action delegateEndOfRun;

	public static float runDistance;
	
	void ShowRun(){
		// Negated x: at x = 3.2 the move is -3.2, and Boss0Back later moves by +3.2 to return.
		runDistance = -transform.position.x;

		iTween.MoveBy(gameObject,iTween.Hash(
			"x",runDistance,
			"y",-75,
			"easetype",iTween.EaseType.linear,
			"time",0.4f,
			"oncomplete","EndOfItween"));
	}

	void EndOfItween(){
		if(delegateEndOfRun != null){
			delegateEndOfRun();
		}
	}
	
	public void SetVisible(bool isvisible){
		gameObject.SetActive(isvisible);
		
		if(isvisible){
			ShowRun();
		}
		
	}
}
