/*
 * A 30-day login reward calendar. Awake builds thirty RewardItem cells in a six-column grid from
 * the bonus table row for the player's logonLevel, marks days up to logonDay as collected and
 * highlights today's cell. Show sets Hide as the back action, slides the window in, then brings up
 * the girl after a delay. If today's bonus is not yet taken, it plays the cell animation, opens
 * the reward window and sets hasGetBonus. Hide slides both away, and EndOfHide clears the
 * open-window flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LogonRewardView:MonoBehaviour
{
	public GameObject girl;
	public TextureRegion selectedTex;
	private Mask _mask;
	private List<RewardItem> _rewardsList;
	public NativeTextSprite dayText;
	public TouchableObject colseButton;
	public GameObject prefabRewards;
	public UIContainer listWrapper;
	private float _offsetY=500f;

	private void Awake()
	{
		_rewardsList=new List<RewardItem>();
		_mask = transform.Find("Mask").GetComponent<Mask>();
		_mask.gameObject.SetActive(false);

		colseButton.SetClickEvent(()=>{
				Hide();
		});
		InitialRewards();
		gameObject.transform.position = new Vector3(0,520,-400);
	}
	
	private void InitialRewards()
	{
		// Integer division gives today's row, scrolled by 120 per row: logonDay 14 gives 13/6=2,
		// so 240. The scroll is capped at 270.
		float posy=(UserInformation.logonDay-1)/6*120;
		if(posy>270)
		{
			posy=270;
		}

		for(int i=0;i<30;i++)
		{
			GameObject rewardItem=Instantiate(prefabRewards);
			rewardItem.transform.parent=listWrapper.transform;
			// The column is i%6, spaced 110 from x=-280; the row is i/6, spaced 120 down and
			// shifted up by posy. For i=13 that is x=-170 and y=100-240+posy.
			rewardItem.transform.localPosition=new Vector3(-280+110*(i%6),100-120*(i/6)+posy,10);
			listWrapper.AddItem(rewardItem);
			RewardItem item=rewardItem.GetComponent<RewardItem>();
			_rewardsList.Add(item);
			// logonBonus is read as rows of 30 per logonLevel, starting at 1: at level 1, day 1
			// uses index 31.
			int index=UserInformation.logonLevel*30+i+1;
			item.Initial(GamingStaticData.logonBonus[index],i+1);
			// i is zero-based, so every cell up to and including today's (index logonDay-1) is
			// shown as collected.
			if(i<UserInformation.logonDay)
			{
				item.SetState(true);
			}
			if(i==UserInformation.logonDay-1)
			{
				item.SetBottomTex(selectedTex);
			}
		}
		dayText.text=UserInformation.logonDay.ToString()+" / 30";
	}
	
	private IEnumerator ShowReward()
	{
		yield return new WaitForSeconds(0.7f);
		if (UserInformation.hasGetBonus == false) {
			if (UserInformation.logonDay > 0 && UserInformation.logonDay <= 30) {
				// Waits for today's cell animation before opening the reward window. The index
				// equals the one InitialRewards used for cell logonDay-1.
				yield return StartCoroutine(_rewardsList [UserInformation.logonDay - 1].GetAnimation ());
				int index = UserInformation.logonLevel * 30 + UserInformation.logonDay;
				RewardWindowView.GetInstance ().ShowReward (GamingStaticData.logonBonus [index].bonusId, 
															GamingStaticData.logonBonus [index].amount);
				RewardWindowView.GetInstance ().SetTitleImage (0);
				SoundManager.GetInstance ().Play ("pay");
				// Set after the grant, so later calls to Show skip it.
				UserInformation.hasGetBonus = true;
			} else {
				Debug.LogError ("Login Day Wrong!" + UserInformation.logonDay);
			}
		}
	}
	private void Hide()
	{
		iTween.MoveTo(girl,iTween.Hash("y",-400,"easetype",iTween.EaseType.easeInCirc,"time",0.4f));
		// EndOfHide is named as a string for iTween, so it must keep that name.
		iTween.MoveTo(gameObject,iTween.Hash("y",500,"easetype",iTween.EaseType.easeInBack,"time",0.4f
			,"oncomplete","EndOfHide"));
		_mask.FadeOutAnimation();
	}

	private void EndOfHide()
	{
		BackController.hasWindowOpen = false;
		_mask.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}

	public void Show()
	{
		BackController.hasWindowOpen = true;
		BackController.SetBackEvent(()=>{
			Hide();
		});
		gameObject.SetActive(true);
		girl.SetActive(false);
		// Reset to the starting height each time, so the slide-in always begins from y=520.
		gameObject.transform.position = new Vector3(0,520,-400);
		SoundManager.GetInstance().Play("shop",1.0f);
		_mask.FadeInAnimation(0.5f,0.0f);
		iTween.MoveTo(gameObject,iTween.Hash("y",0,"easetype",iTween.EaseType.easeOutBack,"time",0.4f));
		// Both coroutines run at the same time: the girl appears after 0.2s and the reward after
		// 0.7s, once the 0.4s slide-in has finished.
		StartCoroutine(ShowGirl());
		StartCoroutine(ShowReward());
	}
	IEnumerator ShowGirl()
	{
		yield return new WaitForSeconds(0.2f);
		girl.SetActive(true);
		// Starts low at y=-350 and rises to -130; Hide sends it to -400.
		girl.transform.position=new Vector3(-350,-350,-410);
		iTween.MoveTo(girl,iTween.Hash("y",-130,"easetype",iTween.EaseType.easeOutBack,"time",0.4f));
	}
}
