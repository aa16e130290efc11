using UnityEngine;

/// <summary>
/// Leads a new player through the logon page: the sign-in choice, then for a guest the name and the
/// class, then the first battle. Facebook and Google+ sign in and go on by the tutorial step.
/// </summary>
public class LogonPage : MonoBehaviour
{
    public ChooseLogon chooseLogon;
    public PutNamePage putNamePage;
    public ChooseHeroType chooseHeroType;

    void Awake()
    {
        chooseLogon.gameObject.SetActive(true);
        putNamePage.gameObject.SetActive(false);
        chooseHeroType.gameObject.SetActive(false);

        chooseLogon.delegateGuest = delegate
        {
            chooseLogon.gameObject.SetActive(false);
            putNamePage.gameObject.SetActive(true);
        };
        chooseLogon.delegateFBLogon = delegate
        {
            FacebookManager.instance.FBLogin(EnterGame);
        };
        chooseLogon.delegateGooglePlus = delegate
        {
            GooglePlusManager.Logon(EnterGame);
        };
        putNamePage.delegateNext = delegate
        {
            putNamePage.gameObject.SetActive(false);
            chooseHeroType.gameObject.SetActive(true);
        };
        chooseHeroType.delegateStartGame = Register;
    }

    /// <summary>
    /// Logs the guest in, gives the account the name and image chosen, loads its data and starts the
    /// first battle. The start button takes no second touch meanwhile.
    /// </summary>
    void Register()
    {
        chooseHeroType.SetStartGameButtonTouch(false);
        NetworkCenter.Login(() =>
        {
            NetworkCenter.UpdateName(GameGlobal.registerName, GameGlobal.registerImageIndex, () =>
            {
                NetworkCenter.InitialGameData(() =>
                {
                    LoadingView.LoadLevelAsync(SceneType.Test_Qi);
                }, false);
            });
        }, true, false, true);
    }

    /// <summary>
    /// After a Facebook or Google+ sign-in: the first battle while the tutorial is at its start,
    /// else the menu.
    /// </summary>
    void EnterGame()
    {
        if (TutorialsControler.GetCurrentStep() <= 1)
        {
            LoadingView.LoadLevelAsync(SceneType.Test_Qi);
        }
        else
        {
            LoadingView.LoadLevelAsync(SceneType.Menu);
        }
    }
}
