using UnityEngine;

/// <summary>
/// Shows a login prompt that starts a Facebook login. On success it loads Test_Qi while the
/// tutorial step is 1 or less, and Menu otherwise. The prompt hides when the account is bound and
/// shows again on Facebook logout.
/// </summary>
public class Warning : MonoBehaviour {

    public BaseButton facebook;
    public BaseButton email;

    void Awake()
    {
        
        facebook.delegateUpEvent = delegate
        {
            FacebookManager.instance.FBLogin(delegate
            {
                if(TutorialsControler.GetCurrentStep() <= 1)
                {
                    LoadingView.LoadLevelAsync(SceneType.Test_Qi);
                }
                else
                {
                    LoadingView.LoadLevelAsync(SceneType.Menu);
                }
            });
        };

        email.delegateUpEvent = delegate
        {
            ShowRegister();
        };

        // These two subscriptions are removed in OnDestroy to match.
        UserInfoListeners.delegateUserinfoChange += HadBindFacebook;
        UserInfoListeners.delegateUserLogoutFB += LogoutFacebook;
    }

    void OnDestroy()
    {
        UserInfoListeners.delegateUserinfoChange -= HadBindFacebook;
        UserInfoListeners.delegateUserLogoutFB -= LogoutFacebook;
    }

    void HadBindFacebook()
    {
        gameObject.SetActive(false);
    }

    void LogoutFacebook()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Called by the email button, but its body is empty, so that button currently does nothing.
    /// </summary>
    public void ShowRegister ()
    {
    }
}
