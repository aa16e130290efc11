using UnityEngine;
/// <summary>
/// Settings panel. Each linked-account pair (Facebook, Google) shows exactly one of its two
/// buttons: the linked one when the login flag is 1, the unlinked one otherwise.
/// </summary>
public class SettingWindow : MonoBehaviour
{
    private NativeTextSprite _title;
    private BaseButton _close;

    private BaseButton _outGame;
    private BaseButton _fbDis;
    private BaseButton _fb;
    private TouchableObject _fbLike;
    private BaseButton _googleBt;
    private BaseButton _googleDisBt;
    private BaseButton _email;
    private BaseButton _rate;
    private BaseButton _sound;
    private BaseButton _music;
    private GameObject _soundStop;
    private GameObject _musicStop;
    /// <summary>
    /// Show places the panel at y = -_offsetY + 20, so -500 gives a start of 520 before it tweens
    /// to 0.
    /// </summary>
    private float _offsetY = -500;
    private Mask _mask;

    private void Awake()
    {
        _title = transform.Find("Title").GetComponent<NativeTextSprite>();
        _title.text = "settings";
        Log.Error(" setting window awake");
        InitClose();
        InitFb();
        InitialFBLikeButton();
        InitGoogle();
        InitRate();
        InitSound();
        InitMusic();
        InitEmailButton();
        // These static delegates let login changes made elsewhere update the buttons while the
        // panel exists. OnDestroy removes the same four handlers.
        UserInfoListeners.delegateUserinfoChange += HadBindFacebook;
        UserInfoListeners.delegateUserLogoutFB += LogoutFacebook;
        UserInfoListeners.delegateGooglePlusLogon += GoogleLogon;
        UserInfoListeners.delegateGooglePlusLogout += GoogleLogout;
        _mask = transform.Find("Mask").GetComponent<Mask>();
    }

    private void OnDestroy()
    {
        UserInfoListeners.delegateUserinfoChange -= HadBindFacebook;
        UserInfoListeners.delegateUserLogoutFB -= LogoutFacebook;
        UserInfoListeners.delegateGooglePlusLogon -= GoogleLogon;
        UserInfoListeners.delegateGooglePlusLogout -= GoogleLogout;
    }

    /// <summary>
    /// Runs on every user info change. It only ever switches to the linked Facebook button and
    /// never back. If Google is not linked, the Google plugin is logged out.
    /// </summary>
    private void HadBindFacebook()
    {
        if (NetWorkData.facebookLogin == 1)
        {
            fb.gameObject.SetActive(true);
            fbDis.gameObject.SetActive(false);
        }
        
        if (NetWorkData.googleLogin == 0)
        {
            PlusPlugin.Logout();
        }
    }

    private void LogoutFacebook()
    {
        fb.gameObject.SetActive(false);
        fbDis.gameObject.SetActive(true);
        NetWorkData.facebookLogin = 0;
    }

    private void LogonGooglePlus()
    {
        if (NetWorkData.googleLogin == 1)
        {
            googleBt.gameObject.SetActive(true);
            googleDisBt.gameObject.SetActive(false);
        }
        
        if (NetWorkData.facebookLogin == 0)
        {
            FacebookManager.instance.FBLogout();
        }
    }

    private void LogoutGooglePlus()
    {
        NetWorkData.googleLogin = 0;
        googleBt.gameObject.SetActive(false);
        googleDisBt.gameObject.SetActive(true);
    }

    /// <summary>
    /// Cached on first use. _sound must already be assigned, and InitSound assigns it before
    /// reading this.
    /// </summary>
    private GameObject soundStop
    {
        get
        {
            if (_soundStop == null)
            {
                _soundStop = _sound.transform.Find("SoundStop").gameObject;
            }
            return _soundStop;
        }
    }

    private GameObject musicStop
    {
        get
        {
            if (_musicStop == null)
            {
                _musicStop = _music.transform.Find("MusicStop").gameObject;
            }
            return _musicStop;
        }
    }

    private void InitClose()
    {
        _close = transform.Find("Close").GetComponent<BaseButton>();

        _close.delegateUpEvent = delegate
        {
            Hide();
        };
    }

    #region  Google
    /// <summary>
    /// Button lookups are lazy, so Awake's Init order does not matter here. The Google logon
    /// callback can read fbDis before InitFb has run.
    /// </summary>
    private BaseButton googleBt
    {
        get
        {
            if (_googleBt == null)
            {
                _googleBt = transform.Find("GoogleButton").GetComponent<BaseButton>();
            }
            return _googleBt;
        }
    }

    private BaseButton googleDisBt
    {
        get
        {
            if (_googleDisBt == null)
            {
                _googleDisBt = transform.Find("GoogleDisButton").GetComponent<BaseButton>();
            }
            return _googleDisBt;
        }
    }
    private void InitGoogle()
    {
        if (NetWorkData.googleLogin == 0)
        {
            googleDisBt.gameObject.SetActive(true);
            googleBt.gameObject.SetActive(false);
        }
        else
        {
            googleBt.gameObject.SetActive(true);
            googleDisBt.gameObject.SetActive(false);
        }

        // The network mask is hidden in this handler only when the plugin is not set up.
        googleDisBt.delegateUpEvent = delegate {
            NetWorkMask.GetInstance().Show();
            SoundManager.GetInstance().Play("common_click",1);

            if (!PlusPlugin.CheckIfSetup())
            {
                NetWorkMask.Hide();
            }

            GooglePlusManager.Logon(delegate
            {
                googleBt.gameObject.SetActive(true);
                googleDisBt.gameObject.SetActive(false);
                NetWorkData.googleLogin = 1;
                // Once Google is linked, the Facebook link button stops taking touches.
                fbDis.GetComponent<TouchableObject>().isTouchAble = false;
                // After linking, the scene reloads. Tutorial step 1 or below goes to Test_Qi, and
                // later steps go to Menu.
                if (TutorialsControler.GetCurrentStep() <= 1)
                {
                    LoadingView.LoadLevelAsync(SceneType.Test_Qi, null);
                }
                else
                {
                    LoadingView.LoadLevelAsync(SceneType.Menu, null);
                }
            });
        };

        // The buttons are not switched here. GoogleLogout switches them when
        // delegateGooglePlusLogout is raised.
        googleBt.GetComponent<TouchableObject>().SetClickEvent(delegate(TouchWrapper obj)
        {
            GooglePlusManager.Logout();
        });
    }

    private void GoogleLogon()
    {
        googleBt.gameObject.SetActive(true);
        googleDisBt.gameObject.SetActive(false);
        NetWorkData.googleLogin = 1;
    }

    private void GoogleLogout()
    {
        NetWorkData.googleLogin = 0;
        googleDisBt.gameObject.SetActive(true);
        googleBt.gameObject.SetActive(false);
    }
    #endregion

    #region FACEBOOK
    private BaseButton fb
    {
        get
        {
            if (_fb == null)
            {
                _fb = transform.Find("FacebookButton").GetComponent<BaseButton>();
            }
            return _fb;
        }
    }

    private BaseButton fbDis
    {
        get
        {
            if (_fbDis == null)
            {
                _fbDis = transform.Find("FacebookDisButton").GetComponent<BaseButton>();
            }
            return _fbDis;
        }
    }

    private void InitFb()
    {
        fb.delegateUpEvent = delegate 
        {
            SoundManager.GetInstance().Play("common_click",1);
            // The buttons are not switched here. LogoutFacebook switches them when
            // delegateUserLogoutFB is raised.
            FacebookManager.instance.FBLogout();
        };

        fbDis.delegateUpEvent = delegate 
        {
            SoundManager.GetInstance().Play("common_click", 1);
            FacebookManager.instance.FBLogin(delegate
            {
                fbDis.gameObject.SetActive(false);
                fb.gameObject.SetActive(true);
                if (TutorialsControler.GetCurrentStep() <= 1)
                {
                    LoadingView.LoadLevelAsync(SceneType.Test_Qi, null);
                }
                else
                {
                    LoadingView.LoadLevelAsync(SceneType.Menu, null);
                }
            });
        };

        if (NetWorkData.facebookLogin == 1)
        {
            fb.gameObject.SetActive(true);
            fbDis.gameObject.SetActive(false);
        }
        else
        {
            fb.gameObject.SetActive(false);
            fbDis.gameObject.SetActive(true);
        }
    }
    #endregion

    #region FACEBOOK LIKE BUTTON
    private void InitialFBLikeButton()
    {
        _fbLike = transform.Find("Like").GetComponent<TouchableObject>();
        _fbLike.SetClickEvent(delegate() {
            SoundManager.GetInstance().Play("common_click",1);
            Application.OpenURL("https://www.facebook.com/ExampleGamePage");
        });
    }
    #endregion
    #region EMAIL BUTTON
    private void InitEmailButton()
    {
        _email = transform.Find("EmailButton").GetComponent<BaseButton>();
        _email.delegateUpEvent = delegate {
            StaticData.SendEmail();
        };
    }
    #endregion
    #region RATE
    private void InitRate()
    {
        _rate = transform.Find("RateButton").GetComponent<BaseButton>();

        _rate.delegateUpEvent = delegate 
        {
            SoundManager.GetInstance().Play("common_click", 1);
            Application.OpenURL("market://details?id=com.lantevan.zeo");
            // The rated flag is set and saved as soon as the store page opens, whether or not a
            // rating is left.
            PlayerPrefControler.haveRated = 1;
            PlayerPrefControler.SavePrefs();
        };
    }
    #endregion

    #region SOUND
    private void InitSound()
    {
        _sound = transform.Find("SoundButton").GetComponent<BaseButton>();
        // A visible stop overlay means muted. It mirrors SoundManager's state when the panel is
        // built.
        soundStop.SetActive(SoundManager._isSoundClose);

        _sound.delegateUpEvent = delegate 
        {
            if (soundStop.activeSelf)
            {
                soundStop.SetActive(false);
            }
            else
            {
                soundStop.SetActive(true);
            }
            // The click plays before SetMute, so it plays under the previous mute state.
            SoundManager.GetInstance().Play("music_button", 1);
            SoundManager.SetMute(soundStop.activeSelf);
        };
    }
    #endregion

    #region MUSIC
    private void InitMusic()
    {
        _music = transform.Find("MusicButton").GetComponent<BaseButton>();
        // A visible stop overlay means music is muted, matching MusicManager's state when the
        // panel is built.
        musicStop.SetActive(SoundManager._isMusicClose);

        _music.delegateUpEvent = delegate 
        {
            if (musicStop.activeSelf)
            {
                musicStop.SetActive(false);
            }
            else
            {
                musicStop.SetActive(true);
            }
            SoundManager.GetInstance().Play("music_button", 1);
            MusicManager.GetInstance().SetMute(musicStop.activeSelf);
        };
    }
    #endregion

    #region SHOW & HIDE

    public void Show()
    {
        // Back is bound to Hide only in EndOfShow, after the slide-in finishes.
        BackController.hasWindowOpen = true;
        Debug.Log("show setting windwo");
        if (AdControl.instance != null)
        {
            AdControl.instance.HideSliderAd();
        }

        SoundManager.GetInstance().Play("sound_setting", 1);

        gameObject.SetActive(true);
        // Fallback lookup in case _mask has not been assigned yet.
        if (_mask == null)
        {
            _mask = transform.Find("Mask").GetComponent<Mask>();
        }
        _mask.gameObject.SetActive(true);
        _mask.FadeInAnimation(0.5f, 0f, 0.7f);
        transform.position = new Vector3(-190, -_offsetY + 20, -200);
        iTween.MoveTo(gameObject, iTween.Hash("y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.4f, "oncomplete", "EndOfShow"));

    }

    private void EndOfShow()
    {
        BackController.SetBackEvent(Hide);
    }

    /// <summary>
    /// The panel is deactivated, and hasWindowOpen cleared, only in EndOfHide after the 0.4 s
    /// slide-out.
    /// </summary>
    public void Hide()
    {
        _mask.ResetAlpha(0f);
        _mask.gameObject.SetActive(false);
        iTween.MoveTo(gameObject, iTween.Hash("y", 500, "easetype", iTween.EaseType.easeInBack, "time", 0.4f,"oncomplete","EndOfHide"));
    }

    private void EndOfHide()
    {
        BackController.hasWindowOpen = false;
        gameObject.SetActive(false);
    }

    #endregion



}
