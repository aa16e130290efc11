using System.Collections;
using UnityEngine;

/// <summary>
/// After each sequence ends, the animation stops for delayTime seconds and then plays again, which
/// gives a looping animation with pauses.
/// </summary>
public class DelayAnimation : BaseMonoBehaviour {
	private SpriteAnimation _a;
	public float delayTime=0.1f;
	void Awake()
	{
		_a = GetComponent<SpriteAnimation>();
		_a.delegateSequenceEnd=(a)=>{
			StartCoroutine(EndAnimation());
		};
	}

	private IEnumerator EndAnimation()
	{

		_a.Stop();
		yield return new WaitForSeconds(delayTime);
		_a.Play();
	}
}
