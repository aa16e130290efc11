using UnityEngine;

/// <summary>
/// Shows the login/register view. The OK button passes control to delegateClickOk, or hides the
/// view when no delegate is set. The view also listens for Facebook bind and logout events from
/// UserInfoListeners.
/// </summary>
public class RegistView : MonoBehaviour {

    public TouchableObject okButton;
    public UITextInput userName;
    public NativeTextSprite titleText;
    public TouchableObject[] images;

    public System.Action delegateClickOk;

    /// <summary>
    /// Backing field for ImageIndex; nothing else in this class reads it.
    /// </summary>
    int _selectedImage;

    void Awake()
    {
        titleText.text = "login";
        // okButton is optional, so a view without one simply has no OK handling.
        if (okButton != null)
        {

            okButton.SetClickEvent(delegate
            {
                Debug.Log("register logon");
                SoundManager.GetInstance().Play("regist_button", 1f);
                if (delegateClickOk != null)
                {
                    delegateClickOk();
                }
                else
                {
                    gameObject.SetActive(false);
                }
            });
        }


        // These two subscriptions are removed again in OnDestroy, so the static events do not call
        // into a destroyed view.
        UserInfoListeners.delegateUserinfoChange += HadBindFacebook;
        UserInfoListeners.delegateUserLogoutFB += LogoutFacebook;
    }

    void OnDestroy()
    {
        UserInfoListeners.delegateUserinfoChange -= HadBindFacebook;
        UserInfoListeners.delegateUserLogoutFB -= LogoutFacebook;
    }

    void HadBindFacebook ()
    {
    }

    /// <summary>
    /// Only writes the number of image options to the log.
    /// </summary>
    void LogoutFacebook ()
    {
        Debug.Log("show default view:  " + images.Length);
    }


    /// <summary>
    /// Reads and writes the text of the input field directly.
    /// </summary>
    public string UserName
    {
        get { return userName.text; }
        set { userName.text = value; }
    }

    public int ImageIndex
    {
        get
        {
            return _selectedImage;
        }

        set
        {
            _selectedImage = value;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
