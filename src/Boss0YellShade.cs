/*
 * Grows a yell shade to 1.15 times its size over 0.7 seconds, then resets its scale, hides it and
 * calls delegateEndOfItween, which Boss0Yell uses to end the yell.
 */
using UnityEngine;

public class Boss0YellShade : MonoBehaviour
{
	public System.Action delegateEndOfItween;
	public void ShowYellShade(){
		gameObject.SetActive(true);
		iTween.ScaleTo(gameObject,iTween.Hash(
			"scale",new Vector3(1.15f,1.15f,1),
			"looptype",iTween.LoopType.none,
			"easetype",iTween.EaseType.linear,
			"time",0.7f,
			"oncomplete","EndOfItween"
			));
	}

	void EndOfItween(){
		transform.localScale = new Vector3(1,1,1);
		gameObject.SetActive(false);
		if(delegateEndOfItween!=null){
			delegateEndOfItween();
		}
	}
}
