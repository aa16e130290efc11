/*
 * Wires an Invite button that opens a Facebook friend-request dialog built from the
 * inspector-settable selector fields, and shows the player's friend points. If the user is not
 * logged in, the button starts a Facebook login instead and, once login calls back, loads a scene
 * chosen by tutorial progress rather than sending an invite.
 */
using UnityEngine;

/// <summary>
/// 管理邀请好友的控制器
/// </summary>
public class FacebookInviteControl : MonoBehaviour
{
    #region FB消息
    public string FriendSelectorTitle = "";
    public string FriendSelectorMessage = "Derp";
    public string FriendSelectorFilters = "[\"all\",\"app_users\",\"app_non_users\"]";
    public string FriendSelectorData = "{}";
    public string FriendSelectorExcludeIds = "";
    public string FriendSelectorMax = "";
    private string status = "Ready";
    #endregion

    private NativeTextSprite _friendPoints;
    /// <summary>
    /// Looked up under FriendPoints/Text on first use and cached; a missing child makes Find return
    /// null and GetComponent throw.
    /// </summary>
    private NativeTextSprite friendPoints
    {
        get
        {
            if (_friendPoints == null)
            {
                _friendPoints = transform.Find("FriendPoints/Text").GetComponent<NativeTextSprite>();
            }
            return _friendPoints;
        }
    }

    private BaseButton _invite;
    private BaseButton invite
    {
        get
        {
            if (_invite == null)
            {
                _invite = transform.Find("Invite").GetComponent<BaseButton>();
            }
            return _invite;
        }
    }

    void Awake()
    {
        // Shown once at Awake; later changes to friend points are not reflected here.
        friendPoints.text = UserInformation.friendPoints.ToString();
        InitInvite();
    }

    void InitInvite()
    {
        invite.delegateUpEvent = InviteFriend;
    }

    void Callback(FBResult result)
    {
        Debug.LogError("invite friend callback");
    }

    private void InviteFriend()
    {
        if (FB.IsLoggedIn)
        {
            int? maxRecipients = null;
            // An empty max means no recipient limit; a value that fails to parse, such as "abc",
            // leaves the limit null, stores the error text in status and still sends the request.
            if (FriendSelectorMax != "")
            {
                try
                {
                    maxRecipients = int.Parse(FriendSelectorMax);
                }
                catch (System.Exception e)
                {
                    status = e.Message;
                }
            }

            // A comma list such as "12,34" becomes two excluded IDs; empty means none.
            string[] excludeIds = (FriendSelectorExcludeIds == "") ? null : FriendSelectorExcludeIds.Split(',');

            FB.AppRequest(FriendSelectorMessage,
                null, FriendSelectorFilters, excludeIds, maxRecipients, FriendSelectorData, FriendSelectorTitle, Callback);
        }
        else
        {
            FacebookManager.instance.FBLogin(() =>
            {
                // Tutorial step 1 or lower goes to Test_Qi, otherwise to Menu, the same choice
                // QuitScene makes.
                if (TutorialsControler.GetCurrentStep() <= 1)
                {
                    LoadingView.LoadLevelAsync(SceneType.Test_Qi);
                }
                else
                {
                    LoadingView.LoadLevelAsync(SceneType.Menu);
                }
            });
        }
    }

    private static void QuitScene()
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
