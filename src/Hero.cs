/*
 * Drives the player's vehicle during a battle. It tracks health in static fields, which any code
 * can lower through GetHurt. Update redraws the health bar from those fields, and looping
 * coroutines show damage effects at set fractions of maximum health. It builds up to four guns
 * under the body and keeps the active one in step with GameGlobal.currentGunCategory. It also runs
 * the scripted tutorials: the first-mission task 101100 ends with an explosion sequence, an asset
 * download and a return to the menu.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Hero : MonoBehaviour
{
	/// <summary>
	/// Static, so these survive scene changes; Awake and OnDestroy reset them.
	/// </summary>
	public static float lifeMax = 1000;
	public static float life = 100f;
	public SkillsControler skillsWrapper;
	public GameObject body;
	public GameObject carWrapper;
	public RectMesh leftArm;
	public RectMesh rightArm;
	public GunIconView[] gunsIcon = new GunIconView[4];
	public SpriteAnimation[] beAttackedLight = new SpriteAnimation[6];
	public Sprite gunStrengthenBar;
	public Gun[] guns = new Gun[4];
	public GameObject[] beAttackedAnimation;
	public GameObject bodyWrapper;
	public GameObject leg;
	public Sprite bloodBar;
	public GameObject beHurtEffect;
	public ParticleSystem bulletShells;
	
	public GameObject beamGunAnimation;

	public int gunUsingIndex;
	public Mask blackMask;
	public static bool isProtected = false;
	private bool _hasChangedGun = false;
	private bool _hasBossAppear = false;
	private bool _lifeWarning = false;

	private float _t;
	private static bool _beAttack = false;
	private bool _needShowHand = false;
	/// <summary>
	/// Gun ids used only for task 101100, which loads just the first entry into slot 0.
	/// </summary>
	private int[] _superGunId = new int[]{1101, 1201, 1303, 1404};

	void Awake()
	{
		isProtected = false;
		_beAttack = false;
		// Maximum health comes from the player's stats, except in task 101100, which fixes it at
		// 1000.
		lifeMax = UserInformation.hitPoint;

		if (GameGlobal.currentTaskID == 101100)
		{
			DataAnalysis.BeginBattle ();
			lifeMax = 1000f;
		}
		life = lifeMax;
		gunUsingIndex = 0;
		isProtected = false;
		_t = Time.time;

		StartCoroutine(ShowBeHurtBlood());

		for (int i=0;i<beAttackedLight.Length;i++)
		{
			// Copying the loop variable gives each lambda its own slot rather than a shared
			// counter.
			int index = i;
			// When a hit-light animation ends, it advances one frame and hides itself until
			// BeAttackAnimation shows it again.
			beAttackedLight[index].delegateSequenceEnd = (string a) => {
				beAttackedLight[index].ToNextFrame();
				beAttackedLight[index].gameObject.SetActive(false);
			};
		}

		// Paired with the removal in OnDestroy, so a destroyed hero gets no shell callbacks.
		GamingUIControler.delegateOnShowShell += SetBulletShells;
	}

	void Start()
	{
		initialGuns();

		StartCoroutine(PlayAnimationBeAttack());
		// The usingTitle and helpTitle checks are separate, so if both are Doctor, two
		// regeneration loops run and healing doubles.
		if(GameGlobal.usingTitle == TitleType.Doctor)
		{
			StartCoroutine(RecoverLifeCorutine());
		}
		if(GameGlobal.helpTitle == TitleType.Doctor)
		{
			StartCoroutine(RecoverLifeCorutine());
		}
		StartCoroutine(ShowZeroLevelTutorial());
		StartCoroutine(ShowTutorial());
		StartCoroutine(ShowTriggerTuto());
	}

	private void initialGuns()
	{
		// A slot gets a gun only when the player owns the configured uid; otherwise slots 1 to 3
		// become null, and slot 0 keeps whatever it already held.
		for (int i=0;i<4;i++)
		{
			if(GameGlobal.currentTaskID == 101100)
			{
				if(i==0)
				{
					guns[i] = CreateGun(_superGunId[i]);
				}
				else
					guns[i] = null;
			}
			else if (UserInformation.gunsUID.Contains (GameGlobal.currentGunsUId[i])) 
			{
				int id = UserInformation.GetGunIdByUid(GameGlobal.currentGunsUId[i]);
				if(GameGlobal.isTest)
				{
					id = UserInformation.gunList[GameGlobal.currentGunsUId[i]];
				}
				guns[i] = CreateGun(id);
			}
			else if(i!=0)
			{
				guns[i] = null;
			}

			gunsIcon [i].SetGun(guns[i]);
		}

		// Every gun starts with a full clip.
		for (int i=0;i<guns.Length;i++) 
		{
			if(guns[i] != null)
				guns[i].energy = guns[i].clipSize;
		}

		// ChangeGunTo first stops firing on guns[0], since gunUsingIndex is 0 here, so slot 0 must
		// hold a gun.
		ChangeGunTo(GunCategory.MachineGun);
		GameGlobal.currentGunCategory = GunCategory.MachineGun;
		SetBulletShells (false);
	}

	private Gun CreateGun(int gunID)
	{
		// If no prefab is found, the error is logged and null is returned, leaving that slot
		// empty.
		UnityEngine.Object gunPrefab = StaticData.GetGunPrefab(gunID);
		if (gunPrefab == null) 
		{
			Debug.LogError("Gun not exist:" + gunID);
			return null;
		}

		GameObject gunObject = Instantiate(gunPrefab) as GameObject;
		gunObject.transform.parent = this.bodyWrapper.transform;
		// Each gun sits 50 units above the origin of the body wrapper, so it moves with the body.
		gunObject.transform.localPosition = new Vector3(0,50,0);
		
		Gun gun = gunObject.GetComponent<Gun>();
		
		// Only machine guns and grenade guns load a bullet prefab for their id.
		if (gun.category==GunCategory.MachineGun||gun.category==GunCategory.GrenadeGun) 
		{
			gun.bulletCreater.GetBulletPrefab (gunID);
		}
		return gun;
	}

	public void StrenthenGun()
	{
		StartCoroutine(currentGun.TitleStrengthenCorutine());
		StartCoroutine(GunStrengthenCorutine());
	}

	private IEnumerator RecoverLifeCorutine()
	{
		while (true) 
		{
			if (life < lifeMax) 
			{
				// Every 3 seconds it heals a base amount plus a per-level amount for each
				// help-title level above 1. At level 3, that is the base plus twice the step. The
				// result is capped at lifeMax.
				life += ConstantData.titlePassiveData[3,0] 
					+ ConstantData.titlePassiveData[3,1] * (GameGlobal.helpTitleLevel - 1);
				
				if (life >= lifeMax) 
				{
					life = lifeMax;
				}
			}
			yield return new WaitForSeconds(3f);
		}
	}

	private void SetBulletShells(bool isVisible)
	{
		if(currentGun.category == GunCategory.MachineGun && isVisible == true)
		{
			bulletShells.gameObject.SetActive(true);
		}
		else
		{
			bulletShells.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Static, so enemies can call it without a reference.
	/// </summary>
	public static void GetHurt(float damage)
	{
		// The hit sound plays on about 30% of calls, before the protection check, so it also plays
		// while the hero is shielded.
		if(UnityEngine.Random.Range(0f,1f) < 0.3f && GameFlag.isGameOver == false)
		{
			SoundManager.GetInstance().Play("hit_hero",0.5f);
		}
		if(isProtected)
			return;

		life -= damage;
		// The flag only marks a hit. Update plays the hit animation at most once per 0.41 s.
		_beAttack = true;
	}

	public void Revive()
	{
		GameGlobal.SetTimeScale (true);
		// Started by name on the skills, so a shield skill used meanwhile stops it.
		skillsWrapper.StartCoroutine ("ProtectiveCover", 5f);
		life = lifeMax;
		bloodBar.meshWrapper.Part = new Rect(0,0,1,1);
		guns[gunUsingIndex].FullEnergy();
	}

	public void ChangeGunTo(GunCategory category)
	{
		guns [gunUsingIndex].StopFire (false);
		// The category's enum value doubles as the slot index, so categories must map to 0 to 3.
		gunUsingIndex = (int)category;

		for(int i=0;i<4;i++)
		{
			if(guns[i] != null)
			{
				Gun gun = guns[i];
				gun.gameObject.SetActive(i==gunUsingIndex);
				if(i==gunUsingIndex)
				{
					// The energy bar shows the fraction of the clip left. For example, 15 of 30
					// shows 0.5.
					GamingUIControler.ShowGunEnergy(category, gun.energy/gun.clipSize, 
					                                gun.reloadRate);
				}
			}
		}
	}

	private IEnumerator GunStrengthenCorutine()
	{
		gunStrengthenBar.gameObject.SetActive(true);
		// The bar lasts base + (level-1) × step seconds. For 3 s, it shrinks in 30 steps of 0.1 s,
		// drawing 1.0, then about 0.97, and so on.
		float time = ConstantData.titleInitiativeData[0,0] + (GameGlobal.helpTitleLevel-1)*ConstantData.titleInitiativeData[0,1];
		float leftTime = time;
		while (leftTime>0) 
		{
			gunStrengthenBar.meshWrapper.Part = new Rect(0,0,leftTime/time,1);
			leftTime -=0.1f;
			yield return new WaitForSeconds(0.1f);
		}
		gunStrengthenBar.gameObject.SetActive(false);
	}


	public Gun currentGun
	{
		get {return guns[gunUsingIndex];}
	}

	IEnumerator BeAttackAnimation()
	{
		// Range with int arguments excludes the maximum, so this picks one of lights 0 to 5.
		int index = UnityEngine.Random.Range(0,6);
		beAttackedLight[index].gameObject.SetActive(true);
		// Below 40% health the vehicle flashes red; otherwise it dims to 80% alpha. Either way the
		// flash lasts 0.4 s, just under Update's 0.41 s gap, so flashes don't overlap.
		if (life<0.4f*lifeMax) 
		{
			carWrapper.GetComponent<RectMesh>().Color = Color.red;
			leftArm.Color = Color.red;
			rightArm.Color = Color.red;
			yield return new WaitForSeconds(0.2f);
			leftArm.Color = Color.white;
			rightArm.Color = Color.white;
			carWrapper.GetComponent<RectMesh>().Color = Color.white;
			yield return new WaitForSeconds(0.2f);
		}
		else
		{
			carWrapper.GetComponent<RectMesh>().Color = new Color(1f,1f,1f,0.8f);
			leftArm.GetComponent<RectMesh>().Color = new Color(1f,1f,1f,0.8f);
			rightArm.GetComponent<RectMesh>().Color = new Color(1f,1f,1f,0.8f);
			yield return new WaitForSeconds(0.2f);
			carWrapper.GetComponent<RectMesh>().Color = new Color(1f,1f,1f,1f);
			leftArm.GetComponent<RectMesh>().Color = new Color(1f,1f,1f,1f);
			rightArm.GetComponent<RectMesh>().Color = new Color(1f,1f,1f,1f);
			yield return new WaitForSeconds(0.2f);
		}
	}

	IEnumerator ShowBeHurtBlood()
	{
		while (true) 
		{
			// At or below 30% health, the warning audio plays and the overlay fades in and out
			// over 0.6 s per cycle. Above 30%, both stop.
			if(life<=lifeMax*0.3f)
			{
				if(!SoundManager._isSoundClose)
				{
					audio.Play();
				}
				beHurtEffect.SetActive(true);
				yield return StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(beHurtEffect.transform, 0.3f, 0.1f, 1));
				yield return StartCoroutine(AnimationForCoroutine.RectMeshFadeOut(beHurtEffect.transform, 0.3f, 1, 0.1f));
			}
			else
			{
				audio.Stop();
				beHurtEffect.SetActive(false);
			}
			yield return 0;
		}
	}

	IEnumerator PlayAnimationBeAttack()
	{
		while(true)
		{
			// Checked every 0.5 s. At 500 of 1000 health, both damage layers show; at 700, only
			// the first one does.
			if(life<lifeMax*0.8f)
			{
				beAttackedAnimation[0].SetActive(true);
			}
			else
			{
				beAttackedAnimation[0].SetActive(false);
			}
			
			if(life<lifeMax*0.6f)
			{
				beAttackedAnimation[1].SetActive(true);
			}
			else
			{
				beAttackedAnimation[1].SetActive(false);
			}
			yield return new WaitForSeconds(0.5f);
		}
	}

	IEnumerator ShowZeroLevelTutorial()
	{
		// Runs only in task 101100 at tutorial step 1. The 5000 s cover is started on the hero,
		// unlike the named start on the skills object in Revive.
		if(TutorialsControler.GetCurrentStep() ==1 && GameGlobal.currentTaskID == 101100)
		{
			TutorialsControler.ShowBigTutorial(1, PersonType.COMMANDER, ()=>{
				GuideMask.GetInstance().ShowDrag("Drag to aim and fire!", 
				                                 new Vector2(-200f, 0f),
				                                 new Vector2(200f, 0f),1f);
			});

			yield return new WaitForSeconds(5);
			StartCoroutine(skillsWrapper.ProtectiveCover(5000));

			TutorialsControler.ShowSimpleTutorial(1, PersonType.COMMANDER, null, null);

			yield return new WaitForSeconds(6);
			TutorialsControler.ShowSimpleTutorial(1, PersonType.COMMANDER, null, null);
		}
	}

	IEnumerator CheckBossAttack()
	{
		if(GameFlag.bossHadFirstAttack)
		{
			// Set before the first yield, so Update stops starting this coroutine as soon as the
			// boss has attacked.
			this._hasBossAppear = true;
			yield return new WaitForSeconds(0.3f);
			StartCoroutine(skillsWrapper.ProtectiveCover(0.1f));
			isProtected = false;

			TutorialsControler.ShowSimpleTutorial(1, PersonType.COMMANDER, null, null);
		}
	}

	IEnumerator CheckZeroLevelLife()
	{
		// Started every frame by Update. Setting _lifeWarning before the wait means the sequence
		// runs only once.
		if(_hasBossAppear && life <= 0.3f*lifeMax && _lifeWarning == false 
		   && TutorialsControler.GetCurrentStep() == 1)
		{
			this._lifeWarning = true;
			yield return new WaitForSeconds(1.5f);
			currentGun.StopFire(false);
			TutorialsControler.ShowBigTutorial(1, PersonType.COMMANDER, ()=>{
				StartCoroutine(CreateExplosions());
			});
		}
	}

	IEnumerator CreateExplosions()
	{
		isProtected = true;
		blackMask.FadeInAnimation(4f, 0.7f, 1.0f);
		currentGun.gameObject.SetActive(false);
		// Eight waves of two explosions each, 0.3 s apart, about 2.4 s in total. Positions are
		// random, with x from -300 to 299 and y from -100 to 199.
		for (int i=0; i<8; i++) 
		{
			for(int j=0; j<2; j++)
			{
				ExplosionPoolManager.instance.CreateExplosion(
					new Vector3(UnityEngine.Random.Range(-300,300), UnityEngine.Random.Range(-100, 200), -100),150);
			}
			yield return new WaitForSeconds(0.3f);
		}
		BossControl.instance.HideBoss();

		SoundManager.GetInstance().Stop();

		yield return new WaitForSeconds(2f);
		TutorialsControler.ShowBigTutorial(1, PersonType.COMMANDER, ()=>{
			// Closing the final tutorial advances the step and begins the asset check that leads
			// to the menu.
			TutorialsControler.NextStep();			
			HandleCheckVersion();
		});
	}

	private void HandleCheckVersion()
	{
		// LoadResource is started by name because Unity's string StopCoroutine only stops
		// coroutines started by name. This lets a download callback restart it cleanly.
		DynamicResources.downloadCallBack = () => 
		{
			MainThreadRunner.StopAllCoro ();
			StopCoroutine("LoadResource");
			StartCoroutine ("LoadResource");
		};
		StartCoroutine ("LoadResource");
	}

	private IEnumerator LoadResource()
	{
		DownloadTipsControl.instance.Show(new Vector2(300, -150), 0, "checking");
		yield return AssetDownLoadControl.LoadFirstAssets ();
		
		// The flag is saved under a preference key so it outlasts the session. The callback is
		// cleared before the menu loads.
		AssetDownLoadControl.hadLoadFristAssets = 1;
		PlayerPrefs.SetInt("hadLoadFirstAssets", AssetDownLoadControl.hadLoadFristAssets);
		
		DynamicResources.downloadCallBack = null;
		Hero.isProtected = false;
		LoadingView.LoadLevelAsync (SceneType.Menu, null);
	}

	IEnumerator ShowTutorial()
	{
		// The unlock message shows only while the skill is still locked and the player is exactly
		// at the first unlock level. Closing it saves the unlock and arms the hand hint shown 40 s
		// later.
		if (PlayerPrefControler.skillUnlocked == 0 && UserInformation.level == ConstantData.skillUnlockLevel[0])
		{
			TutorialMask.GetInstance().Show(PersonType.COMMANDER, 
 		       "Sir, I've restored some of the armored vehicle's systems. Now you have the ability to stop zombies dead in their tracks. You can try it out during battle. It can be found on your skills panel.", 
			                                string.Empty, ()=>{
				PlayerPrefControler.skillUnlocked = 1;
				_needShowHand = true;
				PlayerPrefs.SetInt("skill_unlock", 1);
				PlayerPrefs.Save();
			}, false);
		}

		yield return new WaitForSeconds(ConstantData.titleInitiativeData[0,2]);

		TutorialsControler.ShowBigTutorial(6, PersonType.COMMANDER, ()=>{
			// Time stops while the skill-3 highlight is up and resumes when it is dismissed.
			GameGlobal.SetTimeScale(false);
			TutorialsControler.ShowSmallTutorial(6, PersonType.COMMANDER, skillsWrapper.skills[3].rectangle, ()=>{
				GameGlobal.SetTimeScale(true);
			}, false);
		}, false);

		TutorialsControler.ShowSimpleTutorial(7, PersonType.COMMANDER, null, null);

		yield return new WaitForSeconds(40);

		if(_needShowHand == true)
		{
			GuideMask.GetInstance().ShowHand(skillsWrapper.skills[0].rectangle, string.Empty);
			yield return new WaitForSeconds(10);
			GuideMask.GetInstance().Hide();
		}
	}

	IEnumerator ShowTriggerTuto()
	{
		yield return new WaitForSeconds(5);

		// Only when level 101202 is both the newest unlocked level and the one being played. It
		// then hints at slot 0 after 10 s and at slot 1 after another 60 s, each time only if that
		// gun isn't already in use.
		if(MissionData.GetUnlockedLevelID() == 101202 && GameGlobal.currentTaskID==101202)
		{
			GameGlobal.SetTimeScale(false);
			GuideMask.GetInstance().Show(PersonType.COMMANDER, false, gunsIcon[1].rectangle,
			                             TutorialsControler.gunChangeTutorial[0], ()=>{
				GameGlobal.SetTimeScale(true);
				GuideMask.GetInstance().Hide();
				GuideMask.GetInstance().ShowText(PersonType.COMMANDER, TutorialsControler.gunChangeTutorial[1], null, null);
			});

			yield return new WaitForSeconds(10);
			if(gunUsingIndex != 0)
			{
				GuideMask.GetInstance().ShowHand(gunsIcon[0].rectangle, TutorialsControler.gunChangeTutorial[2]);
			}
			yield return new WaitForSeconds(60);
			if(gunUsingIndex != 1)
			{
				GuideMask.GetInstance().ShowHand(gunsIcon[1].rectangle, TutorialsControler.gunChangeTutorial[3]);
			}
		}
	}

	private void GunsReload()
	{
		for (int i=0;i<guns.Length;i++) 
		{
			if (guns[i] != null)
				guns[i].Reload();
		}
	}

	void Update()
	{
		// Every gun reloads each frame, including guns that are hidden.
		GunsReload();

		// The UI writes the chosen category to GameGlobal, and the hero follows it here.
		if (GameGlobal.currentGunCategory != (GunCategory)gunUsingIndex) 
		{
			ChangeGunTo(GameGlobal.currentGunCategory);
		} 

		if(Time.time - _t > 0.41f)
		{
			_t = Time.time;
			if(_beAttack == true)
			{
				_beAttack = false;
				StartCoroutine(BeAttackAnimation());
			}
		}

		// The bar width is the health fraction. For example, 250 of 1000 draws a quarter-width
		// bar.
		bloodBar.meshWrapper.Part = new Rect(0f,0f,life/lifeMax,1f);

		if(_hasBossAppear == false)
		{
			StartCoroutine(CheckBossAttack());
		}
		StartCoroutine(CheckZeroLevelLife());
	}

	void OnDestroy()
	{
		// Resets the static health, which would otherwise carry into the next scene.
		life = lifeMax;
		GamingUIControler.delegateOnShowShell -= SetBulletShells;
	}
}
