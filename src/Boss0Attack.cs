/*
 * Runs one boss attack each time the object is made visible. On the first Update it plays the
 * attack animation. When that sequence ends it shakes the background, plays the attack sound,
 * damages the hero and shows the explosion child, which hides itself when its own animation ends.
 * One second later it reports the end through delegateEndOfAttack.
 */
using UnityEngine;
using System.Collections;

public class Boss0Attack : BaseMonoBehaviour
{
	private SpriteAnimation _explosion;
	private SpriteAnimation explosion{
		get{
			if(_explosion==null){
				_explosion = transform.Find("Boss_0_attack_explosion").GetComponent<SpriteAnimation>();
			}
			return _explosion;
		}
	}


	private SpriteAnimation _spriteAnimation;
	private SpriteAnimation spriteAnimation{
		get{
			if(_spriteAnimation==null){
				_spriteAnimation = GetComponent<SpriteAnimation>();
			}
			return _spriteAnimation;
		}
	}

	/// <summary>
	/// Starts true so the attack fires once on the first Update; SetVisible(true) re-arms it for
	/// the next attack.
	/// </summary>
	private bool _isVisible = true;
	public System.Action delegateEndOfAttack;

	public void SetVisible(bool isVisible){
		gameObject.SetActive(isVisible);
		_isVisible = isVisible;
	}

	/// <summary>
	/// Started by name from the sequence-end callback, so renaming this method breaks the call
	/// without a compile error.
	/// </summary>
	IEnumerator Wait(){
		yield return new WaitForSeconds(1);
		if(delegateEndOfAttack!=null){
			delegateEndOfAttack();
		}
	}

	void Update ()
	{
		// Cleared at once so later frames don't restart the animation or rebind the callback.
		if (_isVisible) {
			_isVisible = false;
			spriteAnimation.Play ();
			spriteAnimation.delegateSequenceEnd = (last) => {
				if(GameGlobal.currentTaskID == 101100 && !GameFlag.bossHadFirstAttack){
					GameFlag.bossHadFirstAttack = true;
				}
				spriteAnimation.Stop ();
				BackgroundController.Shake ();
				SoundManager.GetInstance().Play("boss0_attack",1f);
				// Task 101100 deals 400 damage and every other task deals 40.
				if(GameGlobal.currentTaskID!=101100){
					Hero.GetHurt (40 );
				}else{
					Hero.GetHurt(400f);
				}
				
				explosion.gameObject.SetActive(true);
				explosion.delegateSequenceEnd = (name) => {
					explosion.gameObject.SetActive(false);
				};
				StartCoroutine("Wait");
			};
		}
	}
}
