/*
 * Signs the player in through PlusPlugin and then runs the game's own server logon. Init must run
 * first so the plugin's connected and failed events reach this class. Logon stores a completion
 * action and starts the plugin login. When the plugin connects, OnLogonCallback either continues
 * straight away or asks the user to confirm starting new game data. Continuing runs server login,
 * account binding, game data loading and, when facebookLogin is 0, a companion friends fetch. Each
 * step starts inside the success callback of the step before it.
 */
using System;
using UnityEngine;

public class GooglePlusManager
{
	private const string GOOGLE_ID = "googleid";

    static string _googleId = null;
    /// <summary>
    /// The getter reads PlayerPrefs on every call and overwrites the cached field, so the field is
    /// never the source of truth. "12345" comes back when no id has been saved.
    /// </summary>
    public static string googleId
	{
		get
        {
            _googleId = PlayerPrefs.GetString(GOOGLE_ID, "12345");
            return _googleId;
        }
        set
        {
            _googleId = value;
            PlayerPrefs.SetString(GOOGLE_ID, _googleId);
        }
	}

	static System.Action delegateGPlusLogon;

	/// <summary>
	/// Each call adds another subscription to the plugin events, so a second call would run the
	/// callbacks twice per event.
	/// </summary>
	public static void Init()
	{

        PlusPlugin.Setup();
        PlusPlugin.onConnected += OnLogonCallback;
        PlusPlugin.onConnectionFailed+=OnLogonFailed;

	}

	/// <summary>
	/// The action is kept in a static field and runs only after the whole logon chain succeeds. A
	/// later Logon call replaces it.
	/// </summary>
	public static void Logon(System.Action delegateLogon)
	{
        delegateGPlusLogon = delegateLogon;
        PlusPlugin.Login();
	}

	public static void Logout()
	{
        PlusPlugin.Logout();
        UserInfoListeners.GooglePlusLogout();
	}

    /// <summary>
    /// Only the network mask is hidden on failure. The stored logon action is not run.
    /// </summary>
    public static void OnLogonFailed(){
    NetWorkMask.Hide();
  }
  public static void OnLogonCallback()
	{
		// Continues at once if the plugin's player id already maps to a guid, or if no googleId
		// has been stored. Otherwise, confirming generates a fresh GameGlobal.Guid (new game data)
		// before logging on, and declining logs out.
		if( GameGlobal.dictionaryGoogleToGuid.ContainsKey(PlusPlugin.playerID) || googleId.Equals("12345") )
		{
			LogonWithGoogle();
		}
		else
		{
			ConfirmWindow.GetInstance().InitialWindow("You’ve changed your accounts. Logging in with a new account will create a new game data file. Do you want to continue and login?", 
			()=>{
				GameGlobal.Guid = Guid.NewGuid().ToString();
				LogonWithGoogle();
			}, 
			()=>{
				Logout();
			});
        }
	}

	static void LogonWithGoogle()
	{
		NetworkCenter.Login(() =>
		{
            NetworkCenter.BindAccount(PlusPlugin.playerID, false, () =>
			{
				NetworkCenter.InitialGameData (() => {
					// Both branches end with the listener call, the stored action and hiding the
					// mask. They differ only in whether companion friends are fetched first.
					if(NetWorkData.facebookLogin == 0){
						NetworkCenter.GetBattleCompanionFriends(true, 
						()=> {
							UserInfoListeners.GooglePlusLogon();	//local user info listener must be called first.
							if (delegateGPlusLogon != null)
							{
								delegateGPlusLogon();
							}
							NetWorkMask.Hide();

						}, true);
					}else{
						UserInfoListeners.GooglePlusLogon();	//local user info listener must be called first.
						if (delegateGPlusLogon != null)
						{
							delegateGPlusLogon();
						}
						NetWorkMask.Hide();
					}
				}, false);
			});
		}, false, false, true);
	}

	static void LogonWithoutGoogle()
    {
        NetworkCenter.Login(() =>
        {
			NetworkCenter.InitialGameData (() => {
				NetworkCenter.GetBattleCompanionFriends(true, 
				()=> {
					if (delegateGPlusLogon != null)
					{
						delegateGPlusLogon();
					}
					NetWorkMask.Hide();
				}, true);
			}, false);
		}, false, false, true);
    }
}
