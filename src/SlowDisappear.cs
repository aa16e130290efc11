/*
 * Fades the sprite's alpha in a coroutine. StartDisappearAction resets alpha to the public start
 * value and restarts the fade. The fade holds for waitTime, then lowers alpha by 0.1 every
 * deltaTime until it is no longer positive, and then invokes delegateEndOfDead so other components
 * can react.
 */
using System;
using UnityEngine;
using System.Collections;

public class SlowDisappear : MonoBehaviour
{
	public float deltaTime = 0.1f;

	public float waitTime = 1f;

	public float alpha = 1f;

	private float _alpha;

	private Sprite _sprite;

	public Action delegateEndOfDead;

	private bool _fromUpToDown = true;

	public Sprite sprite {
		get {
			if (_sprite == null) {
				_sprite = GetComponent<Sprite> ();
			}
			return _sprite;
		}
	}

	private IEnumerator DisappearAction ()
	{
		sprite.meshWrapper.Color = new Color (sprite.meshWrapper.Color.r, sprite.meshWrapper.Color.g, sprite.meshWrapper.Color.b, _alpha);
		yield return new WaitForSeconds (waitTime);
		// Starting from 1, the loop takes about ten steps, so with the defaults the callback fires
		// roughly 1 + 10 × 0.1 = 2 seconds after the start.
		while (_alpha > 0) {			
			_alpha -= 0.1f;
			sprite.meshWrapper.Color = new Color (sprite.meshWrapper.Color.r, sprite.meshWrapper.Color.g, sprite.meshWrapper.Color.b, _alpha);
			yield return new WaitForSeconds (deltaTime);
		}
		if (delegateEndOfDead != null) {
			delegateEndOfDead ();
		}
	}
	
	public void StartDisappearAction (bool fromUpToDown = true)
	{
		_fromUpToDown = fromUpToDown;
		// Resets the fade from the public alpha so each call starts fully from that value, in place
		// of a fade still running.
		_alpha = alpha;
		// The string form of StopCoroutine stops only coroutines started by that name, which is
		// why StartCoroutine also passes the name.
		StopCoroutine ("DisappearAction");
		StartCoroutine ("DisappearAction");
	}
}
