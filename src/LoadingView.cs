/*
 * Covers scene changes with a curtain: top and bottom panels close, the scene loads, then they
 * open again. isLoading blocks re-entry; Show sets it and OnHideEnd clears it after the opening
 * tween. The order is Show, ShowAnimation, a callback that starts RoutineLoadLevelAsync,
 * SceneController, Application.LoadLevelAsync, doneCallBack, then Hide. A static stack records
 * scenes left so LoadLevelBack can return to them.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class LoadingView : BaseMonoBehaviour
{
	public Sprite loadingBar;
	public ParticleSystem smoke;
	public NativeTextSprite tips;
	public GameObject loadingWrapper;
	public GameObject top;
	public GameObject bottom;

	private int _deltaY = 300;
	private static LoadingView _instance;
	private static Stack pageStack = new Stack ();
	private static SceneType _currentScene = SceneType.BootStrap;
	public static bool isLoading = false;

	void Awake ()
	{
		_instance = this;
		gameObject.transform.position = new Vector3 (0, -1, -470);
		// A 1000 by 1000 touch area whose down handler returns true sits under the curtain.
		touchableObject.rectangle.Size = new Vector2 (1000, 1000);
		touchableObject.SetDownEvent (() => {
			return true;
		});
		// The view survives scene loads, so _instance stays valid across them.
		DontDestroyOnLoad (this);
	}

	/// <summary>
	/// Gets the current scene.
	/// </summary>
	/// <value>The current scene.</value>
	public static SceneType currentScene {
		get { return _currentScene; }
	}

	static IEnumerator RoutineLoadLevelAsync (SceneType type, System.Action doneCallBack, bool isBack = false)
	{
		MusicManager.GetInstance ().PlayByScene (type);
		_currentScene = type;
		/// BEGERIN: 加载场景的loading进度条 
		_instance.loadingWrapper.SetActive (true);
		if (Time.timeScale != 1f)
			GameGlobal.SetTimeScale (true);
		// op stays null until SceneController's completion callback starts the Unity load, and the
		// loop waits for both steps.
		AsyncOperation op = null;
		if (isBack) {
			
			SceneController.Back ((progress) => {
				_instance.loadingBar.meshWrapper.Part = new Rect (0, 0, progress, 1);
			}, () => {
				_instance.loadingBar.meshWrapper.Part = new Rect (0, 0, 1, 1);
				_instance.loadingBar.meshWrapper.Part = new Rect (0, 0, 1, 1);
				op = Application.LoadLevelAsync (type.ToString ());
			}, null);
		} else {
			// Prefs are saved when going back to BootStrap, except in test mode.
			if (type == SceneType.BootStrap && !GameGlobal.isTest) {
				PlayerPrefControler.SavePrefs ();
			}
			SceneController.ToScene (type, (progress) => {
				_instance.loadingBar.meshWrapper.Part = new Rect (0, 0, progress, 1);
			}, () => {
				_instance.loadingBar.meshWrapper.Part = new Rect (0, 0, 1, 1);
				_instance.loadingBar.meshWrapper.Part = new Rect (0, 0, 1, 1);
				op = Application.LoadLevelAsync (type.ToString ());
			}, null, true);
		}
		
		while (op == null || !op.isDone) {
			yield return 0;
		}
		if (doneCallBack != null)
			doneCallBack ();
		// This waits one more frame before the curtain opens.
		yield return true;
		Hide ();
		/// END ： 加载场景的loading页面
	}

	public static void LoadLevelBack ()
	{
		// The pop happens inside the Show callback, after the curtain closes. It pops the last
		// scene or Menu if the stack is empty; while isLoading is set, nothing pops.
		Show (() => {
			GetInstance ().StartCoroutine (RoutineLoadLevelAsync (PopPage (), null, true));
		});
	}

	/// <summary>
	/// Loads the level async.
	/// </summary>
	/// <param name="type">Type.</param>
	public static void LoadLevelAsync (SceneType type, Action doneCallBack = null)
	{
		BackController.hasWindowOpen = false;
		if (type == SceneType.Menu) {
			NetworkCenter.GetEventData ();
		}
		GameGlobal.SetTimeScale (true);
		// BootStrap to LogonPage skips the curtain. Pushing BootStrap clears the stack, then the
		// scene loads directly.
		if (_currentScene == SceneType.BootStrap && type == SceneType.LogonPage) {
			PushPage (_currentScene);
			_currentScene = type;
			MusicManager.GetInstance ().PlayByScene (type);
			Application.LoadLevelAsync (type.ToString ());
		} else if (!isLoading) {
			Show (() => {
				
				GetInstance ().StartCoroutine (RoutineLoadLevelAsync (type, doneCallBack));
			});
			// The scene being left is pushed right away; _currentScene changes later, inside the
			// coroutine. A request made while a load runs is dropped, as Show drops it, and pushes
			// nothing.
			PushPage (_currentScene);
		}
		
	}

	public static LoadingView GetInstance ()
	{
		if (_instance == null)
			_instance = ((GameObject)Instantiate (
			                    PrefabAssetManager.Load ("Local/CommonUI/LoadingObject", typeof(GameObject), false)))
				.GetComponent<LoadingView> ();
		return _instance;
	}

	/// <summary>
	/// 显示loading
	/// </summary>
	/// <param name="callBack">Call back.</param>
	public static void Show (Action callBack)
	{
		// A second request during a load or hide is dropped without its callback.
		if (isLoading) {
			return;
		}
		isLoading = true;
		AdControl.instance.HideSliderAd ();
		isLoading = true;
		GetInstance ().ShowLoading (callBack);
	}

	private void ShowLoading (Action callBack)
	{
		gameObject.SetActive (true);
		loadingWrapper.SetActive (false);//暂时将屏幕loading显示的一块进度条隐藏
		StartCoroutine (ShowAnimation (callBack));
	}

	public void ShowChangeAnimation (Action callBack = null)
	{
		gameObject.SetActive (true);
		StartCoroutine (ChangeUI (callBack));
	}

	/// <summary>
	/// The curtain closes, the callback runs, and 0.2 s later it opens. This path skips Show, yet
	/// OnHideEnd still clears isLoading.
	/// </summary>
	IEnumerator ChangeUI (Action callBack)
	{
		yield return StartCoroutine (ShowAnimation (callBack));
		yield return new WaitForSeconds (0.2f);
		Hide ();
	}

	IEnumerator ShowAnimation (Action callBack)
	{
		smoke.gameObject.SetActive (false);
		SoundManager.GetInstance ().Play ("loading_open", 1f);
		tips.text = TextNames.LOADING_TIPS_ARRAY [UnityEngine.Random.Range (0, TextNames.LOADING_TIPS_ARRAY.Length)];
		AnimationForCoroutine.GetPlusString (tips, 700);
		tips.gameObject.SetActive (true);
		// A tip with a line break sits 10 units higher than a one-line tip.
		if (tips.text.Contains ("\n")) {
			tips.transform.localPosition = new Vector3 (-200, -160, -2);
		} else {
			tips.transform.localPosition = new Vector3 (-200, -170, -2);
		}
		// The panels start at ±300 and close in 0.2 s, ignoring time scale. The callback runs
		// after 0.21 s of waits.
		Utils.SetPosition (top, new Vector2 (0, _deltaY));
		Utils.SetPosition (bottom, new Vector2 (0, -_deltaY));
		iTween.MoveTo (top, iTween.Hash ("y", 4, "time", 0.2f, "easetype", iTween.EaseType.easeInOutQuint, "ignoretimescale", true));
		iTween.MoveTo (bottom, iTween.Hash ("y", 0, "time", 0.2f, "easetype", iTween.EaseType.easeInOutQuint, "ignoretimescale", true));

		yield return new WaitForSeconds (0.15f);
		smoke.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.06f);
		if (callBack != null)
			callBack ();
	}

	private void HideAnimation ()
	{
		SoundManager.GetInstance ().Play ("loading_close", 1f);
		iTween.MoveTo (top, iTween.Hash ("y", _deltaY, "time", 0.3f,
		                                 "easetype", iTween.EaseType.easeInOutQuint, "ignoretimescale", true));
		// Only the bottom tween has an oncomplete, so OnHideEnd runs once, after 0.3 s.
		iTween.MoveTo (bottom, iTween.Hash ("y", -_deltaY, "time", 0.3f,
		                                    "easetype", iTween.EaseType.easeInOutQuint, "ignoretimescale", true, "oncompletetarget", gameObject, "oncomplete", "OnHideEnd"));
	}

	void OnHideEnd ()
	{
		gameObject.SetActive (false);
		isLoading = false;
	}

	public static void Hide ()
	{
		GetInstance ().HideAnimation ();
	}

	public static void PushPage (SceneType type)
	{
		// BootStrap and Test_Qi clear the stack rather than being pushed; the stack Menu, Battle
		// then becomes empty.
		if (type == SceneType.BootStrap || type == SceneType.Test_Qi) {
			pageStack.Clear ();
		} else {
			pageStack.Push (type);
		}
	}

	public static SceneType PopPage ()
	{
		if (pageStack.Count != 0)
			return (SceneType)pageStack.Pop ();
		// An empty stack returns Menu.
		return SceneType.Menu;
	}

	public static void ClearPageStack ()
	{
		pageStack.Clear ();
	}
}
