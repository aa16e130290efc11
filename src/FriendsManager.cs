/*
 * Builds and fills the row of companion slots from which the player picks a helper. Awake loads
 * the slot prefab, creates the slots through initialFriends, subscribes to user info changes and
 * friend selection, and then hides the object. ShowFriends fills the slots with three strangers or
 * with the current companion friends, depending on the Facebook login flag, then enables touch and
 * selects the first slot. SelectFriend copies the chosen entry's id, title and image into
 * GameGlobal.
 */
using UnityEngine;
using System.Collections.Generic;
using Mogo.Util;
using Mogo.Game;
using com.lantevan.Friend;
using Mogo.GameData;
using Zealot.Entities;


public class FriendsManager : MonoBehaviour
{
    private GameObject prefabBox;
    private UIContainer _friendsWrapper;

    private List<FriendItem> _friendList;

    public GameObject warningUI;

    public GameObject selectedBar;

    public System.Action delegateClick;

    /// <summary>
    /// An index past the end falls back to slot 0, so with 3 slots GetFriendItem(5) returns the
    /// first one.
    /// </summary>
    public FriendItem GetFriendItem(int index)
    {
        if (index >= _friendList.Count)
        {
            index = 0;
        }
        return _friendList[index];
    }
    void Awake()
    {
        prefabBox = (GameObject)PrefabAssetManager.Load("Local/Prefabs/UI/mission/FriendCarryItem",typeof(GameObject),false);
        _friendsWrapper = GetComponent<UIContainer>();
        // partnerId stays at -1 until a friend is selected.
        GameGlobal.partnerId = -1;
        _friendList = new List<FriendItem>();
        UserInfoListeners.delegateUserinfoChange += HadBindFacebook;
        // SelectFriend is reached through this delegate rather than called directly; OnDestroy
        // removes both subscriptions so these type-level events keep no reference to a destroyed
        // manager.
        MissionUIControler.delegateOnFriendSelected += SelectFriend;
        initialFriends();
        // The slots are created before the object is hidden, and ShowFriends activates it again.
        gameObject.SetActive(false);
	}

    public void SelectFriend(FriendItem item)
    {
        if (UserInformation.currentTitle != null)
        {
            // The player's own title is copied only when one is set; otherwise the earlier
            // GameGlobal values remain.
            GameGlobal.usingTitle = (TitleType)UserInformation.currentTitle.Id;
            GameGlobal.usingTitleLevel = UserInformation.currentTitle.Level;
        }
        // Both branches store the same UserId, so friends and strangers are recorded the same way.
        if (item.friendInfo.IsFriend)
        {
            GameGlobal.partnerId = item.friendInfo.UserId;
        }
        else
        {
            GameGlobal.partnerId = item.friendInfo.UserId;
        }
        GameGlobal.helpTitle = (TitleType)item.friendInfo.Title.Id;
        GameGlobal.helpTitleLevel = item.friendInfo.Title.Level;
        GameGlobal.helpImage = item.image.imageTextureRegion;
        GameGlobal.carryFacebookFriend = item.image.isFacebookImage;
        selectedBar.SetActive(true);
        // Parenting the selected bar to the item at local z -1 draws it just in front of the
        // chosen slot.
        selectedBar.transform.parent = item.transform;
        selectedBar.transform.localPosition = new Vector3(0,0,-1);
        // Every slot, not only the selected one, gets its fpBottom shown; null entries are
        // skipped.
        for (int i = 0; i < _friendList.Count; i++)
        {
            if (_friendList[i] != null)
            {
                _friendList[i].fpBottom.gameObject.SetActive(true);
            }
        }
    }

    void OnDestroy()
    {
        UserInfoListeners.delegateUserinfoChange -= HadBindFacebook;
        MissionUIControler.delegateOnFriendSelected -= SelectFriend;
    }


    public void ShowFriends()
    {
        gameObject.SetActive(true);
        if (NetWorkData.facebookLogin == 0)
        {
            warningUI.SetActive(true);
            // When not logged in to Facebook, exactly three strangers fill the three slots made by
            // initialFriends, all from one refreshed list.
            var strangers = NetWorkData.RefreshCurrentCompanionStrangers();
            for (int i = 0; i < 3; i++)
            {
                var item = strangers[i];
                _friendList[i].Name = item.info.NickName;
                if (item.facebookImage != null)
                {
                    _friendList[i].SetFBImage(item.facebookImage);
                }
                else
                {
                    _friendList[i].SetImage(item.info.DefaultImage);
                }
                _friendList[i].SetTitleImage(item.info.Title.Id);
                _friendList[i].initial(item.info);
            }
        }
        else
        {
            // This branch loops over the refreshed list's Count, so there must be at least that
            // many slots; HadBindFacebook adds slots beyond the first three.
            NetWorkData.RefreshCurrentCompanionFriends();
            warningUI.SetActive(false);
            for (int i = 0; i < NetWorkData.CurrentCompanionFriends.Count; i++)
            {
                var item = NetWorkData.CurrentCompanionFriends[i];
                _friendList[i].Name = item.info.NickName;
                if (item.facebookImage != null)
                {
                    _friendList[i].SetFBImage(item.facebookImage);
                    _friendList[i].image.isFacebookImage = true;
                }
                else
                {
                    _friendList[i].SetImage(item.info.DefaultImage);
                    _friendList[i].image.isFacebookImage = false;
                }
                // Touch is turned off while a slot is filled, and ResetList turns it back on for
                // every slot afterwards.
                _friendList[i].touchablePlace.touchableObject.isTouchAble = false;
                _friendList[i].SetTitleImage(item.info.Title.Id);
                _friendList[i].initial(item.info);
            }
        }
        ResetList();
        // The first slot is selected by default each time the list is shown.
        MissionUIControler.SelectFriend(_friendList[0]);
    }

    private void HadBindFacebook()
    {
        // Starting at 3 keeps the three existing slots and adds one for each extra friend, 160
        // units apart; with 5 friends, slots 3 and 4 are placed at x 215 and 375.
        for (int i = 3; i < NetWorkData.CurrentCompanionFriends.Count; i++)
        {
            FriendItem box = Instantiate(prefabBox).GetComponent<FriendItem>();
            box.transform.parent = _friendsWrapper.transform;
            box.transform.localPosition = new Vector3(-265 + 160 * i, 0, 10);
            _friendsWrapper.AddItem(box.gameObject);
            _friendList.Add(box);
        }
        for (int i = 0; i < NetWorkData.CurrentCompanionFriends.Count; i++)
        {
            Friend item = NetWorkData.CurrentCompanionFriends[i];
            Debug.Log(i + " ++" + item.info);
            _friendList[i].Name = item.info.NickName;
            if (item.facebookImage != null)
            {
                _friendList[i].SetFBImage(item.facebookImage);
            }
            else
            {
                _friendList[i].SetImage(item.info.DefaultImage);
            }
            // Nothing in this method turns touch back on, so these slots stay untouchable until
            // ShowFriends runs ResetList.
            _friendList[i].touchablePlace.touchableObject.isTouchAble = false;
            _friendList[i].SetTitleImage(item.info.Title.Id);
            _friendList[i].initial(item.info);
        }
    }

    private void initialFriends()
    {

        if (NetWorkData.facebookLogin == 0)
        {
            // A count of 3 stops the stranger slots from being created twice; the Facebook branch
            // returns at a count of 8 instead.
            if (_friendList.Count == 3)
            {
                return;
            }
            for (int i = 0; i < 3; i++)
            {
                FriendItem box = Instantiate(prefabBox).GetComponent<FriendItem>();
                box.transform.parent = _friendsWrapper.transform;
                // Slots start at x -265 and are 160 apart, so three slots sit at -265, -105 and
                // 55, at z 10 inside the wrapper.
                box.transform.localPosition = new Vector3(-265 + 160 * i, 0, 10);
                _friendsWrapper.AddItem(box.gameObject);
                _friendList.Add(box);
            }
        }
        else
        {

            if (_friendList.Count == 8)
            {
                return;
            }
            // One slot is created for each current companion friend.
            for (int i = 0; i < NetWorkData.CurrentCompanionFriends.Count; i++)
            {
                FriendItem box = Instantiate(prefabBox).GetComponent<FriendItem>();
                box.transform.parent = _friendsWrapper.transform;
                box.transform.localPosition = new Vector3(-265 + 160 * i, 0, 10);
                _friendsWrapper.AddItem(box.gameObject);
                _friendList.Add(box);
            }
        }
    }


    private void ResetList()
    {
        for (int i = 0; i < _friendList.Count; i++)
        {
            _friendList[i].touchablePlace.touchableObject.isTouchAble = true;
        }
    }


}
