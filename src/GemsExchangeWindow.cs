/*
 * A dialog that survives scene loads and offers to pay gems for missing coins, crystal and up to
 * four materials. A caller gets it from GetInstance, fills it with InitialResource, which shows
 * the amounts and totals their gem price, and then calls Show with an OK callback. Pressing the
 * gems button hides the window. If the player's diamonds are below the price it opens the gem
 * window; otherwise it runs the OK callback and records the purchase. Cancel only hides the
 * window, and both buttons clear the callback afterwards.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class GemsExchangeWindow : MonoBehaviour {

	private static GemsExchangeWindow _instance=null;
	
	
	public MaterialManager materialManager;

	public TouchableObject gemsButton;
	public NativeTextSprite gemsText;
	public NativeTextSprite words;

	public GameObject coinsIcon;
	public GameObject crystalIcon;
	public NativeTextSprite coinsText;
	public NativeTextSprite crystalText;

	public NativeTextSprite[] materialsText = new NativeTextSprite[4];
	public Sprite[] materialsImage=new Sprite[4];

	public TouchableObject cancelButton;
	
	private Action _eventOnOk;
	private int _amount;
	
	public static bool isActive=false;
	
	private Action _eventOnShowEnd;
	
	void Awake ()
	{
		// Registering here lets GetInstance return this object, and DontDestroyOnLoad keeps it
		// across scene changes.
		_instance=this;
		DontDestroyOnLoad(gameObject);
		transform.position=new Vector3(0, 0, -350);
		
		gemsButton.SetClickEvent (()=>{
			Hide ();
			// _amount is the rounded-up total from the last InitialResource call and stays 0 if
			// that was never called.
			if(UserInformation.diamond<_amount){
				GemsWindowView.GetInstance().Show(null);
			}else{
				if (_eventOnOk != null) {
					_eventOnOk ();
					// The purchase is recorded only when a callback was supplied, after that
					// callback returns.
					DataAnalysis.BuyResources(_amount.ToString());
				}
			}
			// The callback is cleared after it runs, so a handler stored by a Show call made
			// inside the callback is dropped here.
			ResetCallBack();
		});
		
		cancelButton.SetClickEvent(()=>{
			Hide ();
			ResetCallBack();
		});
	}
	
	public static GemsExchangeWindow GetInstance()
	{
		if(_instance==null)
		{
			_instance=((GameObject)Instantiate(PrefabAssetManager.Load("Local/CommonUI/NotEnoughWindow",typeof(GameObject),false)))
				.GetComponent<GemsExchangeWindow>();
		}
		
		return _instance;
	}
	
	public void Show (string text, Action delegateOnOK = null, Action eventOnEnd = null)
	{
		isActive=true;
		SoundManager.GetInstance().Play("sound_tips");
		
		GetInstance().gameObject.SetActive(true);
		
		transform.localScale = new Vector3(1, 1, 1);
		
		
		words.text="Would you like to exchange the items below?";
		
		int count= Regex.Matches(words.text,"\n").Count*15;
		_eventOnShowEnd=eventOnEnd;
		ShowScaleAnimation(0.8f,1f, 0.5f);
		
		
		words.text = words.text;
		
		_eventOnOk = delegateOnOK;
		
		
		
	}
	
	private void ShowScaleAnimation(float fromScale, float toScale, float time = 1)
	{
		gameObject.SetActive (true);
		transform.localScale = new Vector3 (fromScale, fromScale, 1);
		
		// The tween always starts from 0.7. iTween calls OnShowEnd by name when it completes, and
		// that callback fires at most once per Show.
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
		if(_eventOnShowEnd!=null)
		{
			_eventOnShowEnd();
			_eventOnShowEnd=null;
		}
	}
	
	private void HideMaterials()
	{
		for(int i=0;i<4;i++)
		{
			materialsImage[i].gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Prices are summed as floats and rounded up only once at the end; for example, parts costing
	/// 2.3 and 1.4 give 3.7, which is shown as 4.
	/// </summary>
	public void InitialResource(int coins,int stone,int[]ids=null,int[]amounts=null)
	{
		float gems=0;
		if(coins>0)
		{
			coinsIcon.SetActive(true);
			coinsText.text=coins.ToString();
			gems+=ConstantData.GetDiamondExchange(9001,coins);
		}
		else
		{
			coinsIcon.SetActive(false);
		}
		
		if(stone>0)
		{
			crystalIcon.SetActive(true);
			crystalText.text=stone.ToString();
			gems+=ConstantData.GetDiamondExchange(9003,stone);
		}
		else
		{
			crystalIcon.SetActive(false);
		}
		
		// All four slots are hidden first, so slots filled by a previous call do not stay visible.
		for(int i=0;i<4;i++)
		{
			materialsImage[i].gameObject.SetActive(false);
		}
		// When ids is given, ids and amounts each need at least four entries. Only positive
		// amounts are shown, packed into the first free slots, so amounts {0,5,0,2} fill slots 0
		// and 1.
		if(ids!=null)
		{
			int count=0;
			for(int i=0;i<4;i++)
			{
				if(amounts[i]>0)
				{
					gems+=ConstantData.GetDiamondExchange(ids[i],amounts[i]);
					materialsImage[count].gameObject.SetActive(true);
					materialsText[count].text=amounts[i].ToString();
					materialsImage[count].SetImageRegion(materialManager.GetNormalMaterialById(ids[i]).image);
					count++;
				}
				
			}
		}
		
		_amount=Mathf.CeilToInt(gems);
		gemsText.text=_amount.ToString();
	}
	
	private void ResetCallBack()
	{
		_eventOnOk = null;
	}
	
	public void Hide()
	{
		// Unlike the confirmation dialog, hiding this window leaves Time.timeScale unchanged.
		isActive=false;
		GetInstance().gameObject.SetActive (false);
	}
}
