/*
 * Puts a pause between loops of the SpriteAnimation on the same object. Each time its sequence
 * ends, the animation is stopped and played again after delayTime seconds.
 */
using System.Collections;
using UnityEngine;

public class DelayAnimation : BaseMonoBehaviour {
	private SpriteAnimation _animation;
	public float delayTime=0.1f;
	void Awake()
	{
		_animation = GetComponent<SpriteAnimation>();
		_animation.delegateSequenceEnd=(a)=>{
			StartCoroutine(EndAnimation());
		};
	}

	private IEnumerator EndAnimation()
	{

		_animation.Stop();
		yield return new WaitForSeconds(delayTime);
		_animation.Play();
	}
}
