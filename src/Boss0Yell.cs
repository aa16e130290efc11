/*
 * Plays the boss yell once each time the object is made visible. The first Update starts the yell
 * animation and schedules the yell sound 0.5 seconds later. When the animation ends it sets off
 * the staggered shades, fog, stones, screen shake and expanding circle. The fog and stones hide
 * themselves when their own animations end. delegateEndOfYell fires only when the second shade
 * finishes scaling, which ends the whole yell.
 */
using UnityEngine;
using System.Collections;


public class Boss0Yell : BaseMonoBehaviour
{
	private Sprite _sprite;
	private SpriteAnimation _spriteAnimation;
	private GameObject _yellShade0;
	private GameObject yellShade0{
		get{
			if(_yellShade0 == null){
				_yellShade0 = transform.Find("YellShade0").gameObject;
			}
			return _yellShade0;
		}
	}


	private GameObject _yellShade1;
	private GameObject yellShade1{
		get{
			if(_yellShade1 == null){
				// The callback is wired on the first access of this getter, which Awake performs,
				// so it is in place before any yell plays.
				_yellShade1 = transform.Find("YellShade1").gameObject;
				// give schedule after YellShade1 is play end
				_yellShade1.GetComponent<Boss0YellShade>().delegateEndOfItween = () =>{
					if(delegateEndOfYell!= null){
						delegateEndOfYell();
					}
				};
			}
			return _yellShade1;
		}
	}

	private GameObject _yellCircle;
	private GameObject yellCircle{
		get{
			if(_yellCircle == null){
				_yellCircle = transform.Find("YellCircle").gameObject;
			}
			return _yellCircle;
		}
	}

	private GameObject _yellFog;
	private GameObject yellFog{
		get{
			if(_yellFog == null){
				_yellFog = transform.Find("YellFog").gameObject;
			}
			return _yellFog;
		}
	}

	private GameObject _yellStones;
	private GameObject yellStones{
		get{
			if(_yellStones == null){
				_yellStones = transform.Find("YellStones").gameObject;
			}
			return _yellStones;
		}
	}


	private Sprite sprite{
		get{
			if(_sprite == null){
				_sprite = GetComponent<Sprite>();
			}
			return _sprite;
		}
	}


	private SpriteAnimation spriteAnimation{
		get{
			if(_spriteAnimation==null){
				_spriteAnimation = GetComponent<SpriteAnimation>();
			}
			return _spriteAnimation;
		}
	}

	private bool _isVisible = true;
	public System.Action delegateEndOfYell;
	/// <summary>
	/// Calling each getter here caches that child and hides it; the yellShade1 getter also attaches
	/// the end-of-yell callback.
	/// </summary>
	void Awake(){
		yellShade0.SetActive(false);
		yellShade1.SetActive(false);
		yellCircle.SetActive(false);
		yellFog.SetActive(false);
		yellStones.SetActive(false);
	}

	public void SetVisible(bool isVisible){
		gameObject.SetActive(isVisible);
		_isVisible = isVisible;
	}

	/// <summary>
	/// Staggers the two shades by 0.2 seconds; because shade1 scales for 0.7 seconds, the yell ends
	/// about 0.9 seconds after the animation ends.
	/// </summary>
	IEnumerator YellShadeControl(){
		yellShade0.GetComponent<Boss0YellShade>().ShowYellShade();
		yield return new WaitForSeconds(0.2f);
		yellShade1.GetComponent<Boss0YellShade>().ShowYellShade();
	}

	void ShowStones(){
		yellStones.SetActive(true);
		yellStones.GetComponent<SpriteAnimation>().Play();
		// Each effect deactivates itself when its own sequence ends, ready for the next yell.
		yellStones.GetComponent<SpriteAnimation>().delegateSequenceEnd = (name) => {
			yellStones.SetActive(false);
		};
	}

	void ShowFog(){
		yellFog.SetActive(true);
		yellFog.GetComponent<SpriteAnimation>().Play();
		yellFog.GetComponent<SpriteAnimation>().delegateSequenceEnd = (name) => {
			yellFog.SetActive(false);
		};
	}
	
	void PlayYellSound(){
		SoundManager.GetInstance().Play("boss0_yell",1f);
	}
	
	void Update ()
	{
		// Cleared at once so the yell runs only once per SetVisible(true).
		if (_isVisible) {
			_isVisible = false;
			spriteAnimation.Play();
			// Invoke and StartCoroutine take method names as strings, so renaming PlayYellSound or
			// YellShadeControl breaks them without a compile error.
			Invoke("PlayYellSound",0.5f);
			spriteAnimation.delegateSequenceEnd = (name) => {
				spriteAnimation.Stop();
				StartCoroutine("YellShadeControl");
				ShowFog();
				ShowStones();
				BackgroundController.Shake();
				yellCircle.GetComponent<Boss0YellCircle>().ShowYellCircle();
			};
		}
	}
}
