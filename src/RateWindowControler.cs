/*
 * Drives a modal rating prompt: Awake wires its buttons, Show slides the panel into view while
 * blocking the back action, and Hide slides it away, after which EndOfHide restores the back
 * action and deactivates the panel. The rate and no buttons store haveRated as 1 and save
 * preferences, while later only closes, leaving the stored flags as they were.
 */
using UnityEngine;

public class RateWindowControler : MonoBehaviour
{

	public TouchableObject rateButton;
	public TouchableObject laterButton;
	public TouchableObject noButton;
	private Mask _mask;
	public NativeTextSprite rateText;
	public NativeTextSprite title;
	public TouchableObject emailButton;



	// Use this for initialization
	void Awake ()
	{
		title.text = "RATE FOR US";
		rateButton.SetClickEvent(()=>{
			SoundManager.GetInstance().Play("common_click", 1);
			
			Application.OpenURL(GameConstant.StoreURL);
			PlayerPrefControler.haveRated = 1;
			
			PlayerPrefControler.SavePrefs();

			Hide();
		});
		
		laterButton.SetClickEvent(()=>{
			SoundManager.GetInstance().Play("common_click", 1);
			
			Hide();
		});

		noButton.SetClickEvent(()=>{
			SoundManager.GetInstance().Play("common_click", 1);
			
			PlayerPrefControler.haveRated = 1;
			PlayerPrefControler.SavePrefs();
			
			Hide();
		});
		
		emailButton.SetClickEvent(()=>{
			StaticData.SendEmail();
		});

		rateText.text = "Please rate Zombie Evil 2 on Google Play and help us improve the game!";

		AnimationForCoroutine.GetPlusString(rateText, 450);
	}

	public void Show()
	{
		GameGlobal.isBackEnable = false;
		gameObject.SetActive(true);		
		if(_mask == null)
		{
			_mask = transform.Find("Mask").GetComponent<Mask>();
		}
		_mask.FadeInAnimation(0.5f, 0, 0.7f);
		
		transform.position = new Vector3(0, 500, -300);
		iTween.MoveTo(gameObject, iTween.Hash("y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.4f, "oncomplete", "EndOfShow"));

		// needRated is cleared as soon as the prompt is shown, whichever button is pressed
		// afterwards.
		PlayerPrefControler.needRated = 0;
	}

	void Hide()
	{
		// iTween calls the oncomplete method by name on this object, so EndOfHide must keep its
		// name for the panel to deactivate and the back action to return.
		iTween.MoveTo(gameObject, iTween.Hash("y", 500, "easetype", iTween.EaseType.easeInBack, "time", 0.4f, "oncomplete", "EndOfHide"));
	}

	public void EndOfHide()
	{
		GameGlobal.isBackEnable = true;
		gameObject.SetActive(false);
	}
}
