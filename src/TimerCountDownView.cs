/*
 * Shows remaining whole seconds as text and fills a progress bar by the fraction of time used; the
 * component starts disabled and only changes when UpdateView is called.
 */
using UnityEngine;
using System;


public class TimerCountDownView : MonoBehaviour
{
    public GameObject timeTextObject;
	NativeTextSprite _timeText;
	
	UpdateProgressBar _progress;
	DateTime _startTime;
	
	void Awake()
	{
		_startTime = DateTime.Now;
		//默认为false
		enabled = false;
		_timeText = timeTextObject.GetComponent<NativeTextSprite>();
		_progress = transform.Find("UpdateProgressBar").GetComponent<UpdateProgressBar>();
	}
	
	public void UpdateView(float restTime, float totalTime)
	{
		if (_timeText == null)
			return;
	
		// Whole seconds left, as MenuController.SystemTime counts them. For example, 45.9 shows as 45.
		_timeText.text = ((int)restTime).ToString();
		// With 30 of 120 seconds left, the bar shows 0.75.
		_progress.percent = 1 - restTime/totalTime;
	}
}
