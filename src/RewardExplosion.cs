using UnityEngine;
using System.Collections;

public class RewardExplosion : MonoBehaviour
{
	public System.Action delegateEnd;
	
	GameObject _circle;
	SpriteAnimation _explosion;
	RGBARectangle _mask;
	
	float _alpha;
	/// <summary>
	/// Alpha rise per second of the mask's fade.
	/// </summary>
	float _fadeSpeed = 1f;

	void Awake()
	{
		//This Delegate is used in the middle of the animation. Only for this.
		explosion.delegateSequenceMiddle += (int index) =>
		{
			// Frame 3 of the explosion sequence starts the screen shake and the mask fade.
			if (index == 3)
			{
				BackgroundController.Shake();
				StartCoroutine("ShowMask");
			}
		};
		
		//This is the animation done.
		explosion.delegateSequenceEnd = (string obj) => 
		{
			explosion.Stop();
			explosion.GetComponent<SlowDisappear>().StartDisappearAction();
		};
	
		//When the SlowDissapear all have done, here will be the end of all the things.
		explosion.GetComponent<SlowDisappear>().delegateEndOfDead = () =>
		{
			explosion.gameObject.SetActive(false);
		};
		// The explosion stays hidden until Play.
		explosion.gameObject.SetActive(false);
	}
	
	private GameObject circle
	{
		get
		{
			if (_circle == null)
			{
				_circle = transform.Find("Circle").gameObject;
			}
			return _circle;
		}
	}
	
	private SpriteAnimation explosion
	{
		get
		{
			if (_explosion == null)
			{
				_explosion = transform.Find("Explosion").GetComponent<SpriteAnimation>();
			}
			return _explosion;
		}
	}
	
	private RGBARectangle mask
	{
		get
		{
			if (_mask == null)
			{
				_mask = transform.Find("Mask").GetComponent<RGBARectangle>();
			}
			return _mask;
		}
	}
	
	
	public void Play()
	{
		explosion.gameObject.SetActive(true);
		if (delegateEnd != null)
		{
			// delegateEnd is raised as soon as Play starts, before any animation runs.
			delegateEnd();
		}
		mask.gameObject.SetActive(false);
		explosion.Play();
		circle.transform.localScale = new Vector3(1,1,1);
		// The ring grows by 20 units per second on x and y with no limit. It stops only when this
		// object is deactivated.
		StartCoroutine("ShowCircle");
	}
	
	private IEnumerator ShowCircle()
	{
		while(true)
		{
			circle.transform.localScale += new Vector3(Time.deltaTime*20,Time.deltaTime*20,0);
			yield return true;
		}
	}
	
	private IEnumerator ShowMask()
	{
		mask.gameObject.SetActive(true);
		_alpha = 0;
		while(_alpha <= 0.7f)
		{
			mask.meshWrapper.Color = new Color(1,1,1,_alpha);
			_alpha += _fadeSpeed * Time.deltaTime;
			yield return true;
		}
		// Once the mask passes 0.7 alpha, the whole effect object is deactivated, which also stops
		// ShowCircle.
		gameObject.SetActive(false);
	}
	
}
