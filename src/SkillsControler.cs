/*
 * Binds the four skill buttons to their effects: an electric shock that freezes zombies, a grenade
 * volley, a timed shield, and a friend skill chosen by the helper's title. Each click records the
 * skill through DataAnalysis, starts a coroutine on this component and calls ResetSkill on the
 * button's SkillView. Start caches the live zombie and obstacle lists that the shock and scientist
 * skills walk. Friend skills scale with helper title level through rows of
 * ConstantData.titleInitiativeData, with column 0 as the base and column 1 as the per-level step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillsControler : MonoBehaviour
{

    public Hero hero;
    public SpriteAnimation protectAnimation;
    public GameObject electricAttack;
    public SpriteAnimation electricLeft;
    public SpriteAnimation electricRight;
    public GameObject lightCircle;
    public GameObject prefabRocket;
    /// <summary>
    /// Awake indexes entries 0 to 3, so at least four buttons must be assigned.
    /// </summary>
    public TouchableObject[] skills = new TouchableObject[4];
    
    public GameObject gunStrengthenAnimation2;
    public GameObject addLifeAnimation;
    public GameObject helicopters;
    //--------------------技能View相关内容

    List<Obstacle> obstacleList;

    void Awake()
    {


        for (int i = 0; i < 4; i++)
        {
            skills[i].SetDownEvent(() =>
            {
            });
        }

        skills[0].SetClickEvent(() =>
        {
            DataAnalysis.UseSkill("Shock");
            StartCoroutine(ElectricShock());
            skills[0].GetComponent<SkillView>().ResetSkill();
        });

        skills[1].SetClickEvent(() =>
        {
            DataAnalysis.UseSkill("Grenade");
            StartCoroutine(GrenadesPlay());
            skills[1].GetComponent<SkillView>().ResetSkill();
        });

        skills[2].SetClickEvent(() =>
        {
            DataAnalysis.UseSkill("Protect");
            // Stops an earlier shield by method name, and starts the new one by name so that a
            // later one can stop it.
            StopCoroutine("ProtectiveCover");
            StartCoroutine("ProtectiveCover", 5f);
            skills[2].GetComponent<SkillView>().ResetSkill();
        });

        skills[3].SetClickEvent(() =>
        {
            DataAnalysis.UseSkill(GameGlobal.helpTitle.ToString());
            StartCoroutine(FriendSkill());
            
            skills[3].GetComponent<SkillView>().ResetSkill();
        });

        // Each end callback plays Protecting again, including after Protecting itself, so the
        // shield keeps looping while shown.
        protectAnimation.delegateSequenceEnd = (a) =>
        {
            protectAnimation.Play("Protecting");
        };

    }

    void Start()
    {
        zombies = ZombieSystemManager.instance.zombieList;

        obstacleList = MapData.instance.obstacles;

        if ((int)GameGlobal.usingTitle == 0)
        {
        }
        if ((int)GameGlobal.helpTitle == 0)
        {
        }
    }



    List<Zombie> zombies;
    IEnumerator GrenadesPlay()
    {
        SoundManager.GetInstance().Play("skill_2");
        for (int i = 0; i < 7; i++)
        {
            // Seven shells leave (-65,-160) 0.1 s apart, aimed at x = (i-3)*100, which runs from
            // -300 to 300 in steps of 100, at y -350.
            var grenade = ((GameObject)Instantiate(prefabRocket, new Vector3(-65, -160, -130), transform.rotation)).GetComponent<Shell>();
            StartCoroutine(grenade.FlyingCorutine(new Vector2((i - 3) * 100, -350)));
            yield return new WaitForSeconds(0.1f);
        }
    }

    private IEnumerator FriendSkill()
    {
        switch (GameGlobal.helpTitle)
        {
            case TitleType.Doctor:
                SkillOfDoctor();
                break;
            case TitleType.Soldier:
                // Started as its own coroutine so FriendSkill does not wait out the strengthening.
                StartCoroutine(SkillOfGunMan());
                break;
            case TitleType.Mechanic:
                SkillOfMechanic();
                break;
            case TitleType.Researcher:
                SkillOfScientist();
                break;
        }
        yield return 0;
    }

    private void SkillOfDoctor()
    {
        SoundManager.GetInstance().Play("title_skill_doctor");

        // Heal is base + step × (level - 1), capped at lifeMax; for example base 20, step 5, level
        // 3 gives 30.
        Hero.life += ConstantData.titleInitiativeData[3, 0] + ConstantData.titleInitiativeData[3, 1] * (GameGlobal.helpTitleLevel - 1);

        if (Hero.life > Hero.lifeMax)
        {
            Hero.life = Hero.lifeMax;
        } 
        addLifeAnimation.SetActive(true);
        addLifeAnimation.particleSystem.Play();

    }

    private IEnumerator SkillOfGunMan()
    {
        SoundManager.GetInstance().Play("title_skill_gun");

        hero.StrenthenGun();

        gunStrengthenAnimation2.SetActive(true);
        gunStrengthenAnimation2.particleSystem.Play();
        // After the duration of base + (level - 1) × step seconds, only the effect animation is
        // hidden; this coroutine does not undo StrenthenGun.
        yield return new WaitForSeconds(ConstantData.titleInitiativeData[0, 0] + (GameGlobal.helpTitleLevel - 1) * ConstantData.titleInitiativeData[0, 1]);
        gunStrengthenAnimation2.SetActive(false);
    }

    private void SkillOfMechanic()
    {
        SoundManager.GetInstance().Play("title_skill_research");

        // Helicopter count is 3 + (level - 1) / 3 with integer division: levels 1–3 give 3, levels
        // 4–6 give 4, and level 7 gives 5. Each flight coroutine runs on this component, not on
        // the helicopter.
        for (int i = 0; i < 3 + (GameGlobal.helpTitleLevel - 1) / 3; i++)
        {
            var appearPos = new Vector2(Random.Range(-400, 400), 280);

            var helicopter = Instantiate(helicopters).GetComponent<Helicopter>();

            StartCoroutine(helicopter.CoroutineOnAppear(appearPos,ConstantData.titleInitiativeData[1, 0] + ConstantData.titleInitiativeData[1, 1] * (GameGlobal.helpTitleLevel - 1) ));
        }
    }
    
    private void SkillOfScientist()
    {
        SoundManager.GetInstance().Play("title_skill_scientist");

        for (int i = 0; i < obstacleList.Count; i++)
        {
            StartCoroutine(obstacleList[i].StrengthenCorutine());
        }
    }

    /// <summary>
    /// 闪电
    /// </summary>
    /// <returns></returns>
    public IEnumerator ElectricShock()
    {
        SoundManager.GetInstance().Play("skill_1");

        electricAttack.SetActive(true);
        electricLeft.gameObject.SetActive(true);
        electricRight.gameObject.SetActive(true);
        electricLeft.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        electricRight.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        electricLeft.Position = new Vector2(-47, -162);
        electricRight.Position = new Vector2(47, -162);
        electricLeft.Play("electric");
        electricRight.Play("electric");


        // The bolts start playing at (±47,-162). At 0.5 s they run via (±200,0) to (0,50) in 0.5
        // s, and the explosion is queued at 0.9 s. At 1.2 s the bolts are hidden and the light
        // circle fades and scales.
        yield return new WaitForSeconds(0.5f);
        electricLeft.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        electricRight.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);


        iTween.MoveTo(electricLeft.gameObject, iTween.Hash(
            "easetype", iTween.EaseType.linear,
            "path", new Vector3[]{ new Vector3(-200.0f, 0.0f, -130.0f), new Vector3(0.0f, 50.0f, -130.0f)},
            "time", 0.5f
            ));
        iTween.MoveTo(electricRight.gameObject, iTween.Hash(
            "easetype", iTween.EaseType.linear,
            "path", new Vector3[]{ new Vector3(200.0f, 0.0f, -130.0f), new Vector3(0.0f, 50.0f, -130.0f)},
            "time", 0.5f
            ));

        yield return new WaitForSeconds(0.4f);
        electricLeft.PlayQueued("explosion", 1);
        electricRight.PlayQueued("explosion", 1);

        yield return new WaitForSeconds(0.3f);
        electricLeft.gameObject.SetActive(false);
        electricRight.gameObject.SetActive(false);
        lightCircle.SetActive(true);
        StartCoroutine(AnimationForCoroutine.RectMeshFadeOut(lightCircle.transform, 0.2f, 1f, 0));

        // Yielding the started coroutine waits for the scale animation to finish before zombies
        // are frozen.
        yield return StartCoroutine(AnimationForCoroutine.AnimationOnScaleTo(lightCircle.transform, 0.1f, 5f, 0.2f));

        // Runs separately so the shock can finish while zombies stay paused for 5 s.
        StartCoroutine(StopZombies());
        yield return new WaitForSeconds(0.2f);
        lightCircle.SetActive(false);

        Debug.Log("-----------------");
        electricAttack.SetActive(false);

    }

    IEnumerator StopZombies()
    {
        // Pauses the zombies in the list now and resumes those in it 5 s later, which need not be
        // the same set.
        for (int i = 0; i < zombies.Count; i++)
        {
            zombies[i].Pause();
        }

        yield return new WaitForSeconds(5f);
        for (int i = 0; i < zombies.Count; i++)
        {
            zombies[i].Resume();
        }
    }
    public IEnumerator ProtectiveCover(float time = 5f)
    {
        SoundManager.GetInstance().Play("skill_3");
        protectAnimation.gameObject.SetActive(true);
        StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(protectAnimation.transform, 0.5f, 0, 1));
        protectAnimation.Play();
        Hero.isProtected = true;
        yield return new WaitForSeconds(time);
        yield return StartCoroutine(AnimationForCoroutine.RectMeshFadeOut(protectAnimation.transform, 0.5f, 1f, 0));
        // A run stopped by a re-cast never reaches this line, so the new shield is not cleared
        // early. Protection lasts for its time plus the 0.5 s fade.
        Hero.isProtected = false;
        protectAnimation.gameObject.SetActive(false);
    }
}
