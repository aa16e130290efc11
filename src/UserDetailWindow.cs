/*
 * Shows a player profile panel that slides in from above and fills its labels from static user
 * data. Show activates it, routes back navigation to Hide, refreshes the labels, fades in the mask
 * and tweens the panel down to y 0. Hide tweens it back to y 500 and fades the mask, and the tween
 * then calls EndOfHide to clear the open-window flag and deactivate everything. The Facebook
 * button logs in and then loads a scene chosen by tutorial step.
 */
using System;

public class UserDetailWindow : UnityEngine.MonoBehaviour
{
    public NativeTextSprite gameIDText;

    public NativeTextSprite userName;

    public NativeTextSprite userLevel;

    public NativeTextSprite userId;

    public NativeTextSprite coins;

    public NativeTextSprite diamonds;

    public NativeTextSprite crystals;

    public NativeTextSprite friendPoints;

    public NativeTextSprite warPoint;

    public ImageSwitch titleImage;

    public NativeTextSprite titleLevel;

    public NativeTextSprite titleName;

    public Sprite[] gunList = new Sprite[4];

    public TouchableObject faceBookButton;

    public TouchableObject closeButton;

    private NativeTextSprite _headText;

    private ImageSwitch _image;

    public static bool isActive = false;

    private Mask _mask;

    public UserDetailWindow()
    {
    }

    /// <summary>
    /// Finds the child named Image on first use and caches its ImageSwitch.
    /// </summary>
    private ImageSwitch image
    {
        get
        {
            if (this._image == null)
            {
                this._image = base.transform.Find("Image").GetComponent<ImageSwitch>();
            }
            return this._image;
        }
    }

    private void Awake()
    {
        isActive = false;
        gameIDText = base.transform.Find("ID").GetComponent<NativeTextSprite>();
        gameIDText.text = "Game ID:                      (Remember your Game ID)";
        _headText = base.transform.Find("TopText").GetComponent<NativeTextSprite>();
        _headText.text = "information";
        _mask = base.transform.Find("Mask").GetComponent<Mask>();
        _mask.gameObject.SetActive(false);
        // Starts the panel at y 500, the same height Hide moves it back to, so Show's tween slides
        // down from there.
        base.gameObject.transform.position = new UnityEngine.Vector3(0f, 500f, -300f);
        closeButton.SetClickEvent(delegate ()
        {
            Hide();  
        });
        faceBookButton.SetClickEvent(delegate()
        {
            FacebookManager.instance.FBLogin(delegate ()
                {
                    faceBookButton.gameObject.SetActive(false);
                    // After a login, a tutorial step of 1 or lower loads the Test_Qi scene and any
                    // later step loads Menu.
                    if (TutorialsControler.GetCurrentStep() <= 1)
                    {
                        LoadingView.LoadLevelAsync(SceneType.Test_Qi, null);
                    }
                    else
                    {
                        LoadingView.LoadLevelAsync(SceneType.Menu, null);
                    }
                });   
        });

        // Added in Awake and removed in OnDestroy, so the labels refresh on these events even
        // while the panel is hidden, for as long as it exists.
        UserInfoListeners.delegateUserinfoChange += Initial;
        UserInfoListeners.delegateUserLogoutFB += Initial;
    }

    private void Hide()
    {
        // iTween calls EndOfHide by name on this object when the move ends; ignoretimescale keeps
        // the tween moving when the time scale is changed.
        iTween.MoveTo(base.gameObject, iTween.Hash(new object[]{"y", 500, "easetype", iTween.EaseType.easeInBack, "time", 0.4f, "oncomplete", "EndOfHide", 
			"ignoretimescale", true}));
        _mask.FadeOutAnimation();
    }
    
    private void OnDestroy()
    {
        UserInfoListeners.delegateUserinfoChange -= Initial;
        UserInfoListeners.delegateUserLogoutFB -= Initial;
    }

    private void Initial()
    {
        // A Facebook picture is shown only when facebookLogin is 1 and FBImage is set; otherwise
        // the default image appears and the Facebook button is shown again.
        if (NetWorkData.facebookLogin == 1)
        {
            if (NetWorkData.FBImage != null && NetWorkData.facebookLogin == 1)
            {
                TextureRegion fbTexture = new TextureRegion();
                fbTexture.Init(NetWorkData.FBImage, ShaderAssetManager.GetShader("UnlitTransparentVertexColor"));
                image.SetFBImage(fbTexture);
                this.faceBookButton.gameObject.SetActive(false);
            }
            else
            {
                this.image.SetImage(UserInformation.defaultImageIndex);
                this.faceBookButton.gameObject.SetActive(true);
            }
        }
        else
        {
            this.image.SetImage(UserInformation.defaultImageIndex);
            this.faceBookButton.gameObject.SetActive(true);
        }

        if (UserInformation.currentTitle != null)
        {
            int id = UserInformation.currentTitle.Id;
            titleImage.SetImage(id);
            titleName.text = ((TitleType)id).ToString();
            titleName.text = TextNames.TITLE_NAME_ARRAY[id];
            titleLevel.text = "Lv. " + UserInformation.currentTitle.Level.ToString();
        }
        
        userName.text = UserInformation.nickName;
        // The user ID is packed into a four-byte buffer by IDEncrypt.toByteArray, and the label
        // shows the text that ZBase32Encoder.Encode makes from those bytes.
        byte[] bytes = new byte[4];
        IDEncrypt.IDEncrypt.toByteArray(bytes,0,UserInformation.userID,4);
        userId.text = IDEncrypt.ZBase32Encoder.Encode(bytes);
        userLevel.text = "Lv. " + UserInformation.level.ToString();
        friendPoints.text = UserInformation.friendPoints.ToString();
        // Reads as current over full war points, for example 12/30.
        warPoint.text = UserInformation.warPoint.ToString() + "/" + UserInformation.fullWP.ToString();

        // Slot i shows the gun in GameGlobal.currentGunsUId[i]; a uid of -1 or an unresolved gun
        // id hides the slot, otherwise the texture for the gun's level is set before the slot is
        // shown.
        for (int i = 0; i < 4; i++)
        {
            if (GameGlobal.currentGunsUId[i] != -1)
            {
                gunList[i].gameObject.SetActive(false);
                int gunId = UserInformation.GetGunIdByUid(GameGlobal.currentGunsUId[i]);
                if (gunId == -1)
                {
                    gunList[i].gameObject.SetActive(false);
                }
                else
                {
                    TextureRegion region = StaticData.GetGunData(gunId).GetTexture(UserInformation.GetGunLevelByUid(GameGlobal.currentGunsUId[i]));
                    gunList[i].SetImageRegion(region);
                    gunList[i].gameObject.SetActive(true);
                }
            }
            else
            {
                gunList[i].gameObject.SetActive(false);
            }
        }
    }

    private void EndOfHide()
    {
        // Runs from the hide tween's oncomplete, so hasWindowOpen stays true while the panel is
        // still moving out.
        BackController.hasWindowOpen = false;
        _mask.gameObject.SetActive(false);
        base.gameObject.SetActive(false);
    }

    public void Show()
    {
        base.gameObject.SetActive(true);
        BackController.hasWindowOpen = true;
        // Back navigation then plays the same slide-out as the close button.
        BackController.SetBackEvent(new Action(Hide));
        Initial();
        SoundManager.GetInstance().Play("button", 1f);
        _mask.FadeInAnimation(0.5f, 0f, 0.7f);
        iTween.MoveTo(base.gameObject, iTween.Hash(new object[]{"y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.4f, "ignoretimescale", true}));
    }
}
