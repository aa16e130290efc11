/*
 * Opens and closes a dialog with two arm transforms, using iTween value tweens whose onupdate
 * methods set the arm angles. Appear resets both arms to -90 degrees and queues four staggered
 * tweens over 0.7 s, each starting where the last ended. Both OK and Cancel run Disappear, which
 * swings the arms back to -90 over 0.5 s and then deactivates the dialog. arm1 is set in world
 * rotation, arm2 in local rotation.
 */
using UnityEngine;

/// <summary>
/// Dialog opened by two mechanical arms. isRight mirrors the rotations through _mirror.
/// </summary>
public class MachineDialog : CommonDialog
{
	public Transform arm1;
	public Transform arm2;
	public bool isRight;
	private Mask _mask;
	private int _mirror;

	void Awake ()
	{
		// _mask stays null without a Mask component, and Disappear then skips the fade.
		if (GetComponent<Mask> () != null) {
			_mask = GetComponent<Mask> ();
		}
		// _mirror is -1 for the right side and 1 for the left, and it multiplies every arm angle.
		_mirror = isRight ? -1 : 1;
		eventOnCancel += () => {
			Disappear ();
		};
		eventOnOk += () => {
			Disappear ();
		};
	}

	public void Appear (GameObject content)
	{
		if (GetComponent<Mask> () != null) {
			_mask = GetComponent<Mask> ();
			_mask.FadeInAnimation (0.5f, 0, 0.7f);
		}
		gameObject.SetActive (true);
		arm1.rotation = Quaternion.Euler (_mirror * new Vector3 (0, 0, -90f));
		arm2.localRotation = Quaternion.Euler (_mirror * new Vector3 (0, 0, -90f));
		// The steps: 0.1–0.3 s arm1 -90→-45 and arm2 -90→-80; 0.3–0.5 s arm1 -45→2 and arm2 -80→0;
		// then arm1 overshoots 2→-2 and settles -2→0.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", 1,
		                                        "time", 0.2f, "delay", 0.1f, "easetype", iTween.EaseType.easeInCubic,
		                                        "onupdate", "OnAppearAnimationOne"));
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", 1,
		                                        "time", 0.2f, "delay", 0.3f, "easetype", iTween.EaseType.easeOutBack,
		                                        "onupdate", "OnAppearAnimationTwo"));
		iTween.ValueTo (gameObject, iTween.Hash ("from", 1, "to", -1f,
		                                        "time", 0.1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack,
		                                        "onupdate", "OnAppearAnimationTree"));
		// OnAppearAnimationTree maps t to 2t degrees, so t from -1 to 0 moves arm1 from -2 to 0.
		iTween.ValueTo (gameObject, iTween.Hash ("from", -1f, "to", 0,
		                                        "time", 0.1f, "delay", 0.6f, "easetype", iTween.EaseType.easeOutBack,
		                                        "onupdate", "OnAppearAnimationTree"));

	}

	void Disappear ()
	{
		if (_mask != null)
			_mask.FadeOutAnimation ();
		// t runs from 1 to 0, so the -90+90t formula turns both arms from 0 to -90.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 1, "to", 0,
		                                        "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad, "onupdate", "OnDisappearAnimation",
		                                        "oncomplete", "OnDisappearAnimationEnd"));
	}

	void OnDisappearAnimationEnd ()
	{
		gameObject.SetActive (false);
	}

	void OnAppearAnimationOne (float t)
	{
		arm1.rotation = Quaternion.Euler (_mirror * new Vector3 (0, 0, -90f + 45f * t));
		arm2.localRotation = Quaternion.Euler (_mirror * new Vector3 (0, 0, -90f + 10f * t));
	}

	void OnAppearAnimationTwo (float t)
	{
		arm1.rotation = Quaternion.Euler (_mirror * new Vector3 (0, 0, -45f + 47f * t));
		arm2.localRotation = Quaternion.Euler (_mirror * new Vector3 (0, 0, -80f + 80f * t));
	}

	void OnDisappearAnimation (float t)
	{
		arm1.rotation = Quaternion.Euler (_mirror * new Vector3 (0, 0, -90f + 90f * t));
		arm2.localRotation = Quaternion.Euler (_mirror * new Vector3 (0, 0, -90f + 90f * t));
	}

	/// <summary>
	/// t=1 gives 2 degrees, matching the end of OnAppearAnimationTwo, so the overshoot starts
	/// without a jump.
	/// </summary>
	void OnAppearAnimationTree (float t)
	{
		arm1.rotation = Quaternion.Euler (_mirror * new Vector3 (0, 0, 2f * t));
	}
}
