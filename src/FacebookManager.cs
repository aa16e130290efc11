using System.Collections.Generic;
using System.Collections;
using System;
using System.IO;
using Facebook;
using UnityEngine;
using com.lantevan.Friend;
using Dest.Math;
using com.lantevan.http;

/// <summary>
/// Singleton that signs in with Facebook, loads the player's name, avatar and friends, and handles
/// feed sharing, invites and canvas payments.
/// </summary>
public class FacebookManager : MonoBehaviour
{
	private const string FACEBOOK_ID = "facebookid";
	
	private static FacebookManager _instance;
	
	private string _facebookId;
	
	public event Action delegateFBLogonFailed;
	
	public bool IncludeFeedProperties;
	
	// For Feed Dialog
	public string FeedToId = string.Empty;
	public string FeedLink = "https://fanpage.example/";
	public string FeedLinkName = "Zombie Evil 2";
	public string FeedLinkCaption = "An amazing game!";
	public string FeedLinkDescription = "Zombie Evil 2 has finally arrived! The hit zombie shoot em up returns with more action than ever!";
	public string FeedPicture = string.Empty;
	public string FeedMediaSource = string.Empty;
	public string FeedActionName = string.Empty;
	public string FeedActionLink = string.Empty;
	public string FeedReference = string.Empty;
	private Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();
	
	public static FacebookManager instance
    {
        get
        {
            // Looked up lazily: an existing scene object is reused, and a new GameObject is
            // created only when none exists.
            if (_instance == null)
            {
                var instances = FindSceneObjectsOfType(typeof(FacebookManager));

                if (instances.Length == 0)
                {
                    var go = new GameObject("FacebookManager");
                    _instance = go.AddComponent<FacebookManager>();
                }
                else if (instances.Length == 1)
                {
                    _instance = instances[0] as FacebookManager;
                }
                else if (instances.Length > 1)
                {
                    // Extra copies from index 1 on are destroyed so later calls all reach the same
                    // component as instances[0].
                    for (var i = 1; i < instances.Length; i++)
                    {
                        Destroy(instances[i]);
                    }

                    _instance = instances[0] as FacebookManager;
                }
            }

            return _instance;
        }
    }
	
	
	private Action OnFBGetFriends;
	private Action OnFBLogon;
	bool _init;
	bool _logonTimeout;
	float _logonStartTime;
	string directoryPath;
	
	private void Awake()
	{
	}
	
	private void OnDestroy()
	{
		// Clears the static reference so the next access to instance finds or creates a live
		// object instead of holding a destroyed one.
		_instance = null;
	}
	
	public void Init()
	{
		Debug.LogError("time start:  " + Time.time);
		FB.Init(delegate() 
		{
			FB.PublishInstall(delegate(FBResult result)
			{
				Debug.LogError("facebook publish ok:  ");
			});
			Debug.LogError("facebook init ok:  " + Time.time);
		},
		null,
		null);
	}
	
	/// <summary>
	/// Starts the login flow and a 30-second watchdog; if FB.Init has not completed by then, a late
	/// OnInitComplete is ignored until the player tries again.
	/// </summary>
	public void FBInit()
	{
		_logonStartTime = Time.time;
		_logonTimeout = false;
		FB.Init(OnInitComplete, OnHideUnity);
		
		StartCoroutine("facebookLogonTimeoutCheck");
	}
	
	IEnumerator facebookLogonTimeoutCheck()
	{
		// Polls once a second until 30 seconds have passed since _logonStartTime; the init result
		// is checked only after that.
		while (Time.time - _logonStartTime <= 30)
		{			
			yield return new WaitForSeconds(1);
		}

		// _init is set by OnInitComplete, so still being false here means init did not finish
		// within the window.
		if (!_init)
		{
			_logonTimeout = true;

			//Only do this popup on the Start Scene
			if (SceneController.currentScene == SceneState.START)
			{
				// Both buttons have the same effect: login is marked off and delegateFBLogonFailed
				// is raised.
				ConfirmWindow.GetInstance().InitialWindow("Unable to connect to Facebook. Please continue without logging into your account. Your game data and progress will still be saved.", delegate()
															{
																//Continue without logging in
																NetWorkData.facebookLogin = 0;
																
																//Callback
																if(delegateFBLogonFailed != null) delegateFBLogonFailed();
															},
															delegate()
															{
																//Try again
																NetWorkData.facebookLogin = 0;
																
																//Callback
																if(delegateFBLogonFailed != null) delegateFBLogonFailed();
															});
			}
		}
	}

	public string facebookId
	{
		get
		{
			// Always read back from PlayerPrefs, so the value survives restarts; "12345" is what
			// is returned when no id has been saved.
			_facebookId = PlayerPrefs.GetString(FACEBOOK_ID, "12345");
			
			return _facebookId;
		}
				
		set
		{
			_facebookId = value;
			
			PlayerPrefs.SetString(FACEBOOK_ID, _facebookId);
		}
		
	}
	
	public void OnInitComplete()
	{
		Debug.LogError("facebook init over");

		// Once the watchdog has fired, a late init is dropped so the player who chose to continue
		// offline is not logged in.
		if (_logonTimeout)
			return;
		
		_init = true;
		
		if(!FB.IsLoggedIn)
		{
			// Requests the email and publish_actions permissions; LoginCallback then checks
			// FB.IsLoggedIn, because the result may be a refusal.
			FB.Login("email,publish_actions", LoginCallback);
		}
		else
		{
			LoginCallback();
		}

	}
	
	public void OnHideUnity(bool isGameShown)
	{
		
		Debug.Log("on hide unity:   " + isGameShown);
	}
	
	public void FBLogin(Action delegateBindFBCallback)
	{
		if(SceneController.currentScene != SceneState.START){

			NetWorkMask.GetInstance().Show();
		}
		
		// Only one pending callback is kept; a second call before the first finishes replaces it.
		OnFBLogon = delegateBindFBCallback;
		if(!_init)
		{
			FBInit();
		}
		else
		{
			FB.Login("email,publish_actions", LoginCallback);
		}
	}
	
	private void LoginCallback(FBResult result = null)
	{
		Log.Error ("zombieevil facebook callback:  " + FB.IsLoggedIn);
		
		NetWorkMask.Hide ();

		if(FB.IsLoggedIn)
		{
			// A known Facebook user, or a stored id still equal to the "12345" default, keeps the
			// current game data; any other case is treated as an account switch.
			if(GameGlobal.dictionaryFBtoGuid.ContainsKey(FB.UserId) || facebookId.Equals("12345"))//not newplayer
			{
				
				if(SceneController.currentScene != SceneState.START){
					
					NetWorkMask.GetInstance().Show();
				}
				Log.Error("=========facebook =========login");
				// Order matters: server login, then Facebook info (friends bound or updated), then
				// game data, then battle companions; OnFBLogon runs only after all of them.
				NetworkCenter.Login(
					delegate()
					{
						Log.Error("=========facebook =========get fb info");
					GetFBInfo(delegate()
					          {
						Log.Error("=========facebook =========InitialGameData");
						NetworkCenter.InitialGameData(delegate()
						                              {
							Log.Error("=========facebook =========GetBattleCompanionFriends");
							NetworkCenter.GetBattleCompanionFriends(true, delegate()
							                                        {
								if(OnFBLogon != null)
									OnFBLogon();
								NetWorkMask.Hide();
							},false,true);
						},false);	
					});
				},false,true,true);
				
			}
			else{
				// Accepting the switch gives the player a new Guid before logging in, so the new
				// account gets its own game data file.
				ConfirmWindow.GetInstance().InitialWindow("You’ve changed your accounts. Logging in with a new account will create a new game data file. Do you want to continue and login?", delegate()
                                          {
						if(SceneController.currentScene != SceneState.START){
							
							NetWorkMask.GetInstance().Show();
							
						}
						GameGlobal.Guid = System.Guid.NewGuid().ToString();
						
						NetworkCenter.Login(delegate()
						                    {
							GetFBInfo(delegate()
							          {
								NetworkCenter.InitialGameData(delegate()
								                              {
									NetworkCenter.GetBattleCompanionFriends(true, delegate()
									                                        {
										if(OnFBLogon != null)
											OnFBLogon();
										NetWorkMask.Hide();
									},false,true);
								},false);
							});
						},false,true,true);
						
                                          },
                                          delegate()
                                          {
					// Declining continues as a non-Facebook login and skips GetFBInfo. This only
					// runs on the Start scene, so the inner checks below always hold and the mask
					// is not shown.
					if(SceneController.currentScene == SceneState.START)
					{
						//Only do this popup on the Start Scene
						if (SceneController.currentScene == SceneState.START)
						{
							if(SceneController.currentScene != SceneState.START){
								NetWorkMask.GetInstance().Show();
							}
							NetWorkData.facebookLogin = 0;
							NetworkCenter.Login(delegate()
							                    {
								NetworkCenter.InitialGameData(delegate()
								                              {
									NetworkCenter.GetBattleCompanionFriends(true, delegate()
									                                        {
										if(OnFBLogon != null)
											OnFBLogon();
										NetWorkMask.Hide();
									},false,false);
								},false);
							},true,false,true);
						}
					}
				});
			}
			
		}
		else
		{
			//Continue to play game
			NetWorkData.facebookLogin = 0;
			NetWorkMask.Hide ();
			
			//Only do this popup on the Start Scene
			if (SceneController.currentScene == SceneState.START)
			{
				ConfirmWindow.GetInstance().InitialWindow("Unable to connect to Facebook. Please continue without logging into your account. Your game data and progress will still be saved.", delegate()
                                          {
														//Continue without logging in
														
														//Callback
														if (delegateFBLogonFailed != null) 
															delegateFBLogonFailed();
                                          },
                                          delegate()
										  {
														//Try again
														
														//Callback
														if (delegateFBLogonFailed != null) 
															delegateFBLogonFailed();
														});
				}
			}
		}
	
	/// <summary>
	/// Starts three independent requests (avatar, name, friends) with no ordering between them; the
	/// callback fires only from the friends path.
	/// </summary>
	public void GetFBInfo(Action delegateBindFBCallback)
	{
		OnFBGetFriends = delegateBindFBCallback;
		
		StartCoroutine("GetFBImage");
		
		FB.API("me?fields=name", HttpMethod.GET, GetNameCallback);
		FB.API("me/friends?fields=installed,picture,name", HttpMethod.GET, GetFriendsCallback);
		
	}
	
	private void GetFriendsCallback(FBResult result)
	{
		Debug.LogError("facebook callback:  " + result.Text);
		var resp = LitJson.JsonMapper.ToObject(result.Text );
		// An error reply has no "data": it reads as no friends, so the login goes on.
		LitJson.JsonData friends = ((IDictionary)resp).Contains("data") ? resp["data"] : LitJson.JsonMapper.ToObject("[]");
		// The friend list is rebuilt from scratch each time; the three lists stay parallel, with
		// entry i of each describing the same friend.
		NetWorkData.UpdateFBFriends = new RequestUpdateFBFriends();
		NetWorkData.UpdateFBFriends.ImageUrls = new List<string>();
		NetWorkData.UpdateFBFriends.NickNames = new List<string>();
		NetWorkData.UpdateFBFriends.FbIDs = new List<string>();
		for(int i = 0; i < friends.Count; i++)
		{
			NetWorkData.UpdateFBFriends.ImageUrls.Add(GetPictureUrl(friends[i]["picture"]));
			NetWorkData.UpdateFBFriends.FbIDs.Add(friends[i]["id"].ToString());
			NetWorkData.UpdateFBFriends.NickNames.Add(friends[i]["name"].ToString());
		}
		// While not yet logged in with Facebook (facebookLogin 0), the account is bound first;
		// after that, only the friend list is refreshed.
		if(NetWorkData.facebookLogin == 0)
		{
			Debug.LogError("bindaccount start");
			NetworkCenter.BindAccount(FB.UserId, true, delegate()
			{
				Debug.LogError("bindaccount callback" + (OnFBGetFriends==null));
				if(OnFBGetFriends != null)
					OnFBGetFriends();
			});
		}
		else
		{
			NetworkCenter.UpdateFBFriends(delegate()
			{
				if(OnFBGetFriends != null)
					OnFBGetFriends();
			});
		}
	}
	
	public void GetPictures(Action GetPictureBack = null)
	{
		directoryPath = Application.persistentDataPath + "/Cache/Facebook";
		Debug.Log("facebook directroyPath:   " + directoryPath);
		if(!Directory.Exists(directoryPath))
		{
			Debug.Log("facebook create directroypath");
			Directory.CreateDirectory(directoryPath);
		}
		StartCoroutine(GetWWWpicture(GetPictureBack));
	}
	
	private IEnumerator GetFBImage()
	{
		directoryPath = Application.persistentDataPath + "/Cache/Facebook";
		Debug.Log("facebook directroyPath:   " + directoryPath);
		StorageManager.ExistOrCreateDirAbsolutely(directoryPath);
		
		string filePath = directoryPath + "/" + FB.UserId + ".jpg";
		Debug.Log("facebook gulili directroypath:   " + filePath);
		string url = "https://graph.facebook.com/" + FB.UserId + "/picture?width=120&height=120";
		
		UserInformation.imageURL = url;
		WWW picture;
		if(!File.Exists(filePath))
		{
			picture = new WWW(url);
			yield return picture;
			// The file is named .jpg but its content is PNG-encoded.
			File.WriteAllBytes(filePath, picture.texture.EncodeToPNG());
			TextureRegion textRegion = new TextureRegion();
			textRegion.Init(picture.texture,ShaderAssetManager.Load("TransColorZGreater", typeof(Shader))as Shader);
			
			NetWorkData.FBImage = textRegion.texture;
		}
		else
		{
			string tempUrl = "file://" + filePath;
            Debug.Log("facebook get picture:   2 start");
			picture = new WWW(tempUrl);
            Debug.Log("facebook get picture:   2 end");
			yield return picture;
			TextureRegion textRegion = ScriptableObject.CreateInstance<TextureRegion>();
			Debug.Log("facebook shader is null:   " + (Shader.Find("Lantevan2D/UnlitTransparentVertexColor")==null));
			textRegion.Init(picture.texture,ShaderAssetManager.Load("TransColorZGreater", typeof(Shader))as Shader);
			
			NetWorkData.FBImage = textRegion.texture;
		}
		
	}

	private IEnumerator GetWWWpicture(Action getPicturesBack = null)
	{
		for(int i =0;i < NetWorkData.BattleCompanionFriends.Count;i++)
		{
			if(NetWorkData.BattleCompanionFriends[i].info.ImageUrl != null)
			{
				string filePath = directoryPath + "/" + NetWorkData.BattleCompanionFriends[i].info.UserId + ".jpg";
				string url = NetWorkData.BattleCompanionFriends[i].info.ImageUrl;
				WWW picture;
				// An uncached avatar is downloaded and written to disk, so later runs take the
				// local branch.
				if(!File.Exists(filePath) && !url.EndsWith("gif"))
				{
					picture = new WWW(url);
					yield return picture;
					File.WriteAllBytes(filePath, picture.texture.EncodeToPNG());
					TextureRegion textRegion = new TextureRegion();
					textRegion.Init(picture.texture, ShaderAssetManager.Load("TransColorZGreater", typeof(Shader))as Shader, ShaderAssetManager.Load("UnlitTransparentVertexColor", typeof(Shader))as Shader);
					
					NetWorkData.BattleCompanionFriends[i].facebookImage = textRegion;
				}
				// An uncached gif is not loaded at all; the friend keeps the default image.
				else if(File.Exists(filePath))
				{
					picture = new WWW("file://" + filePath);
					yield return picture;
					TextureRegion textRegion = ScriptableObject.CreateInstance<TextureRegion>();
					textRegion.Init(picture.texture,ShaderAssetManager.Load("TransColorZGreater", typeof(Shader))as Shader, ShaderAssetManager.Load("UnlitTransparentVertexColor", typeof(Shader))as Shader);
					
					NetWorkData.BattleCompanionFriends[i].facebookImage = textRegion;
				}
			}	
		}
		NetWorkData.facebookLogin = 1;
	
		UserInfoListeners.ChangeUserinfo();
		if(getPicturesBack != null)
			getPicturesBack();
	}

	private string GetPictureUrl(LitJson.JsonData jsonData)
	{
		// Facebook nests the picture as {"data":{"url":...}}, so the url is read from inside
		// "data".
		return jsonData["data"]["url"].ToString();
	}
	private void GetNameCallback(FBResult result)
	{
		LitJson.JsonData resp = LitJson.JsonMapper.ToObject(result.Text );
		// An error reply has no "name"; the name is then left as it was.
		if (!((IDictionary)resp).Contains("name"))
			return;
		Debug.LogError("facebook name:  " + resp["name"].ToString());
		NetWorkData.FBName = resp["name"].ToString();
	}
	

	private void ApiCallback(FBResult result)
	{
		NetWorkData.FBImage = result.Texture;
	}
	
	public void FBLogout()
	{
		FB.Logout();
		UserInfoListeners.LogouFB();
	}
	
	public void FBPublishInstall()
	{
		FB.PublishInstall(PublishComplete);
	}
	
	private static void PublishComplete(FBResult result)
	{
		Debug.Log("publish response: " + result.Text);
	}
	
	public void FBShare()
	{
		Debug.Log("facebook share");
		
		Dictionary<string, string[]> feedProperties = null;
        if (IncludeFeedProperties)
        {
            feedProperties = FeedProperties;
        }
        FB.Feed(
            toId: FeedToId,
            link: FeedLink,
            linkName: FeedLinkName,
            linkCaption: FeedLinkCaption,
            linkDescription: FeedLinkDescription,
			picture: FeedPicture,
            mediaSource: FeedMediaSource,
            actionName: FeedActionName,
            actionLink: FeedActionLink,
            reference: FeedReference,
            properties: feedProperties,
            callback: ShareCallBack
        );
	}
	
	private void ShareCallBack(FBResult response = null)
	{
		Debug.Log("share facebook" + response.Text);
		// Success is detected by the response text carrying an "id" or "post_id" key (the posted
		// story id); anything else ends the revive attempt without reviving.
		if(response.Text.Contains("\"id\"") || response.Text.Contains("\"post_id\""))//success
		{
            DataAnalysis.ShareRevive();
            
			GamingUIControler.Revive();
			GameFlag.hasRevivedByShare = true;
                        
            // A successful share uses up one of the player's remaining share revives.
            UserInformation.shareTimes--;
        }
        else
        {
            GameFlag.duringRevive = false; 
        }
    }

	
	///invite friends
    public void FBInvite()
    {
		Debug.Log("facebook invite");
		
		FB.AppRequest("come play zombie online", null, string.Empty, null, null, string.Empty, string.Empty, InviteCallback);
        
    }
	
	private void InviteCallback(FBResult response)
	{
		Debug.Log("facebook invite callback:   " + response.Text);
	}
    
	//pay item 
	public void FBPay()
	{
		FB.Canvas.Pay(
            "YOUR_PRODUCT_URL",  // product
            "purchaseitem",      // action
            2,                   // quantity
            null, null,
            null, null, null,
		delegate(FBResult response) {
                Debug.Log("facebook FBPay:   " + response.Text);// handle payoff, which could be a success or error
                // For more details visit
            // https://developers.facebook.com/docs/payments/canvas/#checkout and
                // https://developers.facebook.com/docs/payments/canvas/client/#payfunction
            });	}
	
	public void FBGetImage()
	{
	}
    
}
