/*
 * Shows a frame rate on the NativeTextSprite on the same object. Update counts frames and, once a
 * second or more has built up, writes the count and resets both counters.
 */
using UnityEngine;
using System.Collections;

public class test : MonoBehaviour
{
	private NativeTextSprite _text;
	void Awake ()
	{
		_text = GetComponent<NativeTextSprite> ();
		Debug.LogError ("===========init");
	
	}

	private void Start ()
	{
	}
	
	private IEnumerator showFps ()
	{
		
		while (true) {			
			_text.text = string.Empty + 1 / Time.deltaTime;
			yield return new WaitForSeconds (1.0f);		
		}
		
	}

	private float _time = 0;
	private int count = 0;
	private void Update ()
	{
		_time += Time.deltaTime;
		count++;
		// For example, 60 frames in about one second shows "FPS: 60"; any time past one second is
		// dropped on reset.
		if (_time >= 1.0f) {
			_text.text = "FPS: " + count;
			_time = 0;
			count = 0;
		}

	}
}
