/*
 * Slides the boss back by the negation of Boss0Run.runDistance and up 75 over 0.3 seconds, undoing
 * the run move. It then calls delegateOfBack, so Boss0Run must have set runDistance first.
 */
using UnityEngine;

public class Boss0Back : BaseMonoBehaviour
{
	public System.Action delegateOfBack;


	void ShowBack(){
		iTween.MoveBy(gameObject,iTween.Hash(
			"x",-Boss0Run.runDistance,
			"y",75,
			"easetype",iTween.EaseType.linear,
			"time",0.3f,
			"oncomplete","EndOfItween"));
	}

	void EndOfItween(){
		if(delegateOfBack != null){
			delegateOfBack();
		}
	}
	
	public void SetVisible(bool isvisible){
		gameObject.SetActive(isvisible);
		
		if(isvisible){
			ShowBack();
		}
		
	}
}
