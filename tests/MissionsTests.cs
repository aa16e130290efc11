using System;
using System.Collections.Generic;
using com.lantevan.logon;
using UnityEngine;
using Xunit;

/// <summary>
/// The mission screens: world map, stages, helpers, daily tasks, activities, titles, friends,
/// tutorials and the common popups.
/// </summary>
public class MissionsTests
{
    public MissionsTests()
    {
        Engine.Reset();
        UserInformation.ResetDelegate();
        PlayerPrefs.SetString("GUID", Guid.NewGuid().ToString());
    }

    /// <summary>
    /// A new guest logs in and loads the game data, as the logon page does.
    /// </summary>
    private static void LogIn()
    {
        NetworkCenter.Login(null, true, false, false);
        Engine.Frame();
        NetworkCenter.InitialGameData(null, false);
        Engine.Frame();
    }

    /// <summary>
    /// An inactive object, so that its scripts wake once the test has set their fields.
    /// </summary>
    private static GameObject Node(string name, Transform parent = null)
    {
        GameObject node = new GameObject(name);
        if (parent == null)
        {
            node.SetActive(false);
        }
        else
        {
            node.transform.parent = parent;
        }
        return node;
    }

    private static T Child<T>(string name, Transform parent) where T : Component
    {
        return Node(name, parent).AddComponent<T>();
    }

    private static TextureRegion Region()
    {
        TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();
        region.size = new Vector2(10, 10);
        return region;
    }

    private static ImageSwitch Icons(string name, Transform parent)
    {
        ImageSwitch image = Child<Sprite>(name, parent).gameObject.AddComponent<ImageSwitch>();
        image.icons = new List<TextureRegion> { Region(), Region(), Region(), Region() };
        return image;
    }

    private static Activity Bonus(int type, double value)
    {
        Activity activity = new Activity();
        activity.Type = type;
        activity.Value = value;
        return activity;
    }

    [Fact]
    public void ActivityBonusesSetTheirMultipliersAndEndedOnesGoBackToOne()
    {
        NoticeAndActivityData.activityList = new List<Activity> { Bonus(5, 0.5), Bonus(14, 2), Bonus(1, 3) };
        NoticeAndActivityData.SetActivityData();
        Assert.Equal(0.5f, NoticeAndActivityData.wpCostPercent);
        Assert.Equal(2f, NoticeAndActivityData.friendPointPercent);
        Assert.Equal(3, NoticeAndActivityData.freeGachaCount);
        Assert.Equal(1f, NoticeAndActivityData.coinsAddPercent);

        NoticeAndActivityData.activityList = new List<Activity> { Bonus(6, 1.5) };
        NoticeAndActivityData.SetActivityData();
        Assert.Equal(1f, NoticeAndActivityData.wpCostPercent);
        Assert.Equal(1.5f, NoticeAndActivityData.coinsAddPercent);
        Assert.Equal(0, NoticeAndActivityData.freeGachaCount);
    }

    [Fact]
    public void FriendsListShowsTheCompanions()
    {
        LogIn();
        NetWorkData.facebookLogin = 1;
        NetworkCenter.GetBattleCompanionFriends();
        Engine.Frame();
        GameObject row = new GameObject("FriendUnit");
        Engine.RegisterAsset("Test/FriendUnit", row);
        FriendUnit unit = row.AddComponent<FriendUnit>();
        unit.userName = Child<NativeTextSprite>("Name", row.transform);
        unit.userLevel = Child<NativeTextSprite>("Level", row.transform);
        unit.image = Icons("Image", row.transform);
        GameObject panel = Node("FriendsViewer");
        FriendsViewer viewer = panel.AddComponent<FriendsViewer>();
        panel.AddComponent<TouchableObject>();
        viewer.prefabFriend = row;
        viewer.friendsWrapper = Child<UIContainer>("List", panel.transform);
        viewer.warningUI = Node("Warning", panel.transform);
        viewer.warningText = Child<NativeTextSprite>("WarningText", panel.transform);

        panel.SetActive(true);
        Assert.False(viewer.warningUI.activeSelf);
        Assert.Equal(NetWorkData.BattleCompanionFriends.Count, viewer.friendsWrapper.Count);
        FriendUnit first = viewer.friendsWrapper[0].GetComponent<FriendUnit>();
        Assert.True(first.gameObject.activeSelf);
        Assert.Equal(NetWorkData.BattleCompanionFriends[0].info.NickName, first.Name);
        Assert.Equal("Lv." + NetWorkData.BattleCompanionFriends[0].info.Level, first.Level);
        NetWorkData.facebookLogin = 0;
    }
}
