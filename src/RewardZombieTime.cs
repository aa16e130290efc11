/*
 * Slides a countdown panel into view, then counts down from a given time, showing whole seconds
 * and a shrinking progress bar. Show places and tweens the panel, the tween calls EndOfShow on
 * completion, which starts the countdown coroutine, and the number hides when time runs out.
 */
using UnityEngine;
using System.Collections;

public class RewardZombieTime : MonoBehaviour
{
	Sprite _progress;
	private Sprite progress
	{
		get
		{
			if (_progress == null)
			{
				_progress = transform.Find("ProgessBar/Progress").GetComponent<Sprite>();
			}
			return _progress;
		}
	}
	
	NumberCreater _time;
	private NumberCreater time
	{
		get
		{
			if (_time == null)
			{
				_time = transform.Find("Time").GetComponent<NumberCreater>();
			}
			return _time;
		}
	}
	
	float _startTime;
	float _currentTime;
	
	int _lastTime;
	
	public void ShowProgress(float percent)
	{
		// The visible part's width is set to percent while its height stays 1.
		progress.meshWrapper.Part = new Rect(0 , 0 , percent , 1);
	}
	
	public void Show(float startTime)
	{
		gameObject.SetActive(true);
		_startTime = startTime;
		_currentTime = startTime;
		_lastTime = (int)startTime;
		transform.position = new Vector3(0,290,-200);
		iTween.MoveBy(gameObject,iTween.Hash("y",-80,"easetype",iTween.EaseType.easeOutCubic,"time",0.7f,"oncomplete","EndOfShow"));
	}
	
	
	private void EndOfShow()
	{
		StartCoroutine("TimeCountDown");
	}
	
	private IEnumerator TimeCountDown()
	{
		while (_currentTime >= 0)
		{
			// While the game is paused the countdown neither advances nor redraws.
			if (Time.timeScale == 0)
			{
				yield return true;
				continue;
			}
			time.ShowValue((int)_currentTime);
			if (_currentTime <= 0.04f)
			{
				time.ShowValue(0);
			}
			// Runs once per change of whole second; once the previous second was 10 or less, the
			// number turns red and pulses, so going from 10.x to 9.x already triggers it.
			if ((int)_currentTime != _lastTime)
			{
				if (_lastTime <= 10)
				{
					_time.SetColor(Color.red);
					StartCoroutine(AnimationForCoroutine.AnimationOnItweenScale(time.gameObject,0.8f,1,0.5f));
				}
				_lastTime = (int)_currentTime;
			}
			ShowProgress(_currentTime/_startTime);
			_currentTime -= Time.deltaTime;
			yield return true;
		}
		time.gameObject.SetActive(false);
	}
	
}
