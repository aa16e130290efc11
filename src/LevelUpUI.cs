/*
 * Runs the level-up popup. LevelUpAnimation stores the callback and fills the texts from
 * UserInformation and the coin amount. It then drops the background in, flashes the congratulation
 * text, plays sound, shake and particles, and shows a tutorial. Only after that does it enable the
 * close button, whose click hides the popup and calls the stored callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class LevelUpUI : MonoBehaviour
{
	
	public GameObject gratsText;
	public ParticleSystem levelUpLight;
	public GameObject background;
	public GameObject userImage;
	public NativeTextSprite increaseText;
	public NativeTextSprite increaseText2;
	public NativeTextSprite increaseText3;
	public NativeTextSprite wpFullText;
	public NativeTextSprite levelText;
	public NativeTextSprite wpValue;
	public NativeTextSprite hpValue;
	public NativeTextSprite rpValue;
	public NativeTextSprite coinsText;
	public TouchableObject closeButton;

	private Action _eventOnOk;

	void Awake ()
	{
		increaseText.text = "increased to";
		increaseText2.text = "increased to";
		increaseText3.text = "increased to";
		wpFullText.text = "War Points Filled Up";
		closeButton.SetClickEvent (() => {
			gameObject.SetActive (false);
			if (_eventOnOk != null)
				_eventOnOk ();
		});
	}

	void ShowTutorial ()
	{
		TutorialsControler.ShowBigTutorial (4, PersonType.COMMANDER, () => {
		}, true);
	}

	/// <summary>
	/// The close button stays hidden until the animation ends, so the callback cannot fire
	/// mid-animation.
	/// </summary>
	void InitialLevelUpUI (int coinsAmount)
	{
		gameObject.transform.position = new Vector3 (0, 0, -250);
		closeButton.gameObject.SetActive (false);
		wpValue.text = UserInformation.fullWP.ToString ();
		rpValue.text = UserInformation.refulePoint.ToString ();
		hpValue.text = UserInformation.hitPoint.ToString ();
		coinsText.text = coinsAmount.ToString ();
		levelText.text = "Lv. " + UserInformation.level.ToString ();
		// The background starts at y 500, and the tween in LevelUpAnimation drops it to 0 over the
		// same 0.5 s that the coroutine waits.
		Utils.SetPosition (background, new Vector2 (0, 500));
		gratsText.SetActive (false);
		levelUpLight.gameObject.SetActive (false);
		background.SetActive (true);
		gameObject.SetActive (true);
		gameObject.GetComponent<Mask> ().FadeInAnimation (0.5f, 0, 0.7f);
		GameGlobal.SetTimeScale (true);
	}

	public IEnumerator LevelUpAnimation (int coinsAmount, Action callBack = null)
	{
		_eventOnOk = callBack;
		InitialLevelUpUI (coinsAmount);
		iTween.MoveTo (background, iTween.Hash ("y", 0, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds (0.5f);
		yield return StartCoroutine (AnimationForCoroutine.StarFlashIn (gratsText.gameObject, 2, 0.3f));
		SoundManager.GetInstance ().Play ("level_up", 1f);
		iTween.ShakePosition (gameObject, new Vector3 (0, 10, 0), 0.3f);
		levelUpLight.gameObject.SetActive (true);
		levelUpLight.Play ();
		yield return new WaitForSeconds (0.75f);
		levelUpLight.gameObject.SetActive (false);
		ShowTutorial ();
		closeButton.gameObject.SetActive (true);
	}

	/// <summary>
	/// One value t both stretches the background vertically and sets the alpha of every child
	/// RectMesh.
	/// </summary>
	private void OnRewardsAppear (float t)
	{
		background.transform.localScale = new Vector3 (1, t, 1);
		RectMesh[] meshes = background.transform.GetComponentsInChildren<RectMesh> ();
		foreach (RectMesh mesh in meshes) {
			mesh.Color = new Color (1, 1, 1, t);
		}
	}
}
