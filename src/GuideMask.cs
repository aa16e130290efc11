/*
 * Shows a full-screen tutorial overlay: a black Mask, an animated hand, an arrow, a highlight
 * frame and a tips bubble. Touches are steered through the overlay's touchableObject and through
 * touchablePlace. One shared instance is used; Awake stores it in _instance and stores the Mask in
 * _blackMask. Each Show variant sets the alpha, places the hand and highlight, installs down and
 * click handlers, activates the object and sets GameGlobal.isBackEnable to false. Hide deactivates
 * everything, puts back the resting handlers and sets isBackEnable to true again.
 */
using UnityEngine;
using System.Collections;
using System;

public class GuideMask : BaseMonoBehaviour
{
	public GameObject arrow;
	public GameObject hand;
	public GameObject highLight;
	public TutorialTipsView tipsView;
	public TouchableObject touchablePlace;

	private static GuideMask _instance;
	private static Mask _blackMask;
	private Action _callBack;

	public static GuideMask GetInstance ()
	{
		// The prefab is loaded only on the first call. Instantiating it runs Awake, which also
		// assigns _instance.
		if (_instance == null)
			_instance = ((GameObject)Instantiate (PrefabAssetManager.Load ("Local/CommonUI/TutorialHand", typeof(GameObject), false))).GetComponent<GuideMask> ();
		// Every call hides the overlay, so any guide showing now is cleared and the caller must
		// call a Show method next.
		_instance.Hide ();
		return _instance;
	}

	void Awake ()
	{
		// The overlay sits at z -390, and the hand tweens below use z -330.
		transform.position = new Vector3 (0, 0, -390);
		_instance = this;
		_blackMask = GetComponent<Mask> ();
	}

	/// <summary>
	/// The hand starts at the sprite's centre and moves linearly to moveToPosition, restarting each
	/// `time` seconds.
	/// </summary>
	public void ShowDrag (Sprite target, string text, Vector2 moveToPosition, float time)
	{
		SoundManager.GetInstance ().Play ("tutorial_appear", 1);
		hand.GetComponent<SpriteAnimation> ().Stop ();
		arrow.SetActive (false);
		hand.SetActive (true);
		highLight.SetActive (false);
		// The lambda captures point and size now, so if the sprite moves later the hit test does
		// not follow it.
		Vector2 point = target.Position;
		Vector2 size = target.meshWrapper.OrginalSize;
		Utils.SetPosition (hand, point);
		iTween.MoveTo (hand, iTween.Hash ("position", new Vector3 (moveToPosition.x, moveToPosition.y, -330),
		                                 "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop, "time", time));
		touchableObject.SetDownEvent ((wrapper) => {
			// This is a half-open box centred on point. With point (100,50) and size (40,20), x
			// must be in [80,120) and y in [40,60); such a down hides the overlay and returns
			// false, and any other down returns true.
			if (wrapper.downPosition.x >= point.x - size.x / 2)
				if (wrapper.downPosition.x < point.x + size.x / 2)
					if (wrapper.downPosition.y >= point.y - size.y / 2)
						if (wrapper.downPosition.y < point.y + size.y / 2) {
							Hide ();
							return false;
						}
			return true;
		});
		gameObject.SetActive (true);
		GameGlobal.isBackEnable = false;
	}

	public void ShowDrag (string text, Vector2 fromPosition, Vector2 moveToPosition, float time)
	{
		// The hand ping-pongs between the two positions, and any down on the overlay hides it and
		// returns false.
		_blackMask.ResetAlpha (0.1f);
		hand.SetActive (true);
		hand.GetComponent<SpriteAnimation> ().Stop ();
		highLight.SetActive (false);

		tipsView.Show (PersonType.COMMANDER, text, fromPosition);
		hand.transform.position = new Vector3 (fromPosition.x, fromPosition.y, -330);
		iTween.MoveTo (hand, iTween.Hash ("position", new Vector3 (moveToPosition.x, moveToPosition.y, -330),
		                                 "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "time", time));
		touchableObject.SetDownEvent ((wrapper) => {
			Hide ();
			return false;
		});
		GameGlobal.isBackEnable = false;
		gameObject.SetActive (true);
	}

	public void ShowHand (Rectangle target, string text = "")
	{
		// The tips view is deactivated first and then shown at (100,0) with the new text.
		tipsView.gameObject.SetActive (false);
		hand.GetComponent<SpriteAnimation> ().Play ();
		// At alpha 0 the mask is fully transparent, so only touchablePlace is sized to the target
		// to take the click that hides the guide.
		_blackMask.ResetAlpha (0);
		Vector2 point = target.Position;
		Vector2 size = target.Size;
		Utils.SetPosition (touchablePlace.gameObject, point);
		touchablePlace.rectangle.Size = size;
		hand.SetActive (true);
		tipsView.Show (PersonType.COMMANDER, text, new Vector2 (100, 0));
		// The hand is offset (30,-30) from the target centre, so it points at the target rather
		// than covering it.
		Utils.SetPosition (hand, point + new Vector2 (30f, -30));
		touchableObject.SetDownEvent ((wrapper) => {
			return false;
		});
		touchablePlace.SetClickEvent (() => {
			Hide ();
		});
		touchablePlace.gameObject.SetActive (true);
		gameObject.SetActive (true);
		GameGlobal.isBackEnable = false;
	}

	public void ShowText (PersonType person, string text, Rectangle target, Action callBack = null)
	{
		gameObject.SetActive (true);
		SoundManager.GetInstance ().Play ("tutorial_appear", 1);
		_callBack = callBack;
		hand.GetComponent<SpriteAnimation> ().Stop ();
		_blackMask.ResetAlpha (0.1f);

		hand.SetActive (false);
		// The bubble is first placed at (-100,0); when a target is given, the next call moves it
		// onto the target.
		tipsView.Show (person, text, new Vector2 (-100, 0));
		if (target != null) {
			tipsView.Show (person, text, target.Position);
			highLight.SetActive (true);
			// The highlight scale is the target size divided by 240 and 125, plus 0.1. A target of
			// (240,125) gives (1.1,1.1), a small margin around it.
			highLight.transform.localScale = new Vector3 (target.Size.x / 240 + 0.1f, target.Size.y / 125 + 0.1f, 1);
			Utils.SetPosition (highLight, target.Position);
			touchableObject.SetDownEvent ((wrapper) => {
				return true;
			});
			// A click anywhere on the overlay hides the guide first and then runs callBack.
			touchableObject.SetClickEvent ((wrapper) => {
				Hide ();
				if (callBack != null)
					callBack ();
			});
		} else {
			// With no target, the text hides itself by timer. The callback is not delayed; it runs
			// right away and is cleared.
			StartCoroutine (HideText ());
			if (_callBack != null) {
				_callBack ();
				_callBack = null;
			}
			touchableObject.SetDownEvent ((wrapper) => {
				return false;
			});
			highLight.SetActive (false);
		}
		GameGlobal.isBackEnable = false;
	}

	private IEnumerator CallBackCoroutine (Action callBack)
	{
		// The overlay is hidden, then one frame passes before callBack runs.
		Hide ();
		yield return 0;
		if (callBack != null)
			callBack ();
	}

	private IEnumerator HideText ()
	{
		// After 4 s the bubble slides 300 units right over 0.6 s, but Hide comes 0.4 s in. Since
		// Hide deactivates the object, Unity stops this coroutine if something calls Hide earlier.
		yield return new WaitForSeconds (4f);
		iTween.MoveTo (tipsView.gameObject, tipsView.transform.position + new Vector3 (300, 0, 0), 0.6f);
		yield return new WaitForSeconds (0.4f);
		Hide ();
	}

	public static void SetBlackMask (float alpha)
	{
		// This needs an Awake to have run, because _blackMask is only set there.
		_blackMask.ResetAlpha (alpha);
	}

	public void Show (PersonType person, bool needLight, Rectangle target, string text = "", Action delegateOnClick = null)
	{
		SoundManager.GetInstance ().Play ("tutorial_appear", 1);
		_blackMask.ResetAlpha (0.3f);
		highLight.SetActive (needLight);
		highLight.transform.localScale = new Vector3 (target.Size.x / 240 + 0.1f, target.Size.y / 125 + 0.1f, 1);
		arrow.SetActive (false);
		hand.GetComponent<SpriteAnimation> ().Play ();
		Vector2 point = target.Position;
		Vector2 size = target.Size;
		tipsView.Show (person, text, point);
		Utils.SetPosition (touchablePlace.gameObject, point);
		// touchablePlace takes the target size times its lossyScale, e.g. size (100,40) with
		// lossyScale (2,1) gives (200,40). The down test below keeps the unscaled size.
		touchablePlace.rectangle.Size = new Vector2 (size.x * target.transform.lossyScale.x, size.y * target.transform.lossyScale.y);
		Utils.SetPosition (highLight, point);
		// The position is saved so the click handler can undo the z change made when needLight is
		// false.
		var originalPosition = target.transform.position; 

		hand.SetActive (true);
		Utils.SetPosition (hand, point + new Vector2 (30f, -30));
		touchableObject.SetDownEvent ((wrapper) => {
			if (wrapper.downPosition.x >= point.x - size.x / 2)
				if (wrapper.downPosition.x < point.x + size.x / 2)
					if (wrapper.downPosition.y >= point.y - size.y / 2)
						if (wrapper.downPosition.y < point.y + size.y / 2) {    
							return false;
						}
			return true;
		});

		if (!needLight) {
			// Without a light, the target's z is set one below the overlay's, and the box test is
			// replaced by a handler that always returns true.
			UtilsForTransform.SetZ (target.gameObject, transform.position.z - 1);
			touchableObject.SetDownEvent ((wrapper) => {
				return true;
			});
		}
		touchablePlace.SetClickEvent ((wrapper) => {
			Hide ();
			if (delegateOnClick != null)
				delegateOnClick ();
			target.transform.position = originalPosition;
		});
		touchablePlace.gameObject.SetActive (true);

		gameObject.SetActive (true);
		GameGlobal.isBackEnable = false;
	}

	private Vector2 getTipsPosition (float x, float y)
	{
		// Only the sign of x matters: x ≥ 0 gives -270, otherwise 270, and y is always 100. So
		// (50,-20) gives (-270,100).
		x = x >= 0 ? -270 : 270;
		y = 100;
		return new Vector2 (x, y);
	}

	public void Hide ()
	{
		// Hide puts back an empty click handler and a down handler that returns true, and stops
		// the hand tween. The hand itself is left active for the next Show.
		gameObject.SetActive (false);
		touchableObject.SetClickEvent ((wrapper) => {
		});
		touchableObject.SetDownEvent ((wrapper) => {
			return true;
		});
		iTween.Stop (hand);
		touchablePlace.gameObject.SetActive (false);
		hand.SetActive (true);
		highLight.SetActive (false);
		arrow.SetActive (false);
		tipsView.Hide ();
		GameGlobal.isBackEnable = true;
	}

	void OnDestroy ()
	{
		_callBack = null;
		// The static reference is cleared so the next GetInstance loads the prefab again.
		Destroy (_instance.gameObject);
		_instance = null;
	}
}
