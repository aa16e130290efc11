/*
 * Shows pre-level hint buttons: a weather icon, a commander portrait and a doctor button that
 * opens a zombie info window. Start reads the weather and the current task's level data to decide
 * which buttons appear, and fills the zombie window. Awake wires the clicks; each plays a sound
 * and slides its button off to x -500. The mask, whose click does nothing, is shown together with
 * the zombie window until HideZombieTips closes both.
 */
using UnityEngine;
using System.Collections;

public class TipsBeforeGamingView : MonoBehaviour
{
	
	public TouchableObject commander;
	public TouchableObject doctor;
	public GameObject weatherTips;
	public GameObject zombieTips;
	public Sprite personIcon;
	public Sprite weatherIcon;
	public TextureRegion[] weatherTextures;
	public TextureRegion[] personTextures;
	public TouchableObject mask;
	public Sprite zombieImage;
	public RectMesh  zombieLifeBar;
	public RectMesh zombieAttackBar;
	public RectMesh zombieSpeedBar;
	public NativeTextSprite zombieMainText;
	public NativeTextSprite zombieSmallText;
	public NativeTextSprite zombieWindowTitle;
	public TouchableObject closeButton;
	private LevelStaticData _levelData;
	public NativeTextSprite attackText;
	public NativeTextSprite hpText;
	public NativeTextSprite speedText;
	
	/// <summary>
	/// Set in InitialTips only when there is weather; the weather click shows it through
	/// TutorialMask.
	/// </summary>
	private string _weathText = string.Empty;
	
	private void Awake()
	{
		attackText.text = "Attack";
		speedText.text = "Speed";
		hpText.text = "Hit Point";
		zombieWindowTitle.text = "ATTENTION!";
		closeButton.gameObject.SetActive(true);
		
		weatherIcon.touchableObject.SetClickEvent(()=>
		{
			SoundManager.GetInstance().Play("sound_tips", 1);
			TutorialMask.GetInstance().Show(PersonType.COMMANDER, _weathText, string.Empty, null, true);
			iTween.MoveTo(weatherTips.gameObject, iTween.Hash("x", -500, "time", 1f));
		});
		
		commander.SetDownEvent(()=>{return true;});
		doctor.SetDownEvent(()=>{return true;});
		weatherIcon.touchableObject.SetDownEvent(()=>{return true;});
		mask.SetDownEvent(()=>{return true;});
		mask.SetClickEvent(()=>{});
		
		commander.SetClickEvent(()=>{
			SoundManager.GetInstance().Play("sound_tips", 1);
			iTween.MoveTo(commander.gameObject, iTween.Hash("x", -500, "time", 1f));
			var type = PersonType.COMMANDER;
			// personType is 1-based: 0 means no person, so the commander is used; otherwise
			// personType-1 picks the PersonType, matching the personTextures index in InitialTips.
			if (_levelData.personType>0)
			{
				type = (PersonType)(_levelData.personType-1);
			}
			TutorialMask.GetInstance().Show(type, _levelData.personTips, string.Empty, null, true);
		});
		
		doctor.SetClickEvent(()=>{
			SoundManager.GetInstance().Play("sound_tips", 1);
			iTween.MoveTo(doctor.gameObject, iTween.Hash("x", -500, "time", 1f));
			mask.gameObject.SetActive(true);
			zombieTips.transform.localPosition = new Vector3(0,450,-2);
			zombieTips.SetActive(true);
			// The window drops from y 450 to 0 with ignoretimescale, so it animates even when
			// Time.timeScale is zero.
			iTween.MoveTo(zombieTips, iTween.Hash("y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.4f, "ignoretimescale", true));
		});
		closeButton.SetClickEvent(()=>{
			StartCoroutine(HideZombieTips());
		});

	}
	
	/// <summary>
	/// Waits the same 0.4 s as the tween, in real time as the tween does while the game is paused,
	/// before hiding the mask and window, so the slide-out stays visible.
	/// </summary>
	IEnumerator HideZombieTips()
	{
		iTween.MoveTo(zombieTips, iTween.Hash("y", 500, "easetype", iTween.EaseType.easeInBack, "time", 0.4f, "ignoretimescale", true, "oncomplete", "EndOfHide"));
		float end = Time.realtimeSinceStartup + 0.4f;
		while (Time.realtimeSinceStartup < end)
		{
			yield return null;
		}
		mask.gameObject.SetActive(false);
		zombieTips.SetActive(false);
	}
	
	
	private void Start()
	{
		InitialTips();
	}
	
	
	
	
	
	private void InitialTips()
	{
		// Initial weather.
		if (MapWeatherControl.weatherType != WeatherType.None)
		{
			weatherTips.SetActive(true);
			// weatherTextures and WEATHER_TIPS_ARRAY are indexed by the weather enum value, so
			// each weather type in use needs an entry in both.
			weatherIcon.SetImageRegion(weatherTextures[(int)MapWeatherControl.weatherType]);
			_weathText = TextNames.WEATHER_TIPS_ARRAY[(int)MapWeatherControl.weatherType];
		}
		else
		{
			weatherTips.SetActive(false);	
		}
		
		// Initial task.
		if (GameGlobal.currentTaskID == 101100) return;
		
		_levelData = PowerData.gamingData[GameGlobal.currentTaskID];
		if (_levelData.personType > 0)
		{
			commander.gameObject.SetActive(true);
			personIcon.SetImageRegion(personTextures[_levelData.personType - 1]);
		}
		else
		{
			commander.gameObject.SetActive(false);
			
		}
		InitialZombieTips();
	}
	
	
	
	private void InitialZombieTips()
	{

		if(_levelData.zombieType != 0)
		{
			doctor.gameObject.SetActive(true);
			// The prefab is searched in five folders in a fixed order, Local USA first, then the
			// External Russia, Common, Japan and MiddleEast sets; the first hit wins.
			var zombiePrefab = PrefabAssetManager.Load("Local/Zombie/USA/"+((ZombieType)_levelData.zombieType).ToString(), typeof(GameObject), false) as GameObject;
			if(zombiePrefab == null)
				zombiePrefab = PrefabAssetManager.Load("External/Zombies/Russia/"+((ZombieType)_levelData.zombieType).ToString(), typeof(GameObject), true) as GameObject;
			if(zombiePrefab == null)
				zombiePrefab = PrefabAssetManager.Load("External/Zombies/Common/"+((ZombieType)_levelData.zombieType).ToString(), typeof(GameObject), true) as GameObject;
			if(zombiePrefab == null)
				zombiePrefab = PrefabAssetManager.Load("External/Zombies/Japan/"+((ZombieType)_levelData.zombieType).ToString(), typeof(GameObject), true) as GameObject;
			if(zombiePrefab == null)
				zombiePrefab = PrefabAssetManager.Load("External/Zombies/MiddleEast/"+((ZombieType)_levelData.zombieType).ToString(), typeof(GameObject), true) as GameObject;
			if(zombiePrefab != null)
			{
				zombieImage.SetImageRegion(zombiePrefab.GetComponent<Sprite>().imageRegion);
				// Scales the image to 140 units high: a region 70 units tall gives scale 2.
				zombieImage.transform.localScale = new Vector3(140/zombieImage.rectangle.Size.y, 140/zombieImage.rectangle.Size.y, 1);
				
				// The key is the zombie type number with "1" appended; for example, type 3 gives
				// "31".
				var zombieProperty = ZombieData.zombieProperties[_levelData.zombieType.ToString()+"1"];
				
				// Bars take a width fraction of 1: life 500 gives 500^0.7/100 ≈ 0.77, damage 10
				// gives (30+5)/100 = 0.35, and speed 1 gives (70-6)/100 = 0.64.
				zombieLifeBar.Part = new Rect(0, 0, Mathf.Pow(zombieProperty.life, 0.7f)/100f, 1);
				zombieAttackBar.Part = new Rect(0, 0, (zombieProperty.damage*3+5)/100f, 1);
				zombieSpeedBar.Part = new Rect(0, 0, (zombieProperty.speed*70-6)/100f, 1);
				
				zombieMainText.text = _levelData.zombieTips;
			}
			else
			{
				// When no prefab is found, the image, bars and main text keep their previous
				// contents, but the small text below is still set.
				Debug.LogError("Cannot find zombie:" + (ZombieType)_levelData.zombieType);
			}
			zombieSmallText.text = _levelData.zombieSmallTips;
			
			AnimationForCoroutine.GetPlusString(zombieMainText, 500f);
			AnimationForCoroutine.GetPlusString(zombieSmallText, 650f);
		}
		else
		{
			// A level without a zombie type gets no doctor button, so the zombie window cannot be
			// opened.
			doctor.gameObject.SetActive(false);
		}
	}
}
