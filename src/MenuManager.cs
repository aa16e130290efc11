using UnityEngine;
using System.Collections;


/// <summary>
/// Main menu controller. It wires the share, friends, title, weapon and gift buttons and registers
/// the tutorial chains. Go through instance so that only one copy is kept.
/// </summary>
public class MenuManager : MonoBehaviour
{
    #region Initial Setting

    private static MenuManager _instance = null;

    public static MenuSceneState menuState = MenuSceneState.Normal;

    public static MenuManager instance
    {
        get
        {
            if (_instance == null)
            {
                // This is a lazy lookup. With none in the scene a new GameObject is created; with
                // several, every one after the first is destroyed and the first is kept.
                Object[] obj = FindSceneObjectsOfType(typeof(MenuManager));
                if ((obj.Length == 0))
                {
                    GameObject go = new GameObject("MenuManager");
                    _instance = go.AddComponent<MenuManager>();
                }
                else if ((obj.Length == 1))
                {
                    _instance = obj[0] as MenuManager;
                }
                else if ((obj.Length > 1))
                {
                    for (int i = 1; (i < obj.Length); i = (i + 1))
                    {
                        Destroy(obj[i]);
                    }
                    _instance = obj[0] as MenuManager;
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// A second copy removes itself here so that _instance keeps pointing at a single component.
    /// </summary>
    void Reset()
    {
        if ((((_instance != null)
            && (_instance != this))))
        {
            Destroy(this);
        }
        else if ((_instance == null))
        {
            _instance = this;
        }
    }


    public Rectangle airField;
    public Rectangle shop;
    public Rectangle gacha;
    public Rectangle deviceCenter;
    public Rectangle weaponCenter;

    public GunDialogManager weaponDialog;

    public GameObject titleManager;
    public BaseButton menuButton;

    public TouchableObject weaponButton;
    public GameObject armAnimation;

    public TouchableObject giftButton;

    public TouchableObject titleButton;
    public TouchableObject friendsButton;

    public UIContainer friendsList;
    public GameObject friendsWrapper;
    public GameObject prefabFriends;

    public LogonRewardView logonReward;

    private SettingWindow _settingWindow;
    private bool _menuOpened;
    private bool _friendsShowing;
    private MenuSceneState _state;

    public FriendPointWindow friendPointWindow;

    SettingWindow settingWindow
    {
        get
        {
            if (_settingWindow == null)
            {
                // This is found once by child name under the menu button and then cached, so
                // renaming that child breaks the setting window.
                _settingWindow = menuButton.transform.Find("SettingWindow").GetComponent<SettingWindow>();
            }

            return _settingWindow;
        }
    }
    #endregion

    void Awake()
    {
        #region Share Button
        TouchableObject shareButton = transform.FindChild("Share").GetComponent<TouchableObject>();
        shareButton.SetClickEvent(() =>
        {
            FacebookManager.instance.FBShare();
        });
        #endregion

        #region Consume

        IAPHelper.ConsumeCachedItems();
        #endregion

        NetworkCenter.UpdateWP(com.lantevan.battle.UpdateWPType.UpdateWP, (rsp) =>
            {
                UserInformation.warPoint = rsp.WarPoint;

                // Companions are refetched only when fewer than 3 strangers are cached.
                if (NetWorkData.BattleCompanionStrangers.Count < 3)
                {
                    NetworkCenter.GetBattleCompanionFriends(false, null, true, false);
                }
            });

        TouchManager.SetMultiTouch(false);
        _friendsShowing = false;

        _menuOpened = false;

        ShowTutorial();
        InitialFriends();

        InitialArmButton();

        menuButton.delegateUpEvent = () =>
        {
            SoundManager.GetInstance().Play("setting_button");
            settingWindow.Show();
        };

        giftButton.SetClickEvent(() =>
        {
            logonReward.Show();
        });

        CheckGameVersion();
    }

    #region Check Version

    void CheckGameVersion()
    {
        // The 30-gem bonus is granted once. The flags are set only in the success callback, so a
        // request that never succeeds is tried again on the next Awake.
        if (!GameGlobal.hadCheckVersion && !GameGlobal.lastGameVersion.Equals("1.3.4"))
        {
            Log.Error("check game version");
            NetworkCenter.AddGemsForUpgrade(com.lantevan.battle.RequestType.Diamond, com.lantevan.battle.ReasonType.update, 30, () =>
                {
                    TipsWordsView.GetInstance().Show("APK upgrade game success,you get 30 Gems!", TipsColor.Golden);
                    GameGlobal.lastGameVersion = "1.3.4";
                    GameGlobal.hadCheckVersion = true;
                });
        }
    }
    #endregion

    #region Friends
    void InitialFriends()
    {
        friendsButton.SetClickEvent(() =>
        {
            SoundManager.GetInstance().Play("friend_button");
            if (!_friendsShowing)
            {
                friendsList.gameObject.SetActive(true);
                // The list slides in to x=290, and HideFriends slides it back to x=555. The flag
                // flips at once, so a second tap during the slide reverses it.
                iTween.MoveTo(friendsWrapper, iTween.Hash("position", new Vector3(290, 27, -150), "time", .8f, "easetype", iTween.EaseType.easeOutExpo));
            }

            else
            {
                StartCoroutine(HideFriends());
            }
            _friendsShowing = !_friendsShowing;
        });

        friendsList.touchableObject.SetDownEvent(() =>
       {
           return true;
       });

        titleButton.SetClickEvent(() =>
        {
            UserInformation.hasNewTitle = false;
            titleButton.gameObject.GetComponent<RedPointView>().Hide();
            titleManager.GetComponent<TitleManager>().Show();

        });
        // This adds the RedPointView that the click handler above later fetches with GetComponent.
        if (UserInformation.hasNewTitle)
            titleButton.gameObject.AddComponent<RedPointView>().Show();
        else
            titleButton.gameObject.AddComponent<RedPointView>().Hide();
    }
    #endregion
    void InitialArmButton()
    {
        weaponDialog.GetComponent<TouchableObject>().SetDownEvent(() => { });
        weaponButton.GetComponent<BaseButton>().delegateDownEvent = () =>
        {
            // Press lowers the arm art by 2 units and release raises it by 2, so the two events
            // must come in pairs or the art drifts.
            armAnimation.transform.position -= new Vector3(0, 2, 0);
        };
        weaponButton.GetComponent<BaseButton>().delegateUpEvent = () =>
        {
            armAnimation.transform.position += new Vector3(0, 2, 0);
        };
        RedPointView redPoint = weaponButton.gameObject.AddComponent<RedPointView>();
        // This is removed in OnDestroy, so the static event does not keep calling into a destroyed
        // menu.
        MenuController.delegateOnShowWeapon += HideRedPoint;
        // Categories 0 to 3 are checked. Any new or unequipped gun shows the red point.
        for (int i = 0; i < 4; i++)
        {
            if (UserInformation.hasNewGun[i] || UserInformation.HasGunUnEquiped((GunCategory)i))
                redPoint.Show();
        }
        weaponButton.SetClickEvent(() =>
        {
            LoadingView.GetInstance().ShowChangeAnimation(() =>
            {
                weaponDialog.ShowMyArms();
            });
        });
        // The weapon button stays hidden until tutorial step 11.
        if (TutorialsControler.GetCurrentStep() < 11)
            weaponButton.gameObject.SetActive(false);
        else
            weaponButton.gameObject.SetActive(true);
    }

    void HideRedPoint()
    {
        weaponButton.gameObject.GetComponent<RedPointView>().Hide();
    }

    void Start()
    {
        ShowLoginReward();
    }

    void ShowLoginReward()
    {
        // The login reward is held back during tutorial step 2, which has its own chain in
        // ShowTutorial.
        if (!UserInformation.hasGetBonus && !(TutorialsControler.GetCurrentStep() == 2))
        {
            logonReward.Show();
        }
    }

    /// <summary>
    /// Each chain is registered with its step number: 2, 8, 13 and 11. Only the chains for steps 2
    /// and 13 advance the step when they finish.
    /// </summary>
    void ShowTutorial()
    {
        if (TutorialsControler.GetCurrentStep() == 2)
        {
            // Person fade-in is on for the first three big panels of step 2 and is switched off
            // before the fourth.
            TutorialMask.SetPersonFadeIn(true);
        }
        TutorialsControler.ShowBigTutorial(2, PersonType.SERGEANT, () =>
        {
            TutorialsControler.ShowBigTutorial(2, PersonType.COMMANDER, () =>
            {
                TutorialsControler.ShowBigTutorial(2, PersonType.SCIENTIST, () =>
                {
                    TutorialMask.SetPersonFadeIn(false);
                    TutorialsControler.ShowBigTutorial(2, PersonType.COMMANDER, () =>
                    {
                        TutorialsControler.ShowSmallTutorial(2, PersonType.COMMANDER, airField, () =>
                        {
                            TutorialsControler.NextStep();

                        });
                    });
                });
            });
        });

        TutorialsControler.ShowBigTutorial(8, PersonType.SCIENTIST, () =>
        {
            TutorialsControler.ShowSmallTutorial(8, PersonType.COMMANDER, deviceCenter, () =>
           {
           });
        });

        TutorialsControler.ShowBigTutorial(13, PersonType.SHOPGIRL, () =>
        {
            TutorialsControler.ShowSmallTutorial(13, PersonType.SHOPGIRL, shop, () =>
            {
                TutorialsControler.NextStep();
            });
        });

        TutorialsControler.ShowSmallTutorial(11, PersonType.COMMANDER, weaponButton.rectangle, () =>
        {
        });
    }

    IEnumerator HideFriends()
    {
        iTween.MoveTo(friendsWrapper, iTween.Hash("position", new Vector3(555, 27, -150), "easetype", iTween.EaseType.easeOutExpo, "time", .8f));
        // This waits half of the 0.8 s slide, so the list is deactivated while it is still moving,
        // unless a tap in the meantime showed it again.
        yield return new WaitForSeconds(.4f);
        if (!_friendsShowing)
            friendsList.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        MenuController.delegateOnShowWeapon -= HideRedPoint;
        // The static is cleared so that the next lookup finds or creates a fresh instance.
        _instance = null;
    }
}
