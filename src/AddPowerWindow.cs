/*
 * Runs the War Points refill popup: it shows the current and maximum War Points and a countdown to
 * the next free point, and offers refills paid with gems or earned by watching an ad. Both refills
 * ask the server through NetworkCenter.UpdateWP, store the returned total in UserInformation, then
 * run a count-up animation that closes the window. Show fetches fresh values from the server
 * before the window appears. While the component is active, Update ticks the countdown locally and
 * adds one point per 300 seconds. One instance is kept across scene loads.
 */
using UnityEngine;
using System.Collections;
using com.lantevan.battle;

public class AddPowerWindow : MonoBehaviour
{
    private BaseButton _showVideo;

    private BaseButton _addByDiamon;
    private BaseButton _close;
    private NativeTextSprite _powerText;
    private NativeTextSprite _time;
    private Mask _mask;

    /// <summary>
    /// The single live window, set by the first Awake and returned by GetInstance, so every caller
    /// shares it.
    /// </summary>
    private static AddPowerWindow _instance = null;

    /// <summary>
    /// Set true as soon as Show is called, before the server reply makes the window visible, and
    /// false when Hide starts.
    /// </summary>
    public static bool isActive = false;
    private float _offsetY = -500;
    /// <summary>
    /// Seconds until Update adds one War Point. Init sets it to 300, Show replaces it with the
    /// server's LeftRefreshTime, and it wraps back to 300 each time it reaches zero.
    /// </summary>
    private float _resetTime = 0;
    /// <summary>
    /// War Points captured at the start of Show, before the server reply; NumberAddAnimation counts
    /// up from this value.
    /// </summary>
    private int _currWp = 0;

    void Awake()
    {
        if (_title == null)
        {
            _title = transform.Find("Title").GetComponent<NativeTextSprite>();
        }
        _title.text = "add warpoint";
        // The first instance becomes the singleton. A later copy destroys its own GameObject and
        // returns before Init and the ad subscription, so only one window handles ad-end events.
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);

        Init();
        // Each finished ad refills War Points through AddPowerByVungle. OnDestroy removes the
        // handler; removing a handler that was never added does nothing.
        VunglePlugin.onAndroidVungleAdEnd += AddPowerByVungle;
    }

    public static AddPowerWindow GetInstance()
    {
        if (_instance == null)
        {
            // Awake runs during Instantiate and already sets _instance to the new component, so
            // this assignment stores the same object.
            _instance = ((GameObject)GameObject.Instantiate(PrefabAssetManager.Load("Local/CommonUI/AddPowerWindow", typeof(GameObject), false))).GetComponent<AddPowerWindow>();
            // Starts at the same y=520 position that Show moves down from.
            _instance.gameObject.transform.position = new Vector3(0, 520f, -300);
        }
        return _instance;
    }

    void OnDestroy()
    {
        VunglePlugin.onAndroidVungleAdEnd -= AddPowerByVungle;
    }

    private BaseButton showVideo
    {
        get
        {
            if (_showVideo == null)
            {
                _showVideo = transform.Find("ShowVideo").GetComponent<BaseButton>();
            }
            return _showVideo;
        }
    }

    private BaseButton addByDiamon
    {
        get
        {
            if (_addByDiamon == null)
            {
                _addByDiamon = transform.Find("AddByDiamond").GetComponent<BaseButton>();
            }
            return _addByDiamon;
        }
    }

    private BaseButton close
    {
        get
        {
            if (_close == null)
            {
                _close = transform.Find("Close").GetComponent<BaseButton>();
            }
            return _close;
        }
    }

    private NativeTextSprite powerText
    {
        get
        {
            if (_powerText == null)
            {
                _powerText = transform.Find("Power/PowerText").GetComponent<NativeTextSprite>();
            }
            return _powerText;
        }
    }

    private NativeTextSprite time
    {
        get
        {
            if (_time == null)
            {
                _time = transform.Find("Time").GetComponent<NativeTextSprite>();
            }
            return _time;
        }
    }

    public Mask mask
    {
        get
        {
            if (_mask == null)
            {
                _mask = transform.Find("Mask").GetComponent<Mask>();
            }
            return _mask;
        }
    }
    private NativeTextSprite _content;
    private NativeTextSprite content
    {
        get
        {
            if (_content == null)
            {
                _content = transform.Find("Content").GetComponent<NativeTextSprite>();
            }
            return _content;
        }
    }
    private NativeTextSprite _title;
    private void Init()
    {
        // Default countdown, used until Show loads the server value.
        _resetTime = 300;

        content.text = "You have 3 free chances to fuel up your War Points everyday.&You can spend 10 gems to fuel up your War Points!";
        AnimationForCoroutine.GetPlusString(content, 500);

        showVideo.delegateUpEvent = delegate
        {
            VungleController.Show();
        };

        addByDiamon.delegateUpEvent = delegate
        {
            // A full bar is refused before gems are checked, and closing the tip also closes this
            // window.
            if (UserInformation.warPoint == UserInformation.fullWP)
            {
                TextTips.GetInstance().Show("Your War Points is full!", false, delegate { Hide(); });
                return;
            }

            // Gems are checked locally, but they are only deducted after the server confirms the
            // refill.
            if (UserInformation.diamond >= ConstantData.fullWPNeedGems)
            {
                ConfirmWindow.GetInstance().InitialWindow(" gems are needed to full your warPoint!",
                    delegate
                    {
                        NetworkCenter.UpdateWP(UpdateWPType.FullWP, delegate(ResponseUpdateWP response)
                        {
                            DataAnalysis.BuyWp();
                            UserInformation.warPoint = response.WarPoint;
                            SoundManager.GetInstance().Play("warPoint_full", 1f);
                            UserInformation.diamond -= ConstantData.fullWPNeedGems;
                            // The countdown is hidden because the bar is now full, and the
                            // count-up animation ends by calling Hide.
                            time.gameObject.SetActive(false);
                            StartCoroutine(NumberAddAnimation());
                        });
                    }, null, null);
            }
            else
            {
                // With too few gems the gems window opens instead, and this one stays open.
                GemsWindowView.GetInstance().Show(null);
            }
        };

        close.delegateUpEvent = delegate
        {
            Hide();
        };

    }

    /// <summary>
    /// Same steps as the gem refill, but it requests FullWPFree and deducts nothing.
    /// </summary>
    private void AddPowerByVungle()
    {
        Log.Error("add power by vungle");
        NetworkCenter.UpdateWP(UpdateWPType.FullWPFree, delegate(ResponseUpdateWP response)
        {
            UserInformation.warPoint = response.WarPoint;
            SoundManager.GetInstance().Play("warPoint_full", 1f);
            time.gameObject.SetActive(false);
            StartCoroutine(NumberAddAnimation());
        });
    }

    private void ShowPower()
    {
        powerText.text = UserInformation.warPoint + "/" + UserInformation.fullWP;
    }

    private void ShowTime(float resetTime)
    {
        // The float is cast to int before dividing. For example, 125.7 gives minute 2 and second
        // 5, which the branch below turns into "02:05".
        int minute = (int)resetTime / 60;
        int second = (int)resetTime % 60;
        if (second < 10)
        {
            time.text = "0" + minute + ":0" + second;
        }
        else
        {
            time.text = "0" + minute + ":" + second;
        }
    }

    public void Show()
    {
        isActive = true;
        // Captured before the server updates UserInformation.warPoint, so the later count-up
        // starts from what the player saw before opening the window.
        _currWp = UserInformation.warPoint;
        SoundManager.GetInstance().Play("window_appear", 1f);
        // The window is only activated inside the reply, so nothing appears until the server
        // answers.
        NetworkCenter.UpdateWP(UpdateWPType.UpdateWP, delegate(ResponseUpdateWP response)
        {
            _resetTime = response.LeftRefreshTime;
            UserInformation.warPoint = response.WarPoint;
            NetWorkMask.Hide();
            gameObject.SetActive(true);
            // The countdown is shown only while points are below the maximum.
            if (UserInformation.warPoint < UserInformation.fullWP)
            {
                time.gameObject.SetActive(true);
            }
            else
            {
                time.gameObject.SetActive(false);
            }
            ShowPower();
            ShowTime(_resetTime);
            mask.gameObject.SetActive(true);
            mask.FadeInAnimation(0.5f, 0f, 0.7f);
            // Snaps to y=520, then eases down to y=20 in 0.4 s. The move ignores time scale, so it
            // still plays while the game is paused.
            transform.position = new Vector3(0, 520, -300);
            iTween.MoveTo(gameObject, iTween.Hash("y", 20, "easetype", iTween.EaseType.easeOutBack, "time", 0.4f, "ignoretimescale", true));
        });
    }

    public void Hide()
    {
        isActive = false;
        mask.FadeOutAnimation();
        // iTween calls EndOfHide by name when the move finishes. Only the mask is deactivated
        // then; the window's GameObject stays active.
        iTween.MoveTo(gameObject, iTween.Hash("y", 520, "easetype", iTween.EaseType.easeInBack, "time", 0.4f, "oncomplete", "EndOfHide","ignoretimescale",true));
    }

    /// <summary>
    /// Counts the displayed value up from _currWp to fullWP in about 0.7 s in total. For example,
    /// from 7 to 10 it shows 8, 9 and 10, waiting 0.7/3 ≈ 0.23 s after each. If _currWp already
    /// equals fullWP, the loop body never runs, so its division is never evaluated.
    /// </summary>
    private IEnumerator NumberAddAnimation()
    {
        int wpValue = _currWp;
        while (wpValue < UserInformation.fullWP)
        {
            wpValue++;
            powerText.text = wpValue.ToString() + "/" + UserInformation.fullWP.ToString();
            yield return new WaitForSeconds(0.7f / (UserInformation.fullWP - _currWp));
        }
        powerText.text = UserInformation.fullWP.ToString() + "/" + UserInformation.fullWP.ToString();
        Hide();
    }

    private void EndOfHide()
    {
        mask.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the time, then subtracts the frame time. At zero it restarts at 300, adds one point,
    /// clamps it to fullWP and hides the countdown once the bar is full.
    /// </summary>
    void Update()
    {
        ShowTime(_resetTime);
        _resetTime -= Time.deltaTime;
        if (_resetTime <= 0)
        {
            _resetTime = 300;
            UserInformation.warPoint++;
            if (UserInformation.warPoint >= UserInformation.fullWP)
            {
                UserInformation.warPoint = UserInformation.fullWP;
                time.gameObject.SetActive(false);
            }
            ShowPower();
        }
    }
}
