using System.Collections.Generic;
using com.lantevan.Friend;
using UnityEngine;

/// <summary>
/// What the network sign-ins and the server told about the player's friends: the Facebook and
/// Google+ state, the Facebook picture and name, and the players who can join a battle.
/// </summary>
public class NetWorkData
{
    /// <summary>
    /// 1 once signed in (and bound) with Facebook / Google+, else 0.
    /// </summary>
    public static int facebookLogin;
    public static int googleLogin;
    public static Texture FBImage;
    public static string FBName;
    /// <summary>
    /// The companion chosen for the next battle.
    /// </summary>
    public static FriendInfo carryFriend;

    public static List<Friend> BattleCompanionFriends = new List<Friend>();
    public static List<Friend> BattleCompanionStrangers = new List<Friend>();
    /// <summary>
    /// The friends offered in the helper slots (at most 8).
    /// </summary>
    public static List<Friend> CurrentCompanionFriends = new List<Friend>();
    /// <summary>
    /// The Facebook friends FacebookManager read, sent by NetworkCenter.UpdateFBFriends.
    /// </summary>
    public static RequestUpdateFBFriends UpdateFBFriends;

    public static void RefreshCurrentCompanionFriends()
    {
        CurrentCompanionFriends = BattleCompanionFriends.GetRange(0, Mathf.Min(8, BattleCompanionFriends.Count));
    }

    /// <summary>
    /// The strangers in a new random order (the helper list shows the first three).
    /// </summary>
    public static List<Friend> RefreshCurrentCompanionStrangers()
    {
        List<Friend> strangers = new List<Friend>(BattleCompanionStrangers);
        for (int i = strangers.Count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            Friend temp = strangers[i];
            strangers[i] = strangers[j];
            strangers[j] = temp;
        }
        return strangers;
    }
}
