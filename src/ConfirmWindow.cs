/*
 * A single confirmation dialog that survives scene loads. Callers get it from GetInstance, which
 * returns the instance registered in Awake or instantiates the prefab. They then call
 * InitialWindow with the message and optional OK, cancel and show-end callbacks. InitialWindow
 * records the current time scale, shows the object, lays out the text and starts an elastic
 * scale-in, whose completion runs the show-end callback. Either button hides the window, which
 * puts back the recorded time scale, then captures and clears the stored callbacks before invoking
 * the captured one. The static isActive flag is set while the dialog is showing and cleared by
 * Hide.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
public class ConfirmWindow : BaseMonoBehaviour {
 	public NativeTextSprite words;
	
	public TouchableObject okButton;
	public TouchableObject cancelButton;
	
	private Action _eventOnOk;
	private Action _eventOnCancel;
	private int _amount;
	private float _timeScale = 1;
	
	public static bool isActive = false;
	
	private Action _eventOnShowEnd;
	
	private static ConfirmWindow _instance=null;

	void Awake ()
	{
		// Registering here lets an instance already placed in a scene be the one GetInstance
		// returns, and DontDestroyOnLoad keeps it alive across scene changes.
		_instance=this;
		DontDestroyOnLoad(gameObject);
		transform.position=new Vector3(0, 0, -370);

		okButton.SetClickEvent (()=>{
			Hide ();
			// The handler is copied to a local before ResetCallBack nulls the field, so it can
			// still be invoked after clearing.
			Action callback = _eventOnOk;
			ResetCallBack();
			if (callback != null) {
				Debug.Log("callback");
				callback ();
			}
		});
		
		cancelButton.SetClickEvent(()=>{
			Hide ();
			DoCancelEvent();
		});
	}
	
	/// <summary>
	/// Like OK, the callbacks are cleared before the cancel callback runs, so it may open this
	/// window again with new handlers.
	/// </summary>
	public void DoCancelEvent()
	{
		Action callback = _eventOnCancel;
		ResetCallBack();
		if(callback!=null)
		{
			callback();
		}
	}
	
	public static ConfirmWindow GetInstance()
	{
		if(_instance==null)
		{
			// The prefab is loaded and instantiated only when no instance has been registered yet.
			_instance=((GameObject)Instantiate(PrefabAssetManager.Load("Local/CommonUI/ConfirmWindow",typeof(GameObject),false)))
					  .GetComponent<ConfirmWindow>();
		}
		
		return _instance;
	}
	
	public void SetCloseButtonState(bool isVisible)
	{
		cancelButton.gameObject.SetActive(isVisible);
	}
	
	public void InitialWindow (string text, Action delegateOnOK = null,Action delegateOnCancel = null,Action eventOnEnd = null)
	{
		Log.Error("callback"+(eventOnEnd==null));
		isActive=true;
		SoundManager.GetInstance().Play("sound_tips");
		// Hide later sets Time.timeScale back to this value. The scale-in tween ignores time
		// scale, so it still plays when the game is paused at 0.
		_timeScale = Time.timeScale;
		
		GetInstance().gameObject.SetActive(true);
		
		transform.localScale = new Vector3(1, 1, 1);
		
		
		words.text=text;

		AnimationForCoroutine.GetPlusString(words,370.0f);

		_eventOnShowEnd=eventOnEnd;
		ShowScaleAnimation(0.8f,1f, 0.5f);
	
		// Each newline raises the text by 15 units; for example, two newlines give lineOffset 30
		// and a y position of 70.
		int lineOffset= Regex.Matches(words.text,"\n").Count*15;
		// Multi-line text is left-aligned from x -140, while a single line is centred at x 30.
		if (words.text.Contains("\n")) {
			words.textMesh.horizontalAlign = TextMeshWrapper.HorizontalAlign.Left;
			words.transform.localPosition = new Vector3 (-140,40+lineOffset, -2);
		} else {
			words.textMesh.horizontalAlign = TextMeshWrapper.HorizontalAlign.Center;
			words.transform.localPosition = new Vector3(30, 40+lineOffset, -2);
		}
		words.text = words.text;
		// The callbacks are stored after the layout and replace any handlers left from an earlier
		// call.
		_eventOnOk = delegateOnOK;
		_eventOnCancel = delegateOnCancel;
	}
	
	private void ShowScaleAnimation(float fromScale, float toScale, float time = 1)
	{
		gameObject.SetActive (true);
		transform.localScale = new Vector3 (fromScale, fromScale, 1);
		
		// The tween always starts from 0.7 and grows to toScale. When it finishes, iTween calls
		// OnShowEnd by name on this object.
		transform.localScale=new Vector3(0.7f,0.7f,1);

		iTween.ScaleTo (gameObject, iTween.Hash("scale",new Vector3(toScale,toScale,1),
		                                        "time" , time,
		                                        "easetype" , iTween.EaseType.easeOutElastic,
		                                        "ignoretimescale",true,
		                                        "oncompletetarget",gameObject,
		                                        "oncomplete","OnShowEnd"
		                                        ));
	}
	
	private void OnShowEnd()
	{
		Log.Error("end");
		// The show-end callback is cleared after it runs, so it fires at most once per
		// InitialWindow call.
		if(_eventOnShowEnd!=null)
		{
			_eventOnShowEnd();
			_eventOnShowEnd=null;
		}
	}
	
	private void ResetCallBack()
	{
		_eventOnOk = null;
		_eventOnCancel = null;
	}
	
	public void Hide()
	{
		isActive=false;
		// This restores the time scale saved by the most recent InitialWindow call.
		Time.timeScale = _timeScale;
		GetInstance().gameObject.SetActive (false);
	}
}
