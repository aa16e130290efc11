/*
 * The sequence starts after VictoryAnimation has shown the banner and the player taps it.
 * InitialData sends the win request, and only its response callback moves on, in order, to
 * EventAfterCallBack, the first-reward window, AnimationAfterCallBack, ShowNormalRewards, the
 * level-up panel and finally EventAfterLevelUp. The coin and box counters live as text in
 * coinValue, resourceValue and baseCoins and are parsed back as ints at each step, so their text
 * must stay numeric. CoinAddAnimation and NumberAddAnimation share _isAdding: the first spawns
 * flying coins until the second finishes counting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives the victory flow: it reports the win, animates the coin, experience and material rewards,
/// then unlocks navigation and tutorials, and offers a helper who is not yet a friend as one.
/// </summary>
public class GameWinUI : BaseMonoBehaviour
{
    public Rectangle buttonToBase;
    public Rectangle buttonToWorld;
    public TouchableObject buttonRetry;
    public AddFriendView friendWindow;
    public SpriteAnimation resourceBox;
    public ImageSwitch heroImage;

    public GameObject victoryUI;
    public GameObject textMission;
    public GameObject textComplete;
    public GameObject victoryAnimation;

    public LevelUpUI levelUpUI;
    public GameObject gainBar;
    public GameObject rewardUI;
    public GameObject expBar;
    public SpriteAnimation coinsAnimation;

    public GameObject bonusAdd;
    public NativeTextSprite bonusAddValue;

    public GameObject protectAdd;
    public NativeTextSprite protectAddValue;

    public GameObject saveAdd;
    public NativeTextSprite saveAddValue;

    public NativeTextSprite levelText;
    public NativeTextSprite expText;
    public NativeTextSprite resourceValue;
    public NativeTextSprite coinValue;
    public NativeTextSprite baseCoins;

    public GameObject prefabMaterialBox;
    public MaterialBox[] materialBox = new MaterialBox[5];
    public MaterialManager materialManager;

    public GameObject prefabCoins;


    #region DATA

    // 是否升级 升级特效
    private bool _isLevelUp;

    // 获得资源
    private int _coinsAmount;
    private int _firstRewardID;
    private int _firstRewardAmount;

    private int _gunUid;
    // 获得经验
    private int _gainExp;

    private ScriptableLevel _levelData;

    private bool _isAdding;

    private int _gainCoins;
    private int _gainStones;

    private List<com.lantevan.battle.GainMaterial> _gainMaterials;

    #endregion

    void Awake()
    {
        // All three exits stay untouchable until EventAfterLevelUp, so the reward sequence can't
        // be left halfway.
        buttonToBase.touchableObject.isTouchAble = false;
        buttonToWorld.touchableObject.isTouchAble = false;
        buttonRetry.isTouchAble = false;
        buttonToBase.touchableObject.SetClickEvent(() =>
            {
                // Both exits advance the current task to the next level id before leaving the
                // scene.
                GameGlobal.currentTaskID = ScriptableLevel.GetNextLevelID(GameGlobal.currentTaskID);
                LoadingView.LoadLevelAsync(SceneType.Menu);
            });
        buttonToWorld.touchableObject.SetClickEvent(() =>
            {
                MissionUIControler.toMissionType = MissionUIType.TasksMap;
                GameGlobal.currentTaskID = ScriptableLevel.GetNextLevelID(GameGlobal.currentTaskID);
                // Goes through CheckRussiaVersion, which may wait for an asset download before
                // loading the world scene.
                StartCoroutine(CheckRussiaVersion());
            });
        // Starts empty, so the list is not null before the win response replaces it.
        _gainMaterials = new List<com.lantevan.battle.GainMaterial>();
        touchableObject.SetDownEvent(() =>
            {
                return true;
            });
        victoryUI.GetComponent<TouchableObject>().SetClickEvent(() =>
            {
                // Tapping the victory banner sends the win request and starts the reward sequence,
                // once: the banner takes no more taps.
                victoryUI.GetComponent<TouchableObject>().isTouchAble = false;
                InitialData();
            });
    }

    /// <summary>
    /// 检查是否有更新文件
    /// </summary>

    void HandleCheckVersion()
    {
        // A finished download restarts the check. The coroutine is started and stopped by its
        // string name because StopCoroutine(string) only stops coroutines started that way.
        DynamicResources.downloadCallBack = () =>
        {
            MainThreadRunner.StopAllCoro();
            StopCoroutine("CheckRussiaVersion");
            StartCoroutine("CheckRussiaVersion");
        };
        StartCoroutine("CheckRussiaVersion");
    }

    IEnumerator CheckRussiaVersion()
    {
        // From unlocked level id 102101 on, the in-game download flag is raised only while
        // LoadRussiaAssets runs, and the coroutine waits for that to finish.
        if (MissionData.GetUnlockedLevelID() >= 102101)
        {
            AssetDownLoadControl.downLoadRussiaAssetsInGame = true;
            yield return AssetDownLoadControl.LoadRussiaAssets();
            AssetDownLoadControl.downLoadRussiaAssetsInGame = false;
        }
        LoadingView.LoadLevelAsync(SceneType.WorldScene);
        // Waits one frame after requesting the load, then drops the download callback so a later
        // download can't restart this check.
        yield return true;
        DynamicResources.downloadCallBack = null;
    }


    void GetUserImage()
    {
        //    图像信息
        if (NetWorkData.FBImage != null && NetWorkData.facebookLogin == 1)
        {
            // A Facebook picture is wrapped in a TextureRegion with a transparent vertex-colour
            // shader and shown at 0.55 scale; otherwise the default image is shown at 0.5.
            TextureRegion fbTexture = new TextureRegion();
            fbTexture.Init(NetWorkData.FBImage, ShaderAssetManager.GetShader("UnlitTransparentVertexColor"));
            heroImage.SetFBImage(fbTexture);
            heroImage.transform.localScale = new Vector3(0.55f, 0.55f, 1);
        }
        else
        {
            heroImage.SetImage(UserInformation.defaultImageIndex);
            heroImage.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        }
    }

    void InitialData()
    {
        GetUserImage();

        // 获得TASK信息
         _levelData = GameGlobal.selectedTask;

        // The bar first shows the progress from before the win, so 30 of 120 experience gives a
        // scale of 0.25. AnimationAfterCallBack later moves it to the value after the win.
        float percent = (UserInformation.experience * 1f) / UserInformation.currLevelExp;
        expBar.transform.localScale = new Vector3(percent, 1, 1);


        expText.text = UserInformation.experience.ToString() + "/" + UserInformation.currLevelExp;

        levelText.text = UserInformation.level.ToString();
        bool fullLife = false;

        if (Hero.life == Hero.lifeMax)
        {
            fullLife = true;
        }
        // The counters start from the gifts collected in battle, and the request sends these same
        // texts parsed back to ints.
        coinValue.text = GameGlobal.zombieGiftCoin.ToString();
        resourceValue.text = GameGlobal.zombieGiftBox.ToString();
        // The callback fills UserInformation and the reward fields, and everything after the
        // banner tap continues from EventAfterCallBack at its end.
        NetworkCenter.RequestWinBattle(_levelData.id, int.Parse(coinValue.text), int.Parse(resourceValue.text), GameGlobal.killZombieAmount, 0, fullLife,
            (rsp) =>
            {
                UserInformation.fullWP = rsp.CurrLevelWp;
                UserInformation.refulePoint = rsp.CurrRefulePoint;
                UserInformation.currLevelExp = rsp.CurrLevelNeedExp;
                UserInformation.level = rsp.CurrLevel;
                UserInformation.experience = rsp.CurrExp;

                _firstRewardID = rsp.TaskRewardId;
                _firstRewardAmount = rsp.RewardAmount;

                _gunUid = rsp.GunUuid;
				
				_isLevelUp = rsp.IsLevelUp;
                _gainCoins = rsp.GainCoins;
                // UserInformation.coins gets GainCoins here and CoinsAmount further down, as two
                // separate additions.
                UserInformation.coins += _gainCoins;
                _gainStones = rsp.UpgradeStone;
                UserInformation.upgradeStones += _gainStones;

                // The server's material list replaces the empty one from Awake, and
                // ShowNormalRewards later gives each entry its own slot.
                _gainMaterials = rsp.GainMaterialList;
                for (int i = 0; i < rsp.TaskStatus.Count; i++)
                {
                    NoticeAndActivityData.RefreshTaskByID(rsp.TaskStatus[i].TaskID, rsp.TaskStatus[i].CurrValue);
                }

                for (int i = 0; i < _gainMaterials.Count; i++)
                {
                    UserInformation.AddNormalMaterial(_gainMaterials[i].MaterialId, _gainMaterials[i].Amount);
                }


                // Winning the newest unlocked level marks the next task as opened.
                if (_levelData.id == MissionData.GetUnlockedLevelID())
                {
                    MissionData.hasOpenNextTask = true;
                }

                _gainExp = rsp.GainExp;

                _coinsAmount = rsp.CoinsAmount;

                UserInformation.coins += _coinsAmount;

                // baseCoins holds the server's coin gain minus the battle gift coins. With
                // GainCoins 150 and 40 gift coins it shows 110, and the count-up later moves the
                // 40 across so it ends at 150.
                baseCoins.text = (rsp.GainCoins - int.Parse(coinValue.text)).ToString();
                EventAfterCallBack();
            }
        );

        switch (_levelData.levelType)
        {
            case LevelType.Kill_Mission:

                break;
            case LevelType.Boss_Misson:
                break;
            case LevelType.Protect_Mission:
                break;
            case LevelType.SavePerson_Mission:
                break;
        }

        if (_levelData.bonus == BonusType.exp)
        {
            _gainExp *= 2;
        }
    }

    public IEnumerator VictoryAnimation()
    {
        // The clip plays once here if sound is on, and again after the two-second wait if music is
        // on.
        if (audio != null && !SoundManager._isSoundClose)
        {
            audio.Play();
        }

        yield return new WaitForSeconds(2);

        ZombieSystemManager.instance.StopAllZombies();

        gameObject.SetActive(true);

        if (!SoundManager._isMusicClose)
        {
            audio.Play();
        }


        gameObject.GetComponent<Mask>().FadeInAnimation(0.5f, 0.0f, 0.7f);
        // Parks the gain bar off screen; EventAfterCallBack later slides it in to (320, 220).
        gainBar.transform.position = new Vector3(300, 600, -208);
        victoryUI.SetActive(true);
        // The two banner words slide to x = -150 and x = 150 in half a second, and the shake waits
        // until they arrive.
        iTween.MoveTo(textMission, iTween.Hash("position", new Vector3(-150, 0, -210), "time", 0.5f,
            "easetype", iTween.EaseType.easeInQuad));
        iTween.MoveTo(textComplete, iTween.Hash("position", new Vector3(150, 0, -210), "time", 0.5f,
            "easetype", iTween.EaseType.easeInQuad));

        yield return new WaitForSeconds(0.5f);

        iTween.ShakePosition(victoryUI, new Vector3(0, 10, 0), 0.2f);
        SoundManager.GetInstance().Play("mission_complete");
        victoryAnimation.SetActive(true);;
        yield return new WaitForSeconds(0.5f);
    }


    private IEnumerator ShowFirstReward(System.Action callBack)
    {
        // An id of 0 means there is no first reward, so the callback runs at once. Otherwise the
        // reward window receives the callback, and the reward is added to the shop data with the
        // gun uid from the response.
        if (_firstRewardID != 0)
        {
            RewardWindowView.GetInstance().ShowReward(_firstRewardID, _firstRewardAmount, callBack);
            ShopData.AddRewards(_firstRewardID, _firstRewardAmount, _gunUid);

        }
        else
        {
            callBack();
            yield return 0;
        }
    }

    private void EventAfterCallBack()
    {

        // Tasks with a bonus wave set the rating flag to 1.
        if (GameGlobal.IsTaskHasBonusWave())
        {
            PlayerPrefControler.needRated = 1;

        }
        // Mission data and then battle companion friends are fetched while the reward animations
        // below run.
        NetworkCenter.GetMissionData((obj) =>
        {
            MissionData.initialMainMissionData(obj.Mission);
            NetworkCenter.GetBattleCompanionFriends();
        });


        // Once the first reward is done, the banner gives way to the reward panel, and both panels
        // slide in over 0.3 seconds before the counting starts.
        StartCoroutine(ShowFirstReward(() =>
            {
                victoryUI.SetActive(false);
                rewardUI.SetActive(true);
                iTween.MoveTo(gainBar,
                    iTween.Hash("position", new Vector3(320, 220, -208), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
                iTween.MoveTo(rewardUI,
                    iTween.Hash("position", new Vector3(0, 30, -206), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
                StartCoroutine(AnimationAfterCallBack());
            }
            ));
    }


    private IEnumerator AnimationAfterCallBack()
    {
        yield return new WaitForSeconds(0.4f);

        // Uses the experience and level requirement already replaced by the win response.
        float percent = (float)UserInformation.experience / UserInformation.currLevelExp;
        // On level up the bar fills to 1 in 0.7 seconds, resets to 0 with the new level number,
        // then refills to the new fraction at 1.5 seconds per full bar, so 0.4 takes 0.6 seconds.
        // Without a level up it moves straight to the new fraction in 1.3 seconds.
        if (_isLevelUp)
        {
            iTween.ScaleTo(expBar.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.7f, "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(0.7f);
            levelText.text = UserInformation.level.ToString();
            expBar.transform.localScale = new Vector3(0, 1, 1);
            iTween.ScaleTo(expBar,
                iTween.Hash("scale", new Vector3(percent, 1, 1), "time", percent * 1.5f, "easetype", iTween.EaseType.linear));

        }
        else
        {
            iTween.ScaleTo(expBar, iTween.Hash("scale", new Vector3(percent, 1, 1), "time", 1.3f, "easetype", iTween.EaseType.linear));
        }

        // The coin sprite animation runs eight times faster while the numbers count, and it is
        // slowed back after the bonus badges.
        coinsAnimation.frameDuration /= 8;

        // Coins fly while coinValue counts down and baseCoins counts up by the same gift amount.
        // The wait is only on the count-up, which also stops the coin spawning.
        StartCoroutine(CoinAddAnimation());

        int gainCoins = int.Parse(coinValue.text);
        StartCoroutine(NumberSubAnimation(coinValue, gainCoins));
        yield return StartCoroutine(NumberAddAnimation(baseCoins, gainCoins));


        //开始加三倍基础数值
        if (GameGlobal.selectedTask.bonus == BonusType.coins)
        {
            // Each badge that applies (coin bonus, protect mission, save-person mission) pops to
            // full scale, stays 0.3 seconds and hides, one after another.
            StartCoroutine(AnimationForCoroutine.AnimationOnScaleTo(bonusAdd.transform, 0, 1, 0.05f));
            yield return new WaitForSeconds(0.3f);
            bonusAdd.SetActive(false);
        }

        if (GameGlobal.selectedTask.levelType == LevelType.Protect_Mission)
        {
            StartCoroutine(AnimationForCoroutine.AnimationOnScaleTo(protectAdd.transform, 0, 1, 0.05f));
            yield return new WaitForSeconds(0.3f);
            protectAdd.SetActive(false);
        }
        if (GameGlobal.selectedTask.levelType == LevelType.SavePerson_Mission)
        {
            StartCoroutine(AnimationForCoroutine.AnimationOnScaleTo(saveAdd.transform, 0, 1, 0.05f));
            yield return new WaitForSeconds(0.3f);
            saveAdd.SetActive(false);
        }
        coinsAnimation.frameDuration *= 8;

        // Material boxes are shown before the level-up panel, and EventAfterLevelUp runs either as
        // that panel's callback or directly.
        yield return StartCoroutine(ShowNormalRewards());


        if (_isLevelUp)
        {
            yield return StartCoroutine(levelUpUI.LevelUpAnimation(_coinsAmount, () =>
                {
                    EventAfterLevelUp();
                }));
        }
        else
        {
            EventAfterLevelUp();
        }
    }

    private void EventAfterLevelUp()
    {
        // Sets the level and experience text to the values after the win, now that all animations
        // are done.
        levelText.text = UserInformation.level.ToString();
        expText.text = UserInformation.experience.ToString() + "/" + UserInformation.currLevelExp;
        buttonToBase.touchableObject.isTouchAble = true;
        buttonToWorld.touchableObject.isTouchAble = true;
        buttonRetry.isTouchAble = true;
        // A helper who is not yet a friend is offered as one; adding him asks the server.
        if (NetWorkData.carryFriend != null && !NetWorkData.carryFriend.IsFriend)
        {
            StartCoroutine(friendWindow.ShowAddWindow(() =>
                {
                    NetworkCenter.AddFriend(NetWorkData.carryFriend.UserId);
                }));
        }
        ShowWinTutorial();
    }

    private void ShowWinTutorial()
    {
        // Requests commander prompts keyed 4, 6, 7, 9 and 10, plus 12 only when the unlocked level
        // id is 101202. The big prompts 7 and 12 chain into a small prompt on the base button, and
        // the small prompts call NextStep.
        TutorialsControler.ShowSmallTutorial(4, PersonType.COMMANDER, buttonToWorld, () =>
            {
                TutorialsControler.NextStep();
            }, false);
        TutorialsControler.ShowSmallTutorial(6, PersonType.COMMANDER, buttonToWorld, () =>
            {
                TutorialsControler.NextStep();
            }, false);

        TutorialsControler.ShowBigTutorial(7, PersonType.COMMANDER, () =>
            {
                TutorialsControler.ShowSmallTutorial(7, PersonType.COMMANDER, buttonToBase, () =>
                    {
                        TutorialsControler.NextStep();
                    }, false);
            }, true);
        TutorialsControler.ShowBigTutorial(9, PersonType.COMMANDER, () =>
            {
                TutorialsControler.NextStep();
            }, true);
        if (MissionData.GetUnlockedLevelID() == 101202)
        {
            TutorialsControler.ShowBigTutorial(12, PersonType.COMMANDER, () =>
                {
                    TutorialsControler.ShowSmallTutorial(12, PersonType.COMMANDER, buttonToBase, () =>
                        {
                            TutorialsControler.NextStep();
                        }, false);
                }, true);
        }
        TutorialsControler.ShowSmallTutorial(10, PersonType.COMMANDER, buttonToBase, () =>
            {
                TutorialsControler.NextStep();
            }, false);
    }

    private IEnumerator ShowNormalRewards()
    {
        resourceBox.Play();
        // 取得资源材料转换后
        int resourceAmount = _gainMaterials.Count;
        for (int i = 0; i < resourceAmount; i++)
        {
            // The box counter drops by each material's amount as its box is handed out, and it is
            // set to 0 after the loop.
            resourceValue.text = (int.Parse(resourceValue.text) - _gainMaterials[i].Amount).ToString();
            MaterialNormal material = materialManager.GetNormalMaterialById(_gainMaterials[i].MaterialId);
            materialBox[i].InitialAmount(material.image, _gainMaterials[i].Amount, _gainMaterials[i].MaterialId,
                material.materialName);
            GameObject box = Instantiate(prefabMaterialBox);
            box.transform.position = new Vector3(290, 200, -225);
            box.transform.localScale = new Vector3(0.1f, 0.1f, 1);
            // Each box flies from the top right via (280, -65) to column x = -220 + 120i, which is
            // -220, -100, 20 and 140 for i = 0 to 3.
            iTween.MoveTo(box, iTween.Hash("path", new Vector3[] { new Vector3(280, -65, -225), new Vector3(-220 + 120 * i, -70, -225) }, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
            iTween.ScaleTo(box, iTween.Hash("scale", new Vector3(0.8f, 0.8f, 1), "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
            yield return new WaitForSeconds(0.3f);
            // After 0.3 seconds the real material box takes that column 30 units lower and fades
            // in while the flying box fades out.
            materialBox[i].LocalPosition = new Vector2((float)(-220 + 120 * i), -100);
            StartCoroutine(AnimationForCoroutine.RectMeshFadeOut(box.transform, 0.1f, 1, 0));

            StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(materialBox[i].transform, 0.1f));
            SoundManager.GetInstance().Play("win_box");
        }
        resourceValue.text = "0";

        if (_gainStones != 0)
        {
            // The stones land in column resourceAmount, which is x = 20 when there are two
            // materials.
            materialBox[4].InitialStone(_gainStones);
            GameObject box = Instantiate(prefabMaterialBox);
            box.transform.position = new Vector3(290, 200, -225);
            box.transform.localScale = new Vector3(0.1f, 0.1f, 1);
            SoundManager.GetInstance().Play("box_appear");
            iTween.MoveTo(box, iTween.Hash("path", new Vector3[] { new Vector3(280, -65, -225), new Vector3(-220 + 120 * resourceAmount, -70, -225) }, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
            iTween.ScaleTo(box, iTween.Hash("scale", new Vector3(0.8f, 0.8f, 1), "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
            // The stone box waits 0.6 seconds, twice the material delay, before its slot appears.
            yield return new WaitForSeconds(0.6f);
            materialBox[4].LocalPosition = new Vector2((float)(-220 + 120 * resourceAmount), -100);
            StartCoroutine(AnimationForCoroutine.RectMeshFadeOut(box.transform, 0.1f, 1, 0));
            SoundManager.GetInstance().Play("win_box");
            StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(materialBox[4].transform, 0.1f));
        }
        resourceBox.Stop();
    }

    //金币数字上升以及粒子动画
    private IEnumerator CoinAddAnimation()
    {
        _isAdding = true;
        while (_isAdding)
        {
            GameObject coinUnit = Instantiate(prefabCoins);
            // A coin spawns every 0.1 seconds at a height scaled by MapData.scale and flies to
            // just left of and below baseCoins in 0.5 seconds. It is destroyed at 0.6 seconds,
            // after it has landed.
            coinUnit.transform.position = new Vector3(230, 220 * MapData.scale, -225);
            iTween.MoveTo(coinUnit,
                iTween.Hash("position", baseCoins.transform.position + new Vector3(-30, -15, 0), "time", 0.5f,
                    "easetype",
                    iTween.EaseType.easeInQuad));
            Destroy(coinUnit, 0.6f);
            yield return new WaitForSeconds(0.1f);
        }
        // The sound play mode set by NumberAddAnimation is switched back off 0.4 seconds after the
        // last coin spawns, so the final coins land first.
        yield return new WaitForSeconds(0.4f);
        SoundManager.SetPlayMode(false);
    }

    private IEnumerator NumberAddAnimation(NativeTextSprite number, float amount, float t = 1)
    {
        SoundManager.SetPlayMode(true);
        SoundManager.GetInstance().Play("win_coins_number");

        float currentValue = float.Parse(number.text);
        float resultValue = int.Parse(number.text) + amount;
        number.textMesh.Color = Color.yellow;
        // The per-frame step is fixed from the frame time when the coroutine starts. For 40 coins,
        // a 0.02-second frame and t = 1, that is 0.8 per frame over about 50 frames; an amount of
        // 0 skips the loop.
        float delta = amount * Time.deltaTime / t;
        while (amount > 0)
        {
            amount -= delta;
            currentValue += delta;
            number.text = ((int)currentValue).ToString();
            yield return 0;
        }
        if (resultValue < 0)
        {
            resultValue = 0;
        }

        // Clearing _isAdding ends the spawning loop in CoinAddAnimation, and the exact target,
        // clamped at 0, then replaces any rounding left by the float steps.
        _isAdding = false;
        number.text = ((int)resultValue).ToString();

        number.textMesh.Color = Color.white;

    }

    IEnumerator NumberSubAnimation(NativeTextSprite number, float amount, float time = 1)
    {

        // Mirrors NumberAddAnimation: counts the text down by amount over about time seconds, then
        // sets the exact result, never below 0, so 40 counted off 40 ends at 0.
        float resultValue = int.Parse(number.text) - amount;
        number.textMesh.Color = Color.yellow;
        float delta = amount * Time.deltaTime / time;
        float currValue = int.Parse(number.text);
        while (amount > 0)
        {
            amount -= delta;
            currValue -= delta;
            number.text = ((int)currValue).ToString();
            yield return 0;
        }
        if (resultValue < 0)
        {
            resultValue = 0;
        }
        number.text = ((int)resultValue).ToString();
        number.textMesh.Color = Color.white;
    }
}
