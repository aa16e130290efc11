/*
 * Banner that stretches open vertically, plays a warning sound five times half a second apart,
 * then closes and hides, while a row of slashes scrolls left in a loop. Init must run first to
 * find the child text objects and create the slashes; Show picks between the given text and a
 * fixed reward text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WaveTips : MonoBehaviour
{
	public GameObject prefabSlash;
	
	NativeTextSprite _text;
	List<GameObject> _slashs = new List<GameObject>();
	
	GameObject _rewardText;
	
	float _scale;
	
	int showCount = 4;
	
	public void Init()
	{
		_text = transform.Find("Text").GetComponent<NativeTextSprite>();
		_rewardText = transform.Find("RewardText").gameObject;
		InitSlash();
		gameObject.SetActive(false);
	}
	
	
	private void InitSlash()
	{
		for(int i = 0 ; i< 10 ; i++)
		{
			GameObject slash = Instantiate(prefabSlash);
			slash.transform.parent = transform;
			// Ten slashes start 100 apart, from local x -200 to 700.
			slash.transform.localPosition = new Vector3(-200 + 100*i,0,-1);
			_slashs.Add(slash);
		}
	}
	
	public void Show(string warningString , bool isNormal = true)
	{
		gameObject.SetActive(true);
		transform.position = new Vector3(-213,0,-100);
		if (isNormal)
		{
			_text.gameObject.SetActive(true);
			_rewardText.SetActive(false);
			_text.transform.localScale = new Vector3(1,1,1);
			_text.text = warningString;
		}else{
			_text.gameObject.SetActive(false);
			_rewardText.SetActive(true);
		}
		StartCoroutine("ShowAnimation");
	}
	
	
	private IEnumerator ShowAnimation()
	{
		// Scale changes by 2.5 per second, so opening and closing each take about 0.4 seconds;
		// Show does not reset _scale, so each opening starts where the last closing ended, at or
		// just below 0.
		while (_scale <= 1)
		{
			_scale += 0.01f*Time.deltaTime*250 ;
			transform.localScale = new Vector3(1 , _scale , 1);
			yield return true;
		}
		
		SoundManager.GetInstance().Play("warning",1.0f);
		yield return new WaitForSeconds(0.5f);

        SoundManager.GetInstance().Play("warning",1.0f);
        yield return new WaitForSeconds(0.5f);

        SoundManager.GetInstance().Play("warning",1.0f);
        yield return new WaitForSeconds(0.5f);

        SoundManager.GetInstance().Play("warning",1.0f);
        yield return new WaitForSeconds(0.5f);

        SoundManager.GetInstance().Play("warning",1.0f);
		
		while(_scale  > 0)
		{
			_scale -=  0.01f*Time.deltaTime*250;
			transform.localScale = new Vector3(1 , _scale , 1);
			yield return true;
		}
		
		gameObject.SetActive(false);
	}
	
	private void Update()
	{
		for (int i = 0 ; i < _slashs.Count ; i++)
		{
			_slashs[i].transform.Translate(-0.5f*Time.deltaTime*250,0,0);
			// A slash that passes 283 units left of the banner wraps back to local x 700, so the
			// row keeps scrolling.
			if (_slashs[i].transform.position.x < transform.position.x - 213 - 70)
			{
				_slashs[i].transform.localPosition = new Vector3(700 , 0 , - 1);
			}
		}
	}

}
