/*
 * Runs the defeat screen. Reset shows a revive offer with a ten-step countdown. When the countdown
 * runs out or the close button is tapped, MissionFailedAppear swaps in the mission-failed panel.
 * Update drives both the countdown and a turning circle from real time, so they keep moving while
 * the time scale is switched off. GameFlag.duringRevive freezes the countdown while a share-revive
 * attempt or its error dialog is open. The failed panel fades in through an iTween value tween
 * whose completion calls OnMissionFailedEnd, which records the loss, picks a tip and switches the
 * time scale off again after one second.
 */
using UnityEngine;
using System.Collections;

public class GameOverUI : MonoBehaviour
{
    public GameObject failWindow;

    public GameObject continueText;
    public Transform buttons;
    public NativeTextSprite shareTimes;

    public NativeTextSprite tipsText;
    public ParticleSystem coinsParticle;
    public ParticleSystem boxParticle;

    public GameObject ReviveUI;

    public TouchableObject freeRevive;
    public GameObject circle;
    public GameObject missionFailedUI;
    public TouchableObject reviveButton;
    public TouchableObject closeButton;

    public NativeTextSprite reviveText;
    
    public TextureRegion[] digits = new TextureRegion[10];
    public Sprite number;

    private float _angle;
    private float _t;
    private int _current;
    private float _circleT;
    private bool _isOver;

    public IEnumerator Reset()
    {
        GameFlag.duringRevive = false;
        _circleT = 0;
        _isOver = false;
        _t = 0;
        // Starts one above the last digit index, so the first tick in Update shows digits[9] and
        // the tenth shows digits[0].
        _current = 10;
        _angle = 0;
        shareTimes.text = UserInformation.shareTimes.ToString();
        gameObject.transform.position = new Vector3(0, 0, -200.0f);
        gameObject.SetActive(true);
        gameObject.GetComponent<Mask>().FadeInAnimation(1.0f, 0.0f, 0.7f);
        // The digit starts invisible and four times its size, and OnDigitScaleChange brings it in
        // on every tick.
        number.meshWrapper.Color = new Color(1, 1, 1, 0.0f);
        number.transform.localScale = new Vector3(4, 4, 1);
        // Because _t is 0, the first Update after activation already ticks during this flash; the
        // time scale is switched off only once the flash completes.
        yield return StartCoroutine(AnimationForCoroutine.StarFlashIn(continueText, 4, 0.5f));
        GameGlobal.SetTimeScale(false);
        buttons.gameObject.SetActive(true);

        // The free-revive button is greyed when no shares are left, when a share revive was
        // already used, or when the login flag is 0.
        if (UserInformation.shareTimes <= 0 || GameFlag.hasRevivedByShare || NetWorkData.facebookLogin == 0)
        {
            ShaderAssetManager.ChangeSpriteShader(freeRevive.sprite, "GreyScale");
        }
        else
        {
            freeRevive.sprite.ChangeShaderTo(0);
        }
    }

    void OnMissionFailedEnd()
    {

        DataAnalysis.FinishBattle(false);
		GameFlag.gameFailed = true;
        TutorialsControler.SetSmallStep(0);
        string failResult = null;
        if (PowerTipsUI.gunWarning || PowerTipsUI.deviceWarning)
        {
            failResult = "Better luck next time! Maybe you should upgrade your weapons and devices.";
        }
        else
        {
            failResult = "Sir, maybe you should go back to previous missions to collect more coins and accumulate experience.";
        }
        failWindow.SetActive(true);
        GameGlobal.SetTimeScale(true);
        StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(failWindow.transform, 1.0f, 0f));

        tipsText.text = failResult;

        AnimationForCoroutine.GetPlusString(tipsText, 450);

        // PauseGame waits with scaled WaitForSeconds, so its one second runs on the time scale
        // switched on just above.
        StartCoroutine(PauseGame());
    }

    IEnumerator PauseGame()
    {
        yield return new WaitForSeconds(1f);
        GameGlobal.SetTimeScale(false);
    }

    void OnMissionFailed(float t)
    {
        // Called on each update of the 1.5-second tween with t rising from 0 to 1, so every
        // RectMesh under the panel fades in together.
        RectMesh[] rects = missionFailedUI.transform.GetComponentsInChildren<RectMesh>();
        foreach (RectMesh rect in rects)
        {
            rect.Color = new Color(1, 1, 1, t);
        }
    }

    void Awake()
    {
        reviveText.text = "You have 3 free chances to revive yourself. &Or you can use " + ConstantData.reviveNeedGems + " gems to be revived directly.";
        AnimationForCoroutine.GetPlusString(reviveText, 300f);
        freeRevive.SetClickEvent(() =>
            {
                SoundManager.GetInstance().Play("title_button");
                ReviveByShare();
            });
        closeButton.SetClickEvent(() =>
            {
                SoundManager.GetInstance().Play("title_button");
                // Closing the revive offer ends it at once, just as when the countdown runs out.
                StartCoroutine(MissionFailedAppear());
            });
    }

    void ReviveByShare()
    {
        // While this flag is set, Update returns early and the countdown stays frozen. The dialog
        // callbacks below clear it, but the share path leaves it set here until Reset or other
        // code clears it.
        GameFlag.duringRevive = true;
        if (UserInformation.shareTimes > 0 && GameFlag.hasRevivedByShare == false && NetWorkData.facebookLogin == 1)
        {
            FacebookManager.instance.FBShare();
        }
        else
        {
            string text = TextNames.REVIVE_FAILED_ARRAY[0];

            if (NetWorkData.facebookLogin != 1)
            {
                text = TextNames.REVIVE_FAILED_ARRAY[0];
            }
            else if (UserInformation.shareTimes <= 0)
            {
                text = TextNames.REVIVE_FAILED_ARRAY[1];
            }
            else
            {
                text = TextNames.REVIVE_FAILED_ARRAY[2];
            }

            ConfirmWindow.GetInstance().InitialWindow(text,()=> { GameFlag.duringRevive = false; }, ()=> { GameFlag.duringRevive = false; },null);
        }
    }

    void OnDigitScaleChange(float t)
    {
        number.meshWrapper.Color = new Color(1, 1, 1, t);
        // Scale shrinks by 10 per unit of t and is clamped at 1. At t=0.2 it is 2, and from t=0.3
        // on it stays 1 while alpha keeps rising to 1.
        number.transform.localScale = new Vector3(4 - 10 * t, 4 - 10 * t, 1);
        if (number.transform.localScale.x <= 1)
        {
            number.transform.localScale = new Vector3(1,1,1);
        }
    }

    IEnumerator MissionFailedAppear()
    {
        BossControl.instance.HideBoss();
        ZombieSystemManager.instance.StopAllZombies();
        GameGlobal.SetTimeScale(true);
        coinsParticle.gameObject.SetActive(true);
        boxParticle.gameObject.SetActive(true);

        coinsParticle.Play();
        boxParticle.Play();
        if (!SoundManager._isMusicClose)
        {
            audio.Play();
        }

        // Stops any further countdown ticks in Update.
        _isOver = true;
        ReviveUI.SetActive(false);
        missionFailedUI.SetActive(true);
        Utils.SetPosition(missionFailedUI, new Vector2(0, -20));
        iTween.MoveTo(missionFailedUI, iTween.Hash("y", 50, "time", 1f,"easetype",iTween.EaseType.linear,"ignoretimescale",true));
        // Runs on real time like the move above, so it animates even with the time scale off, and
        // it ends in OnMissionFailedEnd.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 1.5f, "easetype", iTween.EaseType.linear, "onupdate", "OnMissionFailed", "oncomplete","OnMissionFailedEnd","ignoretimescale",true));

        yield return new WaitForSeconds(1.5f);

    }
    void Update()
    {
        if (GameFlag.duringRevive)
        {
            return;
        }
        if (Time.realtimeSinceStartup - _t > 1.0f && !_isOver)
        {
            // After ten ticks _current is 0. The eleventh tick reaches -1, which starts the failed
            // panel and clamps back to 0, so digits[0] stays a valid index.
            _current--;
            if (_current == -1) 
            {
                StartCoroutine(MissionFailedAppear());
                _current = 0;
            }
            number.SetImageRegion(digits[_current]);
            iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 1.0f, "easetype", iTween.EaseType.linear, "onupdate", "OnDigitScaleChange","ignoretimescale",true));

            SoundManager.GetInstance().Play("fail_count");
            _t = Time.realtimeSinceStartup;
        }

        if(Time.realtimeSinceStartup - _circleT > 1)
        {
            // The circle steps 30 degrees once per real second, making a full turn every 12
            // seconds.
            _angle = _angle - 30;
            circle.transform.rotation = Quaternion.Euler(new Vector3(0, 0, _angle));
            _circleT = Time.realtimeSinceStartup;
        }
    }

    void OnDestroy()
    {
        // Calls SetTimeScale(true) so that the screen's time-scale changes don't outlive it.
        GameGlobal.SetTimeScale(true);
    }
}
