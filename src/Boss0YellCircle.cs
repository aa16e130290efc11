/*
 * Grows the yell circle to 2.5 times its size over 0.2 seconds, then resets its scale to 1 and
 * hides it so the next show starts from normal size.
 */
using UnityEngine;

public class Boss0YellCircle : MonoBehaviour
{

	public void ShowYellCircle(){
		gameObject.SetActive(true);
		iTween.ScaleTo(gameObject,iTween.Hash(
			"scale",new Vector3(2.5f,2.5f,1),
			"looptype",iTween.LoopType.none,
			"easetype",iTween.EaseType.linear,
			"time",0.2f,
			"oncomplete","EndOfItween"
			));
	}

	void EndOfItween(){
		transform.localScale = new Vector3(1,1,1);
		gameObject.SetActive(false);
	}
}
