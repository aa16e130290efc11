/*
 * A single gems window, kept across scene loads, that slides from y=500 down to y=0 behind a
 * fading mask and slides back up on Hide. Show first sets six gem items to a factor of 1, then
 * asks the network for diamond info and re-initialises the items with the returned reward
 * percentages in the reply callback. The shop and gacha buttons check the player's level, then
 * either hide the window and load their scene or show a red tip. Paid status chooses between the
 * first-reward panel and the shop button, in Show and again every frame in Update. Hide's tween
 * ends in EndOfHide, which deactivates the window and runs the callback given to Show.
 */
using UnityEngine;
using System.Collections.Generic;

public class GemsWindowView:MonoBehaviour
{
	/// <summary>
	/// Awake assigns this, so GetInstance reuses an instance already in the scene and instantiates
	/// the prefab only when none has woken.
	/// </summary>
	private static GemsWindowView _instance=null;
	public GameObject firstReward;
	public GameObject shop;
	public GameObject gacha;
	public TouchableObject colseButton;
	public List<GemsItem> gemsItems;
	private Mask _mask;
	private Mask _firstRewardMask;
	private NativeTextSprite _titleText;
	/// <summary>
	/// True from Show until Hide starts; it is static, so other code can read it without an
	/// instance.
	/// </summary>
	public static bool isActive=false;
	private System.Action _eventOnHide;
	/// <summary>
	/// Filled from the network reply; entry i becomes the factor for gemsItems[i].
	/// </summary>
	private List<double>_discountList=new List<double>();
		
	private void Awake()
	{
		_titleText=transform.Find("Title").GetComponent<NativeTextSprite>();
		_titleText.text="gems";
		shop.GetComponent<TouchableObject>().SetClickEvent(()=>{
			if(UserInformation.level>=ConstantData.ShopOpenLevel)
			{
				Hide();
				LoadingView.LoadLevelAsync(SceneType.SundryGoods);
			}
			else
			{
				TipsWordsView.GetInstance().Show("Shop will open after you reach Level "+ConstantData.ShopOpenLevel.ToString(),TipsColor.Red);
			}
		});
		gacha.GetComponent<TouchableObject>().SetClickEvent(()=>{
			if(UserInformation.level>=ConstantData.GachaOpenLevel)
			{
				Hide();
				LoadingView.LoadLevelAsync(SceneType.Gacha);
			}
			else
			{
				TipsWordsView.GetInstance().Show("Casino will open after you reach Level "+ConstantData.GachaOpenLevel.ToString(),TipsColor.Red);
			}
		});

		_mask = transform.Find("Mask").GetComponent<Mask>();
		_firstRewardMask=transform.Find("FirstMask").GetComponent<Mask>();
		_firstRewardMask.gameObject.SetActive(false);
		_firstRewardMask.GetComponent<TouchableObject>().SetClickEvent(()=>{
				_firstRewardMask.gameObject.SetActive(false);
				firstReward.SetActive(false);
		});
		_mask.gameObject.SetActive(false);
		// Starts off-screen at y=500, the same height Hide tweens back to.
		gameObject.transform.position = new Vector3(0,500,-320);
		colseButton.SetClickEvent(()=>{Hide();});
		_instance = this;
		// The object survives scene loads, so the window is still there after the shop or gacha
		// scene is loaded.
		DontDestroyOnLoad(gameObject);
	}

	public void Hide()
	{
		isActive=false;
		// iTween calls EndOfHide on this object by its string name, so renaming that method
		// silently breaks the hide. Ignoring timescale lets the tween run while timeScale is zero.
		iTween.MoveTo(gameObject,iTween.Hash("y",500,"easetype",iTween.EaseType.easeInBack,"time",0.4f
			,"oncomplete","EndOfHide","ignoretimescale",true));
		_mask.FadeOutAnimation();
	}

	public static GemsWindowView GetInstance()
	{
		if(_instance == null)
			_instance = ((GameObject)MonoBehaviour.Instantiate(PrefabAssetManager.Load("Local/CommonUI/GemsWindow",typeof(GameObject))
					)).GetComponent<GemsWindowView>();

		return _instance;
	}

	public void Show(System.Action eventOnHide = null)
	{
		// gemsItems needs at least six entries. They are set back to 1 so percentages from an
		// earlier Show are not displayed before the new reply arrives.
		for (int i = 0; i < 6; i++) {
			gemsItems[i].Initial(1f);
		}
		NetworkCenter.GetShopData(com.lantevan.shop.RequestShopType.DiamondsInfo,
			data => {
			// RewardPercent must hold at least six values, one per gem item in order.
			_discountList=data.DiamondsInfo.RewardPercent;
			for (int i = 0; i < 6; i++) {
				gemsItems[i].Initial((float)_discountList[i]);
			}
		});
		if(UserInformation.isPaidUser)
		{
			firstReward.SetActive(false);
			shop.SetActive(true);
		}
		else
		{
			firstReward.SetActive(true);
			shop.SetActive(false);
		}
		isActive=true;
		// Replaces any earlier callback; EndOfHide calls it once and then clears it.
		_eventOnHide=eventOnHide;
		gameObject.SetActive(true);
		SoundManager.GetInstance().Play("shop",1.0f);
		_mask.FadeInAnimation(0.5f,0.0f);
		iTween.MoveTo(gameObject,iTween.Hash("y",0,"easetype",iTween.EaseType.easeOutBack,"time",0.4f
			,"ignoretimescale",true));
	}

	public void ShowFirstPayReward()
	{
		// _firstRewardMask is assigned in Awake, so this returns early if called before Awake has
		// run.
		if(_firstRewardMask==null){
			return;
		}
		firstReward.transform.position = new Vector3(0,0,-340);
		_firstRewardMask.FadeInAnimation(0.5f,0.0f);
		StartCoroutine(AnimationForCoroutine.StarFlashIn(firstReward,3,0.5f));
		shop.SetActive(true);
	}
	private void EndOfHide()
	{
		_mask.gameObject.SetActive(false);
		gameObject.SetActive(false);
		if(_eventOnHide!=null){
			_eventOnHide();
		}
		// Cleared so a later Hide without a new Show does not run the callback again.
		_eventOnHide=null;
	}

	void Update()
	{
		// Re-applied every frame, so the panels follow a change to isPaidUser, such as a first
		// purchase, while the window is open.
		if(UserInformation.isPaidUser)
		{
			firstReward.SetActive(false);
			shop.SetActive(true);
		}
		else
		{
			firstReward.SetActive(true);
			shop.SetActive(false);
		}
	}
}
