/*
 * Shows the boss's death. SetVisible(true) displays the intact body, hides the bones and blood,
 * and starts the explosion. When the explosion reports its end, the body is swapped for the bones
 * and blood children. SetVisible(false) only deactivates the object.
 */
using UnityEngine;

public class Boss0dead : BaseMonoBehaviour
{
	private GameObject _deadBody;
	private GameObject deadBody{
		get{
			if(_deadBody == null){
				_deadBody = transform.Find("Boss_0_body").gameObject;
			}
			return _deadBody;
		}
	}

	private GameObject _deadBones;
	private GameObject deadBones{
		get{
			if(_deadBones == null){
				_deadBones = transform.Find("Boss_0_dead_up").gameObject;
			}
			return _deadBones;
		}
	}

	private GameObject _deadBlood;
	private GameObject deadBlood{
		get{
			if(_deadBlood == null){
				_deadBlood = transform.Find("Boss_0_dead_bottom").gameObject;
			}
			return _deadBlood;
		}
	}

	private BossExplosion _bossExplosion;
	private BossExplosion bossExplosion{
		get{
			if(_bossExplosion == null){
				_bossExplosion = transform.Find("Boss_explosion").GetComponent<BossExplosion>();
				// Wired once, on the first access of this getter, so every later explosion reuses
				// the same body-to-remains swap.
				_bossExplosion.delegateEndOfExplosion = () => {
					deadBody.SetActive(false);
					deadBones.SetActive(true);
					deadBlood.SetActive(true);
				};
			}
			return _bossExplosion;
		}
	}

	public void SetVisible(bool isVisible){
		gameObject.SetActive(isVisible);

		// The body is reset after the explosion starts; the swap happens only when the explosion
		// calls back.
		if(isVisible){
			bossExplosion.SetVisible(isVisible);
			deadBody.SetActive(true);
			deadBones.SetActive(false);
			deadBlood.SetActive(false);
		}
	}
}
