using System;
using System.Collections.Generic;
using com.lantevan.battle;
using com.lantevan.common;
using com.lantevan.device;
using com.lantevan.Friend;
using com.lantevan.gun;
using com.lantevan.logon;
using com.lantevan.mission;
using com.lantevan.shop;
using com.lantevan.userinfo;
using com.lantevan.zeo.service;
using FLConnector.ClientAPI;
using Thrift.Protocol;
using UnityEngine;

/// <summary>
/// The game's client of its server: each call sends its Thrift request through the IClient,
/// applies the reply where the game expects it applied and then calls back (on success only,
/// unless the callback reads the result itself).
/// </summary>
public class NetworkCenter
{
    private static IClient _client = new GameServer.GameClient();

    public static void Connect()
    {
        if (!_client.hasConnected())
        {
            _client.connect(null, null);
        }
    }

    public static void DisConnect()
    {
        _client.disconnect();
    }

    /// <summary>
    /// Connects again if the connection was lost and logs the known user in again; false if there
    /// is still no connection.
    /// </summary>
    public static bool ConnectServerAndLogin()
    {
        if (!_client.hasConnected())
        {
            Connect();
            if (UserInformation.userID != 0)
            {
                Login(null, NetWorkData.facebookLogin == 0 && NetWorkData.googleLogin == 0, NetWorkData.facebookLogin == 1, false);
            }
        }
        return _client.hasConnected();
    }

    /// <summary>
    /// Asks the version service for the client and resource versions; the reply says whether an
    /// update is needed and whether it is forced.
    /// </summary>
    public static void CheckVersion(int checkCount, Action<HttpClient.VersionResponse> onDone)
    {
        HttpClient.CheckVersion(checkCount, (response) =>
        {
            if (response != null)
            {
                AssetDownLoadControl.needUpdateForce = response.needUpdateForce;
            }
            onDone(response);
        });
    }

    #region account
    /// <summary>
    /// Logs this device's guid in as a guest, or with the Facebook or Google+ id.
    /// </summary>
    public static void Login(Action callBack, bool isGuest, bool isFacebook, bool showMask)
    {
        RequestLogon request = new RequestLogon();
        request.Guid = GameGlobal.Guid;
        request.LogonType = (int)(isGuest ? LogonType.guset : isFacebook ? LogonType.facebook : LogonType.google);
        if (isFacebook)
        {
            request.FbId = FB.UserId;
        }
        else if (!isGuest)
        {
            request.GoogleId = PlusPlugin.playerID;
        }
        Connect();
        _client.sendLogon((uint)ServiceIDs.Logon, request, (message, status) =>
        {
            ResponseLogon response = (ResponseLogon)message;
            UserInformation.userID = response.UserId;
            GameGlobal.FeedbackId = response.UserId;
            _client.setUserID((uint)response.UserId);
            Call(callBack);
        }, null);
    }

    public static void UpdateName(string nickName, int imageIndex, Action callBack)
    {
        RequestUpdateName request = new RequestUpdateName();
        request.UserId = UserInformation.userID;
        request.NickName = nickName;
        request.DefaultImage = imageIndex;
        Send<ResponseResult>(ServiceIDs.RequestUpdateName, request, (response) =>
        {
            if (response.Result)
            {
                UserInformation.nickName = nickName;
                UserInformation.defaultImageIndex = imageIndex;
                Call(callBack);
            }
        });
    }

    /// <summary>
    /// Loads the player's whole game data into UserInformation, the server's prices into
    /// ConstantData, the equipped guns, the tutorial step and the mission progress.
    /// </summary>
    public static void InitialGameData(Action callBack, bool showMask)
    {
        RequestInit request = new RequestInit();
        request.UserId = UserInformation.userID;
        Send<ResponseUserInit>(ServiceIDs.RequestInit, request, (info) =>
        {
            ConstantData.GenerateServerData(info);
            UserInformation.nickName = info.NickName;
            UserInformation.defaultImageIndex = info.DefaultImage;
            UserInformation.level = info.Level;
            UserInformation.experience = info.Exp;
            UserInformation.currLevelExp = info.CurrLevelExp;
            UserInformation.SetResource(info.Status);
            UserInformation.fullWP = info.FullWP;
            UserInformation.refulePoint = info.RefulePoint;
            UserInformation.hitPoint = info.HitPoint;
            for (int i = 0; i < info.WeaponLevel.Count && i < 20; i++)
            {
                UserInformation.weaponLevel[i / 5, i % 5] = info.WeaponLevel[i];
            }
            UserInformation.gunList = info.GunList;
            UserInformation.gunsUID = info.GunsUID;
            UserInformation.gunsLevel = info.GunsLevel;
            UserInformation.gunsQuality = info.GunsQuality;
            for (int i = 0; i < 4; i++)
            {
                GameGlobal.currentGunsUId[i] = i < info.EquipedGuns.Count ? info.EquipedGuns[i] : -1;
            }
            UserInformation.deviceList = info.Devices;
            UserInformation.materialNormal = info.NormalMaterial;
            UserInformation.materialKey = info.KeyMaterial;
            UserInformation.titleList = info.TitleList;
            UserInformation.currentTitle = info.TitleList.Find(t => t.Id == info.CurrentTitle);
            UserInformation.logonDay = info.LogonDay;
            UserInformation.logonLevel = info.LogonLevel;
            UserInformation.hasGetBonus = info.HasGetBonus;
            UserInformation.shareTimes = info.ShareTimes;
            UserInformation.carryTimes = info.CarryTimes;
            UserInformation.isPaidUser = info.IsPaidUser;
            UserInformation.hasFreeTickets = info.HasFreeTickets;
            MissionData.initialMainMissionData(info.Mission);
            TutorialsControler.SetStep(info.TutorialStep);
            Call(callBack);
        });
    }

    /// <summary>
    /// Binds the Facebook or Google+ id to the account and keeps it with the guid on the device.
    /// </summary>
    public static void BindAccount(string accountId, bool isFacebook, Action callBack)
    {
        RequestBindAccount request = new RequestBindAccount();
        request.UserId = UserInformation.userID;
        request.BindType = isFacebook ? BindType.Facebook : BindType.GooglePlus;
        request.AccountId = accountId;
        Send<ResponseResult>(0, request, (response) =>
        {
            if (!response.Result)
            {
                return;
            }
            if (isFacebook)
            {
                StorageManager.SaveFBID(accountId + "," + GameGlobal.Guid);
            }
            else
            {
                StorageManager.SaveGoogleID(accountId + "," + GameGlobal.Guid);
                NetWorkData.googleLogin = 1;
            }
            Call(callBack);
            UserInformation.SetResource(response.Status);
        });
    }

    /// <summary>
    /// Sends the Facebook friends FacebookManager put in NetWorkData.UpdateFBFriends.
    /// </summary>
    public static void UpdateFBFriends(Action callBack)
    {
        RequestUpdateFBFriends request = NetWorkData.UpdateFBFriends ?? new RequestUpdateFBFriends();
        request.UserId = UserInformation.userID;
        Send<ResponseResult>(ServiceIDs.Friend, request, (response) =>
        {
            if (response.Result)
            {
                Call(callBack);
            }
        });
    }

    /// <summary>
    /// Fills the battle companion lists; with loadFacebookPictures, the friends' Facebook pictures
    /// are loaded before the callback.
    /// </summary>
    public static void GetBattleCompanionFriends(bool showMask = false, Action callBack = null, bool refreshStrangers = false, bool loadFacebookPictures = false)
    {
        RequestBattleCompanion request = new RequestBattleCompanion();
        request.UserId = UserInformation.userID;
        Send<ResponseBattleCompanion>(ServiceIDs.Friend, request, (response) =>
        {
            NetWorkData.BattleCompanionFriends = ToFriends(response.Friends);
            NetWorkData.BattleCompanionStrangers = ToFriends(response.Strangers);
            NetWorkData.RefreshCurrentCompanionFriends();
            if (loadFacebookPictures && FacebookManager.instance != null)
            {
                FacebookManager.instance.GetPictures(callBack);
            }
            else
            {
                Call(callBack);
            }
        });
    }

    static List<Friend> ToFriends(List<FriendInfo> infos)
    {
        List<Friend> friends = new List<Friend>();
        foreach (FriendInfo info in infos ?? new List<FriendInfo>())
        {
            Friend friend = new Friend();
            friend.info = info;
            friend.facebookImageUrl = info.ImageUrl;
            friends.Add(friend);
        }
        return friends;
    }

    /// <summary>
    /// Makes the player a friend of the user; the next companion list shows him among the friends.
    /// </summary>
    public static void AddFriend(int friendId)
    {
        RequestFriendOperation request = new RequestFriendOperation();
        request.UserId = UserInformation.userID;
        request.Operation = FriendOperation.AddFriend;
        request.FriendId = friendId;
        Send<ResponseResult>(ServiceIDs.Friend, request, null);
    }

    /// <summary>
    /// Loads the running activities and notice pages and applies the activities' bonuses.
    /// </summary>
    public static void GetEventData()
    {
        RequestEventData request = new RequestEventData();
        request.UserId = UserInformation.userID;
        Send<ResponseEventData>(0, request, (response) =>
        {
            NoticeAndActivityData.activityList = response.ActivityList ?? new List<Activity>();
            NoticeAndActivityData.baseUrl = response.BaseUrl;
            NoticeAndActivityData.noticesUrl = response.NoticesUrl;
            NoticeAndActivityData.helpUrl = response.HelpUrl;
            NoticeAndActivityData.SetActivityData();
        });
    }

    public static void UpdateTutorial(int step)
    {
        RequestUpdateTutorial request = new RequestUpdateTutorial();
        request.UserId = UserInformation.userID;
        request.Step = step;
        SendInfo(request);
    }
    #endregion

    #region war points and battle
    /// <summary>
    /// Reads the war points, or refills them for gems (FullWP) or for a watched ad (FullWPFree);
    /// the callers take the points and the gems themselves.
    /// </summary>
    public static void UpdateWP(UpdateWPType type, Action<ResponseUpdateWP> callBack)
    {
        RequestUpdateWP request = new RequestUpdateWP();
        request.UserId = UserInformation.userID;
        request.Type = type;
        Send<ResponseUpdateWP>(ServiceIDs.RequestUpdateWP, request, (response) =>
        {
            if (response.Result && callBack != null)
            {
                callBack(response);
            }
        });
    }

    public static void AddGemsForUpgrade(RequestType type, ReasonType reason, int amount, Action callBack)
    {
        RequestUpdateResource request = new RequestUpdateResource();
        request.UserId = UserInformation.userID;
        request.Type = type;
        request.Reason = reason;
        request.Amount = amount;
        Send<ResponseResult>(ServiceIDs.RequestUpdateDiamond, request, (response) =>
        {
            if (response.Result)
            {
                UserInformation.SetResource(response.Status);
                Call(callBack);
            }
        });
    }

    public static void RequestGoBattle(int taskId, int partnerId, Action<ResponseGoBattle> callBack)
    {
        RequestGoBattle request = new RequestGoBattle();
        request.UserId = UserInformation.userID;
        request.TaskId = taskId;
        request.PartnerId = partnerId;
        Send<ResponseGoBattle>(0, request, (response) =>
        {
            if (response.Result)
            {
                callBack(response);
            }
        });
    }

    /// <summary>
    /// Reports a won battle; the caller takes the experience, coins, stones and materials.
    /// </summary>
    public static void RequestWinBattle(int taskId, int coins, int boxes, int killAmount, int score, bool fullLife, Action<ResponseWinBattle> callBack)
    {
        RequestWinBattle request = new RequestWinBattle();
        request.UserId = UserInformation.userID;
        request.TaskId = taskId;
        request.Coins = coins;
        request.Boxes = boxes;
        request.KillAmount = killAmount;
        request.Score = score;
        request.FullLife = fullLife;
        Send<ResponseWinBattle>(0, request, callBack);
    }

    /// <summary>
    /// Revives the hero for gems; the gems are taken here.
    /// </summary>
    public static void RequestRevive(int gems, Action callBack)
    {
        RequestRevive request = new RequestRevive();
        request.UserId = UserInformation.userID;
        request.Gems = gems;
        Send<ResponseResult>(0, request, (response) =>
        {
            if (response.Result)
            {
                UserInformation.SetResource(response.Status);
                Call(callBack);
            }
        });
    }

    public static void GetMissionData(Action<ResponseMissionData> callBack)
    {
        RequestMissionData request = new RequestMissionData();
        request.UserId = UserInformation.userID;
        Send<ResponseMissionData>(0, request, callBack);
    }
    #endregion

    #region shop
    /// <summary>
    /// Calls back when the reply holds the part asked for (a refresh the player cannot pay holds none).
    /// </summary>
    public static void GetShopData(RequestShopType type, Action<ResponseShopInfo> callBack)
    {
        RequestShopInfo request = new RequestShopInfo();
        request.UserId = UserInformation.userID;
        request.RequestType = type;
        Send<ResponseShopInfo>(0, request, (response) =>
        {
            if (response.ShopInfo != null || response.GachaInfo != null || response.DiamondsInfo != null)
            {
                callBack(response);
            }
        });
    }

    /// <summary>
    /// On success the caller credits the goods, then the currencies take the server's values
    /// (the price taken, the goods given).
    /// </summary>
    public static void BuyCommodity(int commodityId, double discount, Action<ResponseBuyCommodity> callBack)
    {
        RequestBuyCommodity request = new RequestBuyCommodity();
        request.UserId = UserInformation.userID;
        request.CommodityId = commodityId;
        request.Discount = (int)Math.Round(discount * 100);
        Send<ResponseBuyCommodity>(ServiceIDs.RequestBuyGoods, request, (response) =>
        {
            if (response.Result)
            {
                callBack(response);
                UserInformation.SetResource(response.UserStatus);
            }
        });
    }

    /// <summary>
    /// The caller adds the tickets and takes the gems once the reward is shown.
    /// </summary>
    public static void BuyTickets(int amount, Action callBack)
    {
        RequestBuyTickets request = new RequestBuyTickets();
        request.UserId = UserInformation.userID;
        request.Amount = amount;
        Send<ResponseResult>(0, request, (response) =>
        {
            if (response.Result)
            {
                Call(callBack);
            }
        });
    }

    /// <summary>
    /// The callback reads the result and credits the prize itself.
    /// </summary>
    public static void RequestGacha(Action<RspOnGacha> callBack)
    {
        RequestOnGacha request = new RequestOnGacha();
        request.UserId = UserInformation.userID;
        Send<RspOnGacha>(0, request, callBack);
    }
    #endregion

    #region daily tasks
    public static void RequestGetTaskReward(short taskId, Action<ResponseGetReward> callBack)
    {
        RequestGetReward request = new RequestGetReward();
        request.Uid = UserInformation.userID;
        request.TaskID = taskId;
        Send<ResponseGetReward>(0, request, (response) =>
        {
            if (response.Commodity != null)
            {
                callBack(response);
            }
        });
    }

    public static void GetTaskList(Action callBack)
    {
        RequestTaskList(false, callBack);
    }

    /// <summary>
    /// Draws new daily tasks; the gems are taken here.
    /// </summary>
    public static void RefreshDailyTask(Action callBack)
    {
        RequestTaskList(true, callBack);
    }

    static void RequestTaskList(bool refresh, Action callBack)
    {
        RequestTaskList request = new RequestTaskList();
        request.UserId = UserInformation.userID;
        request.Refresh = refresh;
        Send<ResponseTaskList>(ServiceIDs.RequestGetRandomTasksData, request, (response) =>
        {
            if (!response.Result)
            {
                return;
            }
            NoticeAndActivityData.dailyTaskList = response.TaskList;
            if (refresh)
            {
                UserInformation.SetResource(response.Status);
            }
            Call(callBack);
        });
    }

    public static void SubmitDailyTask(short taskId, int value, Action callBack)
    {
        RequestSubmitTask request = new RequestSubmitTask();
        request.UserId = UserInformation.userID;
        request.TaskID = taskId;
        request.Value = value;
        Send<ResponseResult>(0, request, (response) => Call(callBack));
    }
    #endregion

    #region devices, guns and titles
    /// <summary>
    /// Researches the device's next grade; the coins are taken here.
    /// </summary>
    public static void ResearchDevice(int deviceId, Action<ResponseResearchDevice> callBack)
    {
        RequestResearchDevice request = new RequestResearchDevice();
        request.UserId = UserInformation.userID;
        request.DeviceId = deviceId;
        Send<ResponseResearchDevice>(ServiceIDs.RequestUpdateDevice, request, (response) =>
        {
            if (response.Result)
            {
                UserInformation.SetResource(response.Status);
                callBack(response);
            }
        });
    }

    /// <summary>
    /// Adds a star to a researched grade; the coins and stones are taken here.
    /// </summary>
    public static void UpgradeDevice(int deviceId, DeviceUpgradeType grade, Action<ResponseUpgradeDevice> callBack)
    {
        RequestUpgradeDevice request = new RequestUpgradeDevice();
        request.UserId = UserInformation.userID;
        request.DeviceId = deviceId;
        request.Grade = grade;
        Send<ResponseUpgradeDevice>(ServiceIDs.RequestUpdateDevice, request, (response) =>
        {
            if (response.Result)
            {
                UserInformation.SetResource(response.Status);
                callBack(response);
            }
        });
    }

    public static void EquipeGun(int gunUid, int category)
    {
        RequestEquipGun request = new RequestEquipGun();
        request.UserId = UserInformation.userID;
        request.GunUid = gunUid;
        request.Category = category;
        SendInfo(request);
    }

    /// <summary>
    /// Sells a gun; the coins and stones it brings are added here, the caller drops the gun.
    /// </summary>
    public static void SaleGun(int gunUid, Action callBack)
    {
        RequestSaleGun request = new RequestSaleGun();
        request.UserId = UserInformation.userID;
        request.GunUid = gunUid;
        Send<ResponseResult>(ServiceIDs.RequestSaleGun, request, (response) =>
        {
            if (response.Result)
            {
                UserInformation.SetResource(response.Status);
                Call(callBack);
            }
        });
    }

    /// <summary>
    /// Raises a gun one level for the coins and crystal of ConstantData.gunCostData; the level and
    /// the prices are taken here.
    /// </summary>
    public static void UpgradeGun(int gunUid, Action callBack)
    {
        RequestUpgradeGun request = new RequestUpgradeGun();
        request.UserId = UserInformation.userID;
        request.GunUid = gunUid;
        Send<ResponseResult>(ServiceIDs.RequestUpdateGunProperty, request, (response) =>
        {
            if (response.Result)
            {
                int index = UserInformation.gunsUID.IndexOf(gunUid);
                if (index >= 0)
                {
                    UserInformation.gunsLevel[index]++;
                }
                UserInformation.SetResource(response.Status);
                Call(callBack);
            }
        });
    }

    public static void EquipeTitle(int titleId)
    {
        RequestEquipTitle request = new RequestEquipTitle();
        request.UserId = UserInformation.userID;
        request.TitleId = titleId;
        SendInfo(request);
    }
    #endregion

    /// <summary>
    /// Sends a request (through the servlet of its ServiceIDs value, 0 for none) and hands the
    /// reply on.
    /// </summary>
    static void Send<T>(ServiceIDs servlet, TBase request, Action<T> onReply) where T : TBase
    {
        Connect();
        onMessage handler = (message, status) =>
        {
            if (onReply != null)
            {
                onReply((T)message);
            }
        };
        if (servlet == 0)
        {
            _client.sendRequest(request, handler, null);
        }
        else
        {
            _client.sendRequest((uint)servlet, request, handler, null);
        }
    }

    static void SendInfo(TBase info)
    {
        Connect();
        _client.sendInfo(info);
    }

    static void Call(Action callBack)
    {
        if (callBack != null)
        {
            callBack();
        }
    }
}
