/*
 * Counts consecutive kills by the same gun category and shows a combo counter and a coin reward.
 * GamingUIControler raises delegateOnCombo, which reaches ShowCombo. CaculateCombo then extends or
 * ends the run, and PlayComboAnimation shows the counter from the fifth kill on. A run ends when
 * another gun scores or when Update sees no kill for comboDeltaTime seconds. ComboEndAnimation
 * then pays out only if the run reached comboEndCount and no reward is already on screen.
 */
using UnityEngine;
using System.Collections;

public class ComboViewer : MonoBehaviour
{
	#region combo数值
	const int comboEndCount = 5;
	public const float comboDeltaTime = 1.5f;
	#endregion
	
	public GameObject comboBottom;
	public GameObject [] comboText;
	public AudioClip[] comboSound;
	public NumberCreater redNumber;
	public NumberCreater comboAmount;
	public GameObject comboReward;
	public NativeTextSprite coinsAdd;
	
	int _comboCount;
	GunCategory _comboType;
	
	
	float _lastComboTime;
	float _lastPlayTime;
	Sprite _comboBottomSprite;
	
	private static ComboViewer _instance;
	
	/// <summary>
	/// Builds the viewer from its prefab on first use; the new instance's Awake also sets _instance
	/// and hides it.
	/// </summary>
	public static ComboViewer GetInstance()
	{
		if (_instance == null)
		{
			_instance = ((GameObject)GameObject.Instantiate(PrefabAssetManager.Load("Local/GamingUI/ComboEffect", typeof(GameObject), false))).GetComponent<ComboViewer>();
		}
		return _instance;
	}
	
	private void Awake()
	{
		_instance = this;
		GamingUIControler.delegateOnCombo += ShowCombo;
		_comboBottomSprite = comboBottom.GetComponent<Sprite>();
		transform.position = new Vector3(0, 0, -90);
		gameObject.SetActive(false);
		
		
	}
	
	private void Start()
	{
		_lastComboTime = Time.time;
	}
	/// <summary>
	/// 根据type来计算combo
	/// </summary>
	void CaculateCombo(GunCategory type)
	{
		if (type == _comboType)
		{
			_comboCount ++;
		}
		else
		{
			// The reward shown is that of the gun that built the run.
			StartCoroutine(ComboEndAnimation((int)_comboType));
			_comboCount = 1;
		}
		_lastComboTime = Time.time;
		_comboType = type;
		// Kills are tallied per gun category whether or not a combo is running.
		NoticeAndActivityData.killZombieAmountByGun[(int)type] ++;
	}
	
	/// <summary>
	/// 播放combo相关动画
	/// </summary>
	void PlayComboAnimation(GunCategory type)
	{
		if (_comboCount>=comboEndCount)
		{
			StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(comboBottom.transform, 0, 1, 0));
			StartCoroutine(ShowAnimation((int)type));
		}
	}
	IEnumerator ComboEndAnimation(int index)
	{
		// Calls made with a run shorter than five, or while a reward is still showing, do nothing.
		if (_comboCount >= comboEndCount && !comboReward.activeSelf)
		{
			comboReward.gameObject.SetActive(true);
			StartCoroutine(AnimationForCoroutine.RectMeshFadeOut(comboBottom.transform, 1, 1, 0));
			StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(comboReward.transform, 0.3f, 0, 1));
			if (!SoundManager._isSoundClose)
			{
				// comboSound and comboText are indexed by gun category, so each category that can
				// build a run needs an entry.
				gameObject.audio.PlayOneShot(comboSound[index]);
			}
			
			for (int i = 0; i < comboText.Length; i ++)
			{
				comboText[i].SetActive(i == index);
			}
			comboReward.transform.localScale = new Vector3(1, 1, 1);
			int rewardCoinsAmount =getCoinReward(_comboCount);
			comboAmount.ShowValue(_comboCount);
			// The count resets before the animation, so a kill with another gun, or any kill during
			// it, starts a new run.
			_comboCount = 0;
			yield return StartCoroutine(AnimationForCoroutine.StarFlashIn(comboText[index], 3, 0.1f));
			
			coinsAdd.transform.localPosition = new Vector3(10, -30, -40);
			coinsAdd.GetComponent<NativeTextSprite>().text = "+"+ rewardCoinsAmount.ToString();
			
			
			SoundManager.GetInstance().Play("combo_kill", 1);
			BackgroundController.ShakeSmall();
			iTween.MoveTo(coinsAdd.gameObject, iTween.Hash("position", new Vector3(213, 225, -100), "time", 1f, "easetype", iTween.EaseType.easeInOutCirc, "delay", 0.2f));
			
			
			// The 1.2 s wait covers the 0.2 s delay plus the 1 s coin flight, so coins are
			// credited as the text arrives.
			yield return new WaitForSeconds(1.2f);
			GameGlobal.GiftCoinAdd(rewardCoinsAmount);
			comboReward.SetActive(false);
		}
	}
	
	IEnumerator ShowAnimation(int index)
	{
		comboBottom.SetActive(true);
		redNumber.ShowValue(_comboCount);
		
		
		// The scale pulse restarts at most once every 0.2 s, so rapid kills only update the
		// number.
		if (Time.time - _lastPlayTime > 0.2f)
		{
			iTween.ScaleFrom(comboBottom, new Vector3(1.3f, 1.3f, 1), 0.2f);
			_lastPlayTime = Time.time;
		}
		yield return 0;
	}
	
	int getCoinReward(int comboCount)
	{
		// The exponent reuses comboDeltaTime (1.5): 5 kills give (int)(0.05*11.18+5) = 5, and 10
		// kills give (int)(0.05*31.62+10) = 11.
		return (int) (0.05f * Mathf.Pow(comboCount, comboDeltaTime)+comboCount);
	}
	
	public void ShowCombo(GunCategory type)
	{
		gameObject.SetActive(true);
		CaculateCombo(type);
		PlayComboAnimation(type);
	}
	
	private void Update()
	{
		// After 1.5 s without a kill the run is closed; this fires every frame until the next kill
		// refreshes _lastComboTime.
		if (Time.time - _lastComboTime > comboDeltaTime)
		{
			StartCoroutine(ComboEndAnimation((int)_comboType));
		}
	}
	
	private void OnDestroy()
	{
		GamingUIControler.delegateOnCombo -= ShowCombo;
	}
}
