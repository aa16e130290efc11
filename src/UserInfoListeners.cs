/*
 * Static hub for Facebook and Google Plus login events, each raised through its matching static
 * method.
 */
using System;
using UnityEngine;

public class UserInfoListeners
{
    private static bool _isBindFacebook = false;

    public static event Action delegateUserinfoChange;

    public static void ChangeUserinfo()
    {
        // _isBindFacebook is set only when a subscriber exists; with no subscribers, the call
        // changes nothing.
        if (delegateUserinfoChange != null)
        {
            _isBindFacebook = true;
            delegateUserinfoChange();
        }
    }

    public static event Action delegateUserLogoutFB;

    public static void LogouFB()
    {
        // In the same way, facebookLogin is reset to 0 only when something listens to the logout
        // event.
        if (delegateUserLogoutFB != null)
        {
            NetWorkData.facebookLogin = 0;
            delegateUserLogoutFB();
        }
    }

    public static event Action delegateGooglePlusLogon;

    public static void GooglePlusLogon()
    {
        if (delegateGooglePlusLogon != null)
        {
            delegateGooglePlusLogon();
        }
    }

    public static event Action delegateGooglePlusLogout;

    public static void GooglePlusLogout()
    {
        if (delegateGooglePlusLogout != null)
        {
            delegateGooglePlusLogout();
        }
    }
}
