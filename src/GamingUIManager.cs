/*
 * Runs the battle screen around the fight. Awake resets game flags, wires the test, revive and
 * fight buttons, and subscribes to start and revive events; Start schedules CheckStartGame, which
 * either starts at once or shows the prepare UI with a fight button. Update polls GameFlag every
 * frame: a win plays the victory animation and marks the task finished, and a loss plays the death
 * sound and opens the endless or normal game-over screen. On the first over frame music pauses,
 * the gun is disabled and multi-touch goes off, once, until Revive clears the flags.
 */
using UnityEngine;

public class GamingUIManager : MonoBehaviour
{
    public TouchableObject testButton;//测试获得金币定义
    public AudioClip[] musics;//音乐定义
    public Hero hero;//游戏主角定义
    public GameWinUI gameWinUI;//游戏胜利画面定义
    public GameOverUI gameOverUI;//游戏结束画面定义
    public GameObject endlessOverUI;
    public GameObject prepareUI;
    public GameObject fightUI;
    public NativeTextSprite levelName;
    public TouchableObject bottomMask;
    public TouchableObject fightButton;
    public TouchableObject reviveButton;
    public NativeTextSprite coinsAward;
    public NativeTextSprite boxsAward;
	public int testCoins = 100;//金币数定义
	public int testMaterials = 2;//宝箱定义
 	private bool _isGameOver;//关卡结束状况
    public static int saveAmount;
    public static int timeLeft;
    public static int protectAmount;
    private PauseMenuView _pauseWindow;//暂停画面
    private bool _stoped;

	void Awake ()
    {

        TouchManager.SetMultiTouch(true);

        GameFlag.Reset();          

        _pauseWindow = GetComponent<PauseMenuView>();

        // This is a static event, so the matching removal in OnDestroy keeps it from holding this
        // object after the scene ends.
        BackController.showPauseWindow += ShowPause;

        NetworkCenter.Connect();
        Hero.life = Hero.lifeMax;
        _isGameOver = false;
        
         // Forces a win with fixed test amounts. Update rewrites the award texts only while the
         // game is not over, so these values stay on screen.
         testButton.SetClickEvent(() =>//测试赢得关卡，添加金币
         {
             StartCoroutine(gameWinUI.VictoryAnimation());
             _isGameOver = true;
             GameFlag.isGameOver = true;

             coinsAward.text = testCoins.ToString ();
             boxsAward.text = testMaterials.ToString ();
         });
        reviveButton.SetClickEvent(() =>
        {
            // The flag is set before the gem check. The short-of-gems path clears it when the gems
            // window's callback runs; the paid path leaves it set here while the revive request is
            // sent.
            GameFlag.duringRevive = true;
            if (UserInformation.diamond >= ConstantData.reviveNeedGems)
            {
                SoundManager.GetInstance().Play("title_button");

                NetworkCenter.RequestRevive(ConstantData.reviveNeedGems, () =>
                {
                    GamingUIControler.Revive();
                });
            }
            else
            {
                GemsWindowView.GetInstance().Show(() =>
                {
                    GameFlag.duringRevive = false;
                });
            }
            
        });
        

        fightButton.SetClickEvent(() =>
        {
            prepareUI.SetActive(false);
            fightButton.gameObject.SetActive(false);
            fightUI.GetComponent<FightingUIControl>().Show();
            GamingUIControler.StartGame();
        });

        bottomMask.SetDownEvent(() =>
        {
            return true;
        });
        

        GameGlobal.zombieGiftBox = 0;
        GameGlobal.zombieGiftCoin = 0;

        prepareUI.SetActive(true);

        // Task 101100 gets a fixed name. Other levels show the city of the one-based chapter plus
        // the task number: chapter 2, task 3 gives GetCityName(1) followed by " 3".
        if (GameGlobal.currentTaskID == 101100)
        {
            levelName.text = "Frontline";
        }
        else
        {
            levelName.text = MissionData.GetCityName(GameGlobal.currentChapter - 1)
                + " " + (GameGlobal.currentTask);
        }

        GamingUIControler.delegateOnStartGame += PlayMusic;
        GamingUIControler.delegateAfterRevive += Revive;
	}

	void PlayMusic ()
	{
	}
	void Start ()
    {
        // Invoke looks the method up by name after 0.1 s, so renaming CheckStartGame would break
        // this call without a compile error.
        Invoke("CheckStartGame", 0.1f);
        ShowTutorial();

        switch (GameGlobal.selectedTask.levelType)
        {
            case LevelType.Kill_Mission:
                break;
            case LevelType.Boss_Misson:
                break;
            case LevelType.Protect_Mission:
                break;
            case LevelType.SavePerson_Mission:
                break;
            default:
                break;
        }
    }

    void CheckStartGame()
    {
        // Tutorial steps below 9 and no-help levels start straight away, the latter from the tip's
        // callback. Other cases wait for the fight button, which hides the prepare UI, shows the
        // fight UI and starts the game.
        if (TutorialsControler.GetCurrentStep() < 9)
        {
            GamingUIControler.StartGame();
            return;
        }

        if (GameGlobal.selectedTask.noHelp)
        {
            TextTips.GetInstance().Show("no devices allowed in this level!", false, () =>
            {
                GamingUIControler.StartGame();
            });
            return;
        }


        prepareUI.SetActive(true);
        fightButton.gameObject.SetActive(true);

        
    }

    void ShowTutorial()
    {
        TutorialsControler.ShowSimpleTutorial(6, PersonType.COMMANDER, null, () =>
        {
        });
    }

	public void Revive()
    {
        // Clears _stoped along with both game-over flags, so the one-time shutdown in Update can
        // run again on a later loss. It then turns back on what that shutdown turned off.
        _isGameOver = false;
        GameFlag.isGameOver = false;
        _stoped = false;

        TouchManager.SetMultiTouch(true);
        hero.currentGun.gameObject.SetActive(true);
        MusicManager.GetInstance().audio.Play();
        hero.Revive();
        gameOverUI.gameObject.SetActive(false);
    }
	void Update ()
    {
        if (_isGameOver && !_stoped)
        {
            _stoped = true;
            MusicManager.GetInstance().audio.Pause();
            hero.currentGun.StopFire();
            hero.currentGun.gameObject.SetActive(false);
            GuideMask.GetInstance().Hide();
            TouchManager.SetMultiTouch(false);
            return;
        }
        else if (!_isGameOver)
        {
            coinsAward.text = GameGlobal.zombieGiftCoin.ToString();
            boxsAward.text = GameGlobal.zombieGiftBox.ToString();
        }

        // The !_isGameOver guard lets only the first result count. If win and loss both hold in
        // one frame, this branch sets the flag first and the loss check below is skipped.
        if (GameFlag.GameOverByNum() && !_isGameOver)
        {//判定过关
            DataAnalysis.FinishBattle(true);

            StartCoroutine(gameWinUI.VictoryAnimation());
            _isGameOver = true;
            GameGlobal.selectedTask.SetTaskState(TaskState.Finished);

            // Refuel points spent are full minus remaining: 10 full and 4 left gives 6.
            NoticeAndActivityData.costRefulePoint = ObstacleCreater.fullRefulePoint - ObstacleCreater.refulePoint;
            
            NoticeAndActivityData.SubmitDailyTask();
            
            if (GameGlobal.currentTaskID == 101100)
            {
                ConfirmWindow.GetInstance().InitialWindow("Are you kidding me? Please be honest!", () =>
                {
                    TutorialsControler.SetSmallStep(0);
                    LoadingView.LoadLevelAsync(SceneType.Test_Qi);
                }, () =>
                {
                    TutorialsControler.SetSmallStep(0);
                    LoadingView.LoadLevelAsync(SceneType.Test_Qi);
                });
            }
            
        }
        if (GameFlag.GameOverByLife() && !_isGameOver)
        {//判定失败
            _isGameOver = true;

            SoundManager.GetInstance().Play("hero_dead");

            if (ZombieSystemManager.instance.levelType == LevelType.Endless_Mission)
            {
                endlessOverUI.SetActive(true);
            }
            else
            {
				StartCoroutine(gameOverUI.Reset());
            }


        }
	}

	void ShowPause ()
    {
		_pauseWindow.ShowPause ();
	}

	void OnDestroy ()
    {
		BackController.showPauseWindow -= ShowPause;

        TouchManager.SetMultiTouch(false);
        NoticeAndActivityData.ResetTaskData();

        GameGlobal.SetTimeScale(true);
        GamingUIControler.delegateOnStartGame -= PlayMusic;
        GamingUIControler.delegateAfterRevive -= Revive;

        MapData.instance = null;
    }

}
