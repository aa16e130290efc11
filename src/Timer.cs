/*
 * Counts whole seconds from a start value toward a trigger time as Update is called each frame,
 * raising tick once when the trigger is reached and then stopping. Stop, Continue and Restart only
 * toggle or reset the running state.
 */
using UnityEngine;

public class Timer
{
	public delegate void EventHandler();
	
	public event EventHandler tick;
	
	bool _ticking;
	
	float _curTime = 0f; // 用于计算经过了多少时间
	
	float _timeCount = 0f;//用于计算经过了1秒. 或者说用于TimeView显示
	

	float _triggerTime = 0f;// 用于TimerCountDownView
	


	
	public Timer(float currentTime, float second)
	{
		_curTime = currentTime;
		_triggerTime = second;
		_timeCount = 0;
	}
	
	public void Start()
	{
		_ticking = true;
	}
	
	// 每帧调用Update
	public void Update()
	{
		if (_ticking && _curTime < _triggerTime)
		{
			_timeCount += Time.deltaTime;
			// Time beyond the full second is dropped, not carried into the next second.
			if (_timeCount >= 1)
			{
				_curTime++;
				_timeCount = 0;	
			}
			if (_curTime >= _triggerTime)
			{
				_ticking = false;
				
				tick();
			}
			
		}
	}
	
	/// <summary>
	/// Gets the remain time.
	/// </summary>
	public int remainTime
	{
		get
		{
			// For example, trigger 60 and current 45 leave 15 seconds.
			return (int)(_triggerTime - (int)_curTime);
		}
	}
	
	public void Stop()
	{
		_ticking = false;
	}
	
	public void Continue()
	{
		_ticking = true;	
	}
	
	public void Restart()
	{
		_ticking = true;
		_curTime = 0;
	}
		
		
	/// <summary>
	/// Resets the TriggerTime.
	/// </summary>
	public void ResetTriggerTime(float second)
	{
		_triggerTime = second;
	}
	
	public float curTime
	{
		get
		{
			return _curTime;
		}
	}

}
