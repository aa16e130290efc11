/*
 * Builds a list of companion friend rows from NetWorkData when the player is logged in through
 * Facebook, and shows a registration warning otherwise. initialFriends creates one hidden
 * FriendUnit per BattleCompanionFriends entry. ShowFriends then fills each row's image, level and
 * name and makes it visible. HadBindFacebook runs both, in that order, on Awake and whenever the
 * user-info or Facebook-logout events fire.
 */
using System.Collections.Generic;
using UnityEngine;

using com.lantevan.Friend;
using UnityEngine.SocialPlatforms;

public class FriendsViewer : MonoBehaviour
{
	public GameObject prefabFriend;

	public UIContainer friendsWrapper;

    public GameObject warningUI;

    public NativeTextSprite warningText;
    TouchableObject _touchObject;

	List<FriendUnit> _friendList;
    /// <summary>
    /// Lazily created so callers never see null, even before initialFriends runs.
    /// </summary>
    List<FriendUnit> friendList
	{   
		get{
			if(_friendList == null)
				_friendList = new List<FriendUnit>();
			return _friendList;
		}
	}

    private void Awake()
    {
        // The touch-down handler returns the captured flag, true here, on every press.
        SetInterrupted(true);
        HadBindFacebook();
        // Static events keep this instance reachable, so OnDestroy must remove the same handlers.
        UserInfoListeners.delegateUserinfoChange += HadBindFacebook;
        UserInfoListeners.delegateUserLogoutFB += HadBindFacebook;
        warningText.text = "You need to register first!";
        AnimationForCoroutine.GetPlusString(warningText, 150f);
    }

    private void OnDestroy()
    {
        UserInfoListeners.delegateUserinfoChange -= HadBindFacebook;
        UserInfoListeners.delegateUserLogoutFB -= HadBindFacebook;
    }
    void HadBindFacebook()
    {
        initialFriends();
        ShowFriends();

    }

    void LogoutFacebook()
    {
        // Only hides the rows; the instances stay in friendList and in the wrapper.
        for (int i = 0; i < friendList.Count;i++)
        {
         friendList[i].gameObject.SetActive(false);   
        }
    }

    
    void SetInterrupted(bool interrupt)
    {
        _touchObject = GetComponent<TouchableObject>();
        _touchObject.SetDownEvent((TouchWrapper obj) => { return interrupt; });
    }

	public void initialFriends()
	{
		if( NetWorkData.facebookLogin == 1){
            warningUI.SetActive(false);
            // Old rows are dropped from friendList and the wrapper before rebuilding, so repeated
            // calls don't stack entries.
            friendList.Clear();
            friendsWrapper.RemoveAll();
			for(int i = 0;i < NetWorkData.BattleCompanionFriends.Count;i++)
			{
                var item = Instantiate(prefabFriend).GetComponent<FriendUnit>();
                item.initial(NetWorkData.BattleCompanionFriends[i].info);
				item.transform.parent = friendsWrapper.transform;
				// Rows step down 75 units from y = 120: index 0 sits at 120, index 1 at 45, index
				// 2 at -30.
				item.transform.localPosition = new Vector3(0,120 - 75 * i,10);
                friendsWrapper.AddItem(item.gameObject);
                friendList.Add(item);
                friendList[i].gameObject.SetActive(false);
			}
		}
        else
        {
            warningUI.SetActive(true);
        }
	}

    public void ShowFriends()
    {
        if (NetWorkData.facebookLogin == 1)
        {
            for (var i = 0; i < friendList.Count; i++)
            {
                var friend = friendList[i];

                // Indexing by i works because initialFriends built friendList in the same order
                // and count as BattleCompanionFriends.
                var data = NetWorkData.BattleCompanionFriends[i];
                if (data.facebookImage != null)
                {
                    friend.SetFBImage(data.facebookImage);
                }
                else
                {
                    friend.SetImage(data.info.DefaultImage);
                }
                friend.Level = "" + data.info.Level;
                friend.Name = data.info.NickName;
                friendList[i].gameObject.SetActive(true);
            }
        }
        else
        {
            LogoutFacebook();
        }
    }
}
