// Stand-in for the game's server: computes every reply from the player's record and the request.
using System;
using System.Collections.Generic;
using System.IO;
using com.lantevan.battle;
using com.lantevan.common;
using com.lantevan.device;
using com.lantevan.Friend;
using com.lantevan.gun;
using com.lantevan.logon;
using com.lantevan.mission;
using com.lantevan.shop;
using com.lantevan.userinfo;
using LitJson;
using Thrift.Protocol;

namespace GameServer
{
    /// <summary>
    /// Applies a request to the record of its user and answers it. A request the player cannot
    /// afford is refused (Result false, or no goods) and changes nothing. The tables are small.
    /// </summary>
    public class Server
    {
        public const int ReviveGems = 5;
        public const int RefreshShopGems = 8;
        public const int RefreshTaskGems = 8;
        public const int FullWPGems = 10;
        public const int UpgradeAPKGems = 30;
        public const int BindGems = 30;
        /// <summary>
        /// Seconds to regain one war point; seconds between free shop refreshes.
        /// </summary>
        public const int WPSeconds = 300;
        public const int ShopSeconds = 7200;

        /// <summary>
        /// Shop stock: type, sub id, amount (a gun's quality), cost type, price, discount.
        /// </summary>
        static readonly object[][] ShopTable = new object[][]
        {
            new object[] { CommodityType.Gun, 1102, 0, CostType.Coin, 800, 1.0 },
            new object[] { CommodityType.Gun, 1204, 0, CostType.Coin, 1000, 1.0 },
            new object[] { CommodityType.Gun, 1301, 1, CostType.Diamond, 120, 1.0 },
            new object[] { CommodityType.Gun, 1401, 2, CostType.Diamond, 300, 0.8 },
            new object[] { CommodityType.Coin, 9001, 5000, CostType.Diamond, 50, 1.0 },
            new object[] { CommodityType.UpgradeStone, 9003, 10, CostType.Coin, 500, 1.0 },
            new object[] { CommodityType.NormalMaterial, 4001, 3, CostType.Coin, 300, 1.0 },
            new object[] { CommodityType.NormalMaterial, 4101, 3, CostType.Coin, 300, 0.8 },
            new object[] { CommodityType.KeyMaterial, 3001, 1, CostType.Diamond, 40, 1.0 },
            new object[] { CommodityType.KeyMaterial, 3002, 1, CostType.FriendPoint, 100, 1.0 },
            new object[] { CommodityType.UpgradeStone, 9003, 5, CostType.FriendPoint, 50, 1.0 },
            new object[] { CommodityType.Gun, 1103, 1, CostType.Coin, 3000, 1.0 },
            new object[] { CommodityType.NormalMaterial, 4201, 5, CostType.Coin, 400, 1.0 },
            new object[] { CommodityType.Diamond, 9002, 10, CostType.FriendPoint, 200, 1.0 },
        };

        /// <summary>
        /// Gacha prizes: type, sub id, amount (a gun's quality).
        /// </summary>
        static readonly int[][] GachaTable = new int[][]
        {
            new int[] { (int)CommodityType.Coin, 9001, 500 }, new int[] { (int)CommodityType.Coin, 9001, 1000 },
            new int[] { (int)CommodityType.Coin, 9001, 2000 }, new int[] { (int)CommodityType.Diamond, 9002, 5 },
            new int[] { (int)CommodityType.Diamond, 9002, 20 }, new int[] { (int)CommodityType.UpgradeStone, 9003, 5 },
            new int[] { (int)CommodityType.UpgradeStone, 9003, 15 }, new int[] { (int)CommodityType.NormalMaterial, 4002, 2 },
            new int[] { (int)CommodityType.NormalMaterial, 4102, 2 }, new int[] { (int)CommodityType.NormalMaterial, 4202, 2 },
            new int[] { (int)CommodityType.KeyMaterial, 3003, 1 }, new int[] { (int)CommodityType.Ticket, 9005, 1 },
            new int[] { (int)CommodityType.Gun, 1202, 1 }, new int[] { (int)CommodityType.Gun, 1302, 2 },
        };

        /// <summary>
        /// Daily tasks: id, type, target, gun type, target value (the ids of GamingStaticData.taskData).
        /// </summary>
        static readonly int[][] TaskTable = new int[][]
        {
            new int[] { 1, 1, 0, 0, 100 }, new int[] { 2, 1, 0, 1, 80 }, new int[] { 3, 1, 0, 2, 60 },
            new int[] { 4, 1, 0, 3, 60 }, new int[] { 5, 1, 0, 4, 60 }, new int[] { 6, 1, 1, 0, 80 },
            new int[] { 7, 1, 2, 0, 20 }, new int[] { 8, 2, 0, 0, 100 },
        };

        /// <summary>
        /// Daily task rewards by reward level: type, sub id, amount.
        /// </summary>
        static readonly int[][] TaskRewardTable = new int[][]
        {
            new int[] { (int)CommodityType.Coin, 9001, 500 }, new int[] { (int)CommodityType.UpgradeStone, 9003, 5 },
            new int[] { (int)CommodityType.Diamond, 9002, 5 },
        };

        static readonly int[] TicketAmounts = new int[] { 1, 5, 8, 15 };
        static readonly int[] TicketPrices = new int[] { 30, 145, 230, 410 };
        static readonly double[] GemsRewardPercent = new double[] { 1, 1, 1, 1.3, 1.3, 1.5 };
        static readonly int[] BattleMaterials = new int[] { 4001, 4101, 4201, 4301 };

        /// <summary>
        /// How many of a thing one gem buys when a price falls short (9001 coins, 9003 crystal,
        /// 4GTT a normal material of tier TT): the rates the exchange window prices a shortfall at.
        /// </summary>
        static readonly Dictionary<int, double> ExchangeRates = new Dictionary<int, double>
        {
            { 9001, 100 }, { 9003, 0.5 },
            { 4001, 5 }, { 4002, 3 }, { 4003, 1 }, { 4004, 0.5 }, { 4101, 4 }, { 4102, 2 }, { 4103, 0.8 }, { 4104, 0.3 },
            { 4201, 2 }, { 4202, 1 }, { 4203, 0.5 }, { 4204, 0.2 }, { 4301, 2 }, { 4302, 1 }, { 4303, 0.5 }, { 4304, 0.2 },
        };

        /// <summary>
        /// Players offered as battle companions besides the user's friends; 9999 is everyone's friend.
        /// </summary>
        static readonly object[][] CompanionTable = new object[][]
        {
            new object[] { 9999, "ZEO Team", 30, 3, true },
            new object[] { 9001, "Jack", 5, 0, false },
            new object[] { 9002, "Lily", 8, 1, false },
            new object[] { 9003, "Bruce", 12, 2, false },
            new object[] { 9004, "Ada", 15, 3, false },
        };

        /// <summary>
        /// The running activities every player's event data lists: type 1 the free gacha draws, type 5
        /// the percent of its war-point cost a battle takes.
        /// </summary>
        public static List<Activity> activities = new List<Activity> { new Activity { Type = 1, Value = 1 } };

        static Dictionary<string, PlayerRecord> _byGuid = new Dictionary<string, PlayerRecord>();
        static Dictionary<int, PlayerRecord> _byUserId = new Dictionary<int, PlayerRecord>();
        static Random _random = new Random(7);

        /// <summary>
        /// The seconds the server counts time in (the engine's clock).
        /// </summary>
        static float Now
        {
            get { return UnityEngine.Time.realtimeSinceStartup; }
        }

        public static PlayerRecord GetRecord(int userId)
        {
            PlayerRecord record;
            return _byUserId.TryGetValue(userId, out record) ? record : null;
        }

        /// <summary>
        /// The reply to a request, or null for a one-way message, an unknown user or stage.
        /// </summary>
        public static TBase Handle(TBase request)
        {
            RequestLogon logon = request as RequestLogon;
            if (logon != null)
                return Logon(logon);
            PlayerRecord r = GetRecord(UserIdOf(request));
            if (r == null)
                return null;
            CountWarPoints(r);
            switch (request)
            {
                case RequestInit q: return Init(r);
                case RequestUpdateName q:
                    r.nickName = q.NickName;
                    r.defaultImage = q.DefaultImage;
                    return Result(r, true);
                case RequestBindAccount q: return Bind(r, q);
                case RequestUpdateFBFriends q:
                    r.fbFriends = q.FbIDs ?? new List<string>();
                    return Result(r, true);
                case RequestBattleCompanion q: return Companions(r);
                case RequestFriendOperation q:
                    if (q.Operation == FriendOperation.AddFriend)
                        r.friends.Add(q.FriendId);
                    return Result(r, true);
                case RequestEventData q: return EventData();
                case RequestMissionData q:
                    ResponseMissionData mission = new ResponseMissionData();
                    mission.Mission = MissionOf(r);
                    return mission;
                case RequestUpdateTutorial q:
                    r.tutorialStep = q.Step;
                    return null;
                case RequestUpdateWP q: return UpdateWP(r, q.Type);
                case RequestUpdateResource q:
                    if (q.Reason != ReasonType.update || q.Type != RequestType.Diamond || r.upgradeRewarded)
                        return Result(r, false);
                    r.upgradeRewarded = true;
                    r.diamond += Math.Min(q.Amount, UpgradeAPKGems);
                    return Result(r, true);
                case RequestGoBattle q: return GoBattle(r, q);
                case RequestWinBattle q: return WinBattle(r, q);
                case RequestRevive q: return Pay(r, CostType.Diamond, ReviveGems);
                case RequestShopInfo q: return ShopInfo(r, q.RequestType);
                case RequestBuyCommodity q: return Buy(r, q.CommodityId);
                case RequestBuyTickets q:
                    int pack = Array.IndexOf(TicketAmounts, q.Amount);
                    if (pack < 0 || r.diamond < TicketPrices[pack])
                        return Result(r, false);
                    r.diamond -= TicketPrices[pack];
                    r.tickets += q.Amount;
                    return Result(r, true);
                case RequestOnGacha q: return Gacha(r);
                case RequestTaskList q: return TaskList(r, q.Refresh);
                case RequestSubmitTask q:
                    foreach (DailyTask task in r.dailyTasks)
                    {
                        if (task.TaskID == q.TaskID)
                            task.CurrValue = Math.Min(task.TargetValue, task.CurrValue + q.Value);
                    }
                    return Result(r, true);
                case RequestGetReward q: return TaskReward(r, q.TaskID);
                case RequestResearchDevice q: return Research(r, q.DeviceId);
                case RequestUpgradeDevice q: return UpgradeDevice(r, q.DeviceId, (int)q.Grade);
                case RequestEquipGun q:
                    if (r.gunsUID.Contains(q.GunUid) && q.Category >= 0 && q.Category < 4)
                        r.equipedGuns[q.Category] = q.GunUid;
                    return null;
                case RequestSaleGun q: return SaleGun(r, q.GunUid);
                case RequestUpgradeGun q: return UpgradeGun(r, q.GunUid);
                case RequestEquipTitle q:
                    if (q.TitleId >= 0 && q.TitleId < r.titles.Count && r.titles[q.TitleId].Level > 0)
                        r.currentTitle = q.TitleId;
                    return null;
            }
            return null;
        }

        static int UserIdOf(TBase request)
        {
            System.Reflection.PropertyInfo property = request.GetType().GetProperty("UserId") ?? request.GetType().GetProperty("Uid");
            return property == null ? 0 : (int)property.GetValue(request);
        }

        /// <summary>
        /// The account the Facebook or Google+ id is bound to (the newest, if several), else the guid's,
        /// else a new one; the device's guid then points at it.
        /// </summary>
        static ResponseLogon Logon(RequestLogon q)
        {
            PlayerRecord r = new List<PlayerRecord>(_byUserId.Values).FindLast(p =>
                q.FbId != null && p.fbId == q.FbId || q.GoogleId != null && p.googleId == q.GoogleId);
            if (r == null && (q.Guid == null || !_byGuid.TryGetValue(q.Guid, out r)))
            {
                r = new PlayerRecord(10001 + _byUserId.Count, q.Guid, Now);
                FillShop(r);
                FillGacha(r);
                DrawTasks(r);
                _byUserId[r.userId] = r;
            }
            _byGuid[q.Guid ?? string.Empty] = r;
            ResponseLogon reply = new ResponseLogon();
            reply.UserId = r.userId;
            return reply;
        }

        static ResponseResult Result(PlayerRecord r, bool result)
        {
            ResponseResult reply = new ResponseResult();
            reply.Result = result;
            reply.Status = r.Status();
            return reply;
        }

        /// <summary>
        /// The first load of a server day (86400 seconds) moves the logon calendar a day on and credits
        /// that day's bonus of logon level 0; later loads that day say it was got.
        /// </summary>
        static ResponseUserInit Init(PlayerRecord r)
        {
            ResponseUserInit reply = new ResponseUserInit();
            int today = (int)(Now / 86400);
            reply.HasGetBonus = r.logonDate == today;
            if (!reply.HasGetBonus)
            {
                r.logonDate = today;
                r.logonDay = r.logonDay % 30 + 1;
                LogonBonusData bonus = GamingStaticData.logonBonus[r.logonDay];
                Give(r, ShopData.GetCommodityTypeById(bonus.bonusId), bonus.bonusId, bonus.amount);
            }
            reply.ReviveGems = ReviveGems;
            reply.RefreshShopGems = RefreshShopGems;
            reply.RefreshTaskGems = RefreshTaskGems;
            reply.FullWPGems = FullWPGems;
            reply.UpgradeAPKGems = UpgradeAPKGems;
            reply.BindGems = BindGems;
            reply.WeaponUpgradeTecCoins = new Dictionary<byte, List<int>>();
            reply.GunCostData = new Dictionary<int, ZWeaponData>();
            for (int category = 0; category < 4; category++)
            {
                reply.WeaponUpgradeTecCoins[(byte)category] = new List<int> { 500, 1000, 2000, 4000, 8000 };
                for (int n = 1; n <= 4; n++)
                    reply.GunCostData[1000 + (category + 1) * 100 + n] = GunCosts(n);
            }
            reply.DeviceCostData = new Dictionary<int, ZWeaponData>();
            reply.ReseachDevPrice = new Dictionary<int, int>();
            for (int id = 2001; id <= 2029; id++)
            {
                reply.DeviceCostData[id] = Costs(4, 300 * (id - 2000), id - 2000);
                reply.ReseachDevPrice[id] = 200 * (id - 2000);
            }
            reply.ExchangeGems = new Dictionary<int, double>(ExchangeRates);
            reply.NickName = r.nickName;
            reply.DefaultImage = r.defaultImage;
            reply.Level = r.level;
            reply.Exp = r.exp;
            reply.CurrLevelExp = r.LevelExp;
            reply.Status = r.Status();
            reply.FullWP = r.FullWP;
            reply.RefulePoint = r.RefulePoint;
            reply.HitPoint = r.HitPoint;
            reply.WeaponLevel = new List<int>(r.weaponLevel);
            reply.GunList = new List<int>(r.gunList);
            reply.GunsUID = new List<int>(r.gunsUID);
            reply.GunsLevel = new List<int>(r.gunsLevel);
            reply.GunsQuality = new List<int>(r.gunsQuality);
            reply.EquipedGuns = new List<int>(r.equipedGuns);
            reply.Devices = r.devices;
            reply.NormalMaterial = r.normalMaterial;
            reply.KeyMaterial = r.keyMaterial;
            reply.TitleList = r.titles;
            reply.CurrentTitle = r.currentTitle;
            reply.Mission = MissionOf(r);
            reply.TutorialStep = r.tutorialStep;
            reply.LogonDay = r.logonDay;
            reply.LogonLevel = 0;
            reply.ShareTimes = r.shareTimes;
            reply.CarryTimes = 0;
            reply.IsPaidUser = false;
            reply.HasFreeTickets = r.hasFreeGacha;
            return reply;
        }

        /// <summary>
        /// A gun's upgrade prices by its level; n is the last digit of its id.
        /// </summary>
        static ZWeaponData GunCosts(int n)
        {
            return Costs(10, 500 * n, 2 * n);
        }

        /// <summary>
        /// Prices for levels 0..count-1: coins and crystal grow with the level.
        /// </summary>
        static ZWeaponData Costs(int count, int coins, int crystal)
        {
            ZWeaponData data = new ZWeaponData();
            data.Coins = new Dictionary<byte, int>();
            data.Crystal = new Dictionary<byte, int>();
            for (int i = 0; i < count; i++)
            {
                data.Coins[(byte)i] = coins * (i + 1);
                data.Crystal[(byte)i] = crystal * (i + 1);
            }
            return data;
        }

        static Mission MissionOf(PlayerRecord r)
        {
            Mission mission = new Mission();
            mission.Series = r.series;
            mission.Chapter = r.chapter;
            mission.TaskIndex = r.taskIndex;
            return mission;
        }

        static ResponseResult Bind(PlayerRecord r, RequestBindAccount q)
        {
            if (q.BindType == BindType.Facebook)
                r.fbId = q.AccountId;
            else
                r.googleId = q.AccountId;
            if (!r.bindRewarded)
            {
                r.bindRewarded = true;
                r.diamond += BindGems;
            }
            return Result(r, true);
        }

        static ResponseBattleCompanion Companions(PlayerRecord r)
        {
            ResponseBattleCompanion reply = new ResponseBattleCompanion();
            reply.Friends = new List<FriendInfo>();
            reply.Strangers = new List<FriendInfo>();
            foreach (object[] row in CompanionTable)
            {
                FriendInfo info = Companion((int)row[0], (string)row[1], (int)row[2], (int)row[3], 0, null, (bool)row[4] || r.friends.Contains((int)row[0]));
                info.IsInv = r.invitedFriends.Contains(info.UserId);
                (info.IsFriend ? reply.Friends : reply.Strangers).Add(info);
            }
            foreach (PlayerRecord other in _byUserId.Values)
            {
                if (other != r && other.fbId != null && r.fbFriends.Contains(other.fbId))
                {
                    int title = other.currentTitle < 0 ? 0 : other.currentTitle;
                    FriendInfo info = Companion(other.userId, other.nickName, other.level, title, other.defaultImage,
                        "https://graph.facebook.com/" + other.fbId + "/picture", true);
                    info.IsInv = r.invitedFriends.Contains(info.UserId);
                    reply.Friends.Add(info);
                }
            }
            return reply;
        }

        static FriendInfo Companion(int userId, string name, int level, int titleId, int image, string url, bool isFriend)
        {
            FriendInfo info = new FriendInfo();
            info.UserId = userId;
            info.NickName = name;
            info.Level = level;
            info.Title = new Title();
            info.Title.Id = titleId;
            info.Title.Level = 1 + level / 10;
            info.DefaultImage = image;
            if (url != null)
                info.ImageUrl = url;
            info.IsFriend = isFriend;
            info.IsInv = false;
            return info;
        }

        static ResponseEventData EventData()
        {
            ResponseEventData reply = new ResponseEventData();
            reply.ActivityList = activities;
            reply.BaseUrl = "http://localhost/zeo";
            reply.NoticesUrl = "/Notices.htm";
            reply.HelpUrl = "/Help.htm";
            return reply;
        }

        /// <summary>
        /// Gives back one war point per WPSeconds passed, up to the full amount.
        /// </summary>
        static void CountWarPoints(PlayerRecord r)
        {
            if (r.warPoint >= r.FullWP || Now < r.wpTime)
            {
                r.wpTime = Now;
                return;
            }
            int points = (int)((Now - r.wpTime) / WPSeconds);
            r.warPoint = Math.Min(r.FullWP, r.warPoint + points);
            r.wpTime += points * WPSeconds;
        }

        static ResponseUpdateWP UpdateWP(PlayerRecord r, UpdateWPType type)
        {
            ResponseUpdateWP reply = new ResponseUpdateWP();
            reply.Result = true;
            if (type == UpdateWPType.FullWP)
            {
                reply.Result = r.diamond >= FullWPGems;
                if (reply.Result)
                {
                    r.diamond -= FullWPGems;
                    r.warPoint = r.FullWP;
                }
            }
            else if (type == UpdateWPType.FullWPFree)
            {
                r.warPoint = r.FullWP;
            }
            reply.WarPoint = r.warPoint;
            reply.LeftRefreshTime = r.warPoint >= r.FullWP ? 0 : WPSeconds - (int)(Now - r.wpTime);
            return reply;
        }

        /// <summary>
        /// A stage costs its war points times the running activity's percent, rounded up, as the
        /// client shows it; a stage the game does not ship is refused.
        /// </summary>
        static ResponseGoBattle GoBattle(PlayerRecord r, RequestGoBattle q)
        {
            JsonData stage = Stage(q.TaskId);
            Activity discount = activities.FindLast(a => a.Type == 5);
            int cost = stage == null ? 0 : (int)Math.Ceiling((int)stage["costWP"] * (discount == null ? 1f : (float)discount.Value));
            ResponseGoBattle reply = new ResponseGoBattle();
            reply.Result = stage != null && r.warPoint >= cost;
            if (reply.Result)
            {
                r.warPoint -= cost;
                FriendInfo partner = Companions(r).Friends.Find(f => f.UserId == q.PartnerId);
                if (partner == null)
                    r.friendPoints += q.PartnerId < 0 ? 0 : 10;
                else if (!partner.IsInv)
                {
                    r.friendPoints += q.PartnerId == 9999 ? 100 : 40;
                    r.invitedFriends.Add(q.PartnerId);
                }
            }
            reply.WarPoint = r.warPoint;
            return reply;
        }

        /// <summary>
        /// A win gives the stage's experience, its coins plus those picked up, a stone per two boxes
        /// and a material per box; the first win of the highest unlocked stage gives the stage's gems
        /// and opens the next, if the game ships it. No reply for a stage the game does not ship.
        /// </summary>
        static ResponseWinBattle WinBattle(PlayerRecord r, RequestWinBattle q)
        {
            JsonData stage = Stage(q.TaskId);
            if (stage == null)
                return null;
            ResponseWinBattle reply = new ResponseWinBattle();
            reply.GainExp = (int)stage["expAmount"];
            reply.GainCoins = (int)stage["coins"] + Math.Max(0, q.Coins);
            reply.CoinsAmount = 0;
            reply.UpgradeStone = Math.Max(0, q.Boxes) / 2;
            reply.GainMaterialList = new List<GainMaterial>();
            for (int i = 0; i < q.Boxes; i++)
            {
                GainMaterial material = new GainMaterial();
                material.MaterialId = BattleMaterials[i % BattleMaterials.Length];
                material.Amount = 1;
                reply.GainMaterialList.Add(material);
                r.normalMaterial[material.MaterialId] = Amount(r.normalMaterial, material.MaterialId) + 1;
            }
            r.coins += reply.GainCoins + reply.CoinsAmount;
            r.upgradeStones += reply.UpgradeStone;
            reply.TaskRewardId = 0;
            reply.RewardAmount = 0;
            if (q.TaskId == 100000 + r.series * 1000 + r.chapter * 100 + r.taskIndex && q.TaskId != r.clearedTask)
            {
                reply.TaskRewardId = 9002;
                reply.RewardAmount = (int)stage["diamonds"];
                r.diamond += reply.RewardAmount;
                r.clearedTask = q.TaskId;
                int series = r.series, chapter = r.chapter, taskIndex = r.taskIndex;
                if (++taskIndex > 6)
                {
                    taskIndex = 1;
                    if (++chapter > 7)
                    {
                        chapter = 1;
                        series++;
                    }
                }
                if (Stage(100000 + series * 1000 + chapter * 100 + taskIndex) != null)
                {
                    r.series = series;
                    r.chapter = chapter;
                    r.taskIndex = taskIndex;
                }
            }
            reply.GunUuid = 0;
            r.exp += reply.GainExp;
            reply.IsLevelUp = false;
            while (r.exp >= r.LevelExp)
            {
                r.exp -= r.LevelExp;
                r.level++;
                reply.IsLevelUp = true;
            }
            reply.CurrLevel = r.level;
            reply.CurrExp = r.exp;
            reply.CurrLevelNeedExp = r.LevelExp;
            reply.CurrLevelWp = r.FullWP;
            reply.CurrRefulePoint = r.RefulePoint;
            reply.TaskStatus = r.dailyTasks;
            return reply;
        }

        /// <summary>
        /// The stage's data as the game ships it (Data/ScripableLevel/Level_ and its id), or null.
        /// </summary>
        static JsonData Stage(int taskId)
        {
            return GameData("ScripableLevel/Level_" + taskId);
        }

        /// <summary>
        /// A file of the game's data bundle (StreamingAssets/Data/Data/, path and .json), or null.
        /// </summary>
        static JsonData GameData(string path)
        {
            string file = Path.Combine(UnityEngine.Application.streamingAssetsPath, "Data/Data/" + path + ".json");
            return File.Exists(file) ? JsonMapper.ToObject(File.ReadAllText(file)) : null;
        }

        static int Amount(Dictionary<int, int> materials, int id)
        {
            int amount;
            return materials.TryGetValue(id, out amount) ? amount : 0;
        }

        /// <summary>
        /// Takes a price if the player has it, coins and crystal he lacks paid in gems at the
        /// exchange rates; false (and nothing taken) otherwise.
        /// </summary>
        static bool TryPay(PlayerRecord r, CostType costType, int price)
        {
            switch (costType)
            {
                case CostType.Coin:
                    return TryPayOrExchange(r, new int[] { 9001, price });
                case CostType.Diamond:
                    if (r.diamond < price) return false;
                    r.diamond -= price;
                    return true;
                case CostType.UpgradeStone:
                    return TryPayOrExchange(r, new int[] { 9003, price });
                case CostType.FriendPoint:
                    if (r.friendPoints < price) return false;
                    r.friendPoints -= price;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Takes the prices (id, amount); what the player lacks of them is paid in gems at the
        /// exchange rates, as the exchange window offered it before the request was sent. False, and
        /// nothing taken, when the gems do not cover the shortfall.
        /// </summary>
        static bool TryPayOrExchange(PlayerRecord r, params int[][] prices)
        {
            double gems = 0;
            foreach (int[] price in prices)
            {
                gems += Math.Max(0, price[1] - Held(r, price[0])) / ExchangeRates[price[0]];
            }
            if (r.diamond < (int)Math.Ceiling(gems))
                return false;
            r.diamond -= (int)Math.Ceiling(gems);
            foreach (int[] price in prices)
            {
                int taken = Math.Min(price[1], Held(r, price[0]));
                if (price[0] == 9001)
                    r.coins -= taken;
                else if (price[0] == 9003)
                    r.upgradeStones -= taken;
                else
                    r.normalMaterial[price[0]] = Amount(r.normalMaterial, price[0]) - taken;
            }
            return true;
        }

        static int Held(PlayerRecord r, int id)
        {
            return id == 9001 ? r.coins : id == 9003 ? r.upgradeStones : Amount(r.normalMaterial, id);
        }

        static ResponseResult Pay(PlayerRecord r, CostType costType, int price)
        {
            return Result(r, TryPay(r, costType, price));
        }

        /// <summary>
        /// Credits goods to the record; returns the new gun's uid for a gun, else 0.
        /// </summary>
        static int Give(PlayerRecord r, CommodityType type, int subId, int amount)
        {
            switch (type)
            {
                case CommodityType.Coin: r.coins += amount; break;
                case CommodityType.Diamond: r.diamond += amount; break;
                case CommodityType.UpgradeStone: r.upgradeStones += amount; break;
                case CommodityType.Ticket: r.tickets += amount; break;
                case CommodityType.NormalMaterial: r.normalMaterial[subId] = Amount(r.normalMaterial, subId) + amount; break;
                case CommodityType.KeyMaterial:
                    if (!r.keyMaterial.Contains(subId))
                        r.keyMaterial.Add(subId);
                    break;
                case CommodityType.Title:
                    Title title = r.titles[subId % 10 - 1];
                    title.Level = Math.Max(1, title.Level);
                    break;
                case CommodityType.Gun: return r.AddGun(subId, amount);
            }
            return 0;
        }

        static Commodity NewCommodity(int id, CommodityType type, int subId, int amount)
        {
            Commodity commodity = new Commodity();
            commodity.Id = id;
            commodity.CommodityType = type;
            commodity.SubId = subId;
            commodity.Amount = amount;
            commodity.CostType = CostType.Coin;
            commodity.Price = 0;
            commodity.Discount = 1.0;
            commodity.IsRecommend = false;
            commodity.SoldOut = false;
            commodity.GunUid = 0;
            return commodity;
        }

        /// <summary>
        /// Twelve goods from the shop table, starting further along at each refresh.
        /// </summary>
        static void FillShop(PlayerRecord r)
        {
            r.shop.Clear();
            for (int i = 0; i < 12; i++)
            {
                int row = (i + r.shopRefreshes * 2) % ShopTable.Length;
                object[] goods = ShopTable[row];
                Commodity commodity = NewCommodity(row + 1, (CommodityType)goods[0], (int)goods[1], (int)goods[2]);
                commodity.CostType = (CostType)goods[3];
                commodity.Price = (int)goods[4];
                commodity.Discount = (double)goods[5];
                commodity.IsRecommend = commodity.Discount < 1;
                r.shop.Add(commodity);
            }
            r.shopTime = Now;
        }

        static void FillGacha(PlayerRecord r)
        {
            for (int i = 0; i < GachaTable.Length; i++)
                r.gacha.Add(NewCommodity(100 + i, (CommodityType)GachaTable[i][0], GachaTable[i][1], GachaTable[i][2]));
        }

        static ResponseShopInfo ShopInfo(PlayerRecord r, RequestShopType type)
        {
            ResponseShopInfo reply = new ResponseShopInfo();
            reply.RequestType = type;
            if (type == RequestShopType.GachaInfo)
            {
                reply.GachaInfo = new GachaInformation();
                reply.GachaInfo.Rewards = r.gacha;
                reply.GachaInfo.LeftCount = (byte)r.gachaLeft;
                reply.GachaInfo.HasFree = r.hasFreeGacha;
                return reply;
            }
            if (type == RequestShopType.DiamondsInfo)
            {
                reply.DiamondsInfo = new DiamondsInfo();
                reply.DiamondsInfo.RewardPercent = new List<double>(GemsRewardPercent);
                return reply;
            }
            if (type == RequestShopType.UpdateShopInfo)
            {
                if (!TryPay(r, CostType.Diamond, RefreshShopGems))
                    return reply;
                r.shopRefreshes++;
                FillShop(r);
            }
            else if (Now - r.shopTime >= ShopSeconds)
            {
                r.shopRefreshes++;
                FillShop(r);
            }
            reply.ShopInfo = new ShopInformation();
            reply.ShopInfo.CommodityList = r.shop;
            reply.ShopInfo.RefreshTimeLeft = ShopSeconds - (int)(Now - r.shopTime);
            return reply;
        }

        /// <summary>
        /// The price is the commodity's price times its discount, rounded up, in its cost type.
        /// </summary>
        static ResponseBuyCommodity Buy(PlayerRecord r, int commodityId)
        {
            ResponseBuyCommodity reply = new ResponseBuyCommodity();
            Commodity goods = r.shop.Find(c => c.Id == commodityId);
            reply.Result = goods != null && !goods.SoldOut
                && TryPay(r, goods.CostType, (int)Math.Ceiling(goods.Price * goods.Discount));
            reply.GunUid = 0;
            if (reply.Result)
            {
                reply.GunUid = Give(r, goods.CommodityType, goods.SubId, goods.Amount);
                goods.SoldOut = true;
            }
            reply.UserStatus = r.Status();
            return reply;
        }

        /// <summary>
        /// One draw costs a ticket, or the day's free draw, and wins a prize not yet won.
        /// </summary>
        static RspOnGacha Gacha(PlayerRecord r)
        {
            RspOnGacha reply = new RspOnGacha();
            List<int> left = new List<int>();
            for (int i = 0; i < r.gacha.Count; i++)
            {
                if (!r.gacha[i].SoldOut)
                    left.Add(i);
            }
            reply.Result = r.gachaLeft > 0 && left.Count > 0 && (r.hasFreeGacha || r.tickets > 0);
            if (reply.Result)
            {
                if (r.hasFreeGacha)
                    r.hasFreeGacha = false;
                else
                    r.tickets--;
                int index = left[_random.Next(left.Count)];
                Commodity prize = r.gacha[index];
                prize.SoldOut = true;
                r.gachaLeft--;
                reply.Index = index;
                reply.Reward = prize;
                reply.GunUuid = Give(r, prize.CommodityType, prize.SubId, prize.Amount);
            }
            reply.Tickets = r.tickets;
            reply.LeftCount = r.gachaLeft;
            return reply;
        }

        /// <summary>
        /// Three tasks from the task table, further along at each draw.
        /// </summary>
        static void DrawTasks(PlayerRecord r)
        {
            r.dailyTasks = new List<DailyTask>();
            for (int i = 0; i < 3; i++)
            {
                int[] row = TaskTable[(r.taskDraws * 3 + i) % TaskTable.Length];
                DailyTask task = new DailyTask();
                task.TaskID = (short)row[0];
                task.Type = (com.lantevan.logon.TaskType)row[1];
                task.Target = row[2];
                task.GunType = row[3];
                task.TargetValue = row[4];
                task.CurrValue = 0;
                task.GotRewards = false;
                task.RewardLevel = i;
                r.dailyTasks.Add(task);
            }
            r.taskDraws++;
        }

        static ResponseTaskList TaskList(PlayerRecord r, bool refresh)
        {
            ResponseTaskList reply = new ResponseTaskList();
            reply.Result = true;
            if (refresh)
            {
                reply.Result = r.dailyTasks.Exists(t => t.CurrValue < t.TargetValue) && TryPay(r, CostType.Diamond, RefreshTaskGems);
                if (reply.Result)
                    DrawTasks(r);
            }
            reply.TaskList = r.dailyTasks;
            reply.Status = r.Status();
            return reply;
        }

        static ResponseGetReward TaskReward(PlayerRecord r, short taskId)
        {
            ResponseGetReward reply = new ResponseGetReward();
            DailyTask task = r.dailyTasks.Find(t => t.TaskID == taskId);
            if (task == null || task.GotRewards || task.CurrValue < task.TargetValue)
                return reply;
            task.GotRewards = true;
            int[] row = TaskRewardTable[Math.Min(task.RewardLevel, TaskRewardTable.Length - 1)];
            reply.Commodity = NewCommodity(row[1], (CommodityType)row[0], row[1], row[2]);
            reply.Commodity.GunUid = Give(r, reply.Commodity.CommodityType, row[1], row[2]);
            return reply;
        }

        /// <summary>
        /// The next grade of a device costs its research price in coins and the grade's normal
        /// materials; the first grade needs the device's key material (device 20NN, key 30NN).
        /// </summary>
        static ResponseResearchDevice Research(PlayerRecord r, int deviceId)
        {
            ResponseResearchDevice reply = new ResponseResearchDevice();
            List<int> grades;
            if (!r.devices.TryGetValue(deviceId, out grades))
                grades = new List<int>();
            List<int[]> prices = grades.Count < 3 ? ResearchMaterials(deviceId, grades.Count + 1) : null;
            if (prices != null)
                prices.Add(new int[] { 9001, 200 * (deviceId - 2000) });
            reply.Result = deviceId >= 2001 && deviceId <= 2029 && prices != null
                && (grades.Count > 0 || r.keyMaterial.Contains(deviceId + 1000))
                && TryPayOrExchange(r, prices.ToArray());
            if (reply.Result)
            {
                grades.Add(0);
                r.devices[deviceId] = grades;
            }
            reply.Devices = r.devices;
            reply.NormalMaterial = r.normalMaterial;
            reply.Status = r.Status();
            return reply;
        }

        /// <summary>
        /// The normal materials (id, amount) researching a grade takes, as the device's data lists
        /// them; null for a device or grade that has none.
        /// </summary>
        static List<int[]> ResearchMaterials(int deviceId, int grade)
        {
            JsonData data = GameData("ObstacleData/DeviceData_" + deviceId + "_" + grade);
            if (data == null)
                return null;
            List<int[]> materials = new List<int[]>();
            for (int i = 0; i < data["needMaterialID"].Count; i++)
                materials.Add(new int[] { (int)data["needMaterialID"][i], (int)data["needMaterialAmount"][i] });
            return materials;
        }

        /// <summary>
        /// A star (up to 5) on a researched grade costs the device's coins and crystal for that grade.
        /// </summary>
        static ResponseUpgradeDevice UpgradeDevice(PlayerRecord r, int deviceId, int grade)
        {
            ResponseUpgradeDevice reply = new ResponseUpgradeDevice();
            List<int> grades;
            int n = deviceId - 2000;
            reply.Result = r.devices.TryGetValue(deviceId, out grades) && grade >= 1 && grade <= grades.Count
                && grades[grade - 1] < 5 && TryPayOrExchange(r, new int[] { 9001, 300 * n * (grade + 1) }, new int[] { 9003, n * (grade + 1) });
            if (reply.Result)
            {
                grades[grade - 1]++;
            }
            reply.Devices = r.devices;
            reply.Status = r.Status();
            return reply;
        }

        /// <summary>
        /// A gun's next level (up to 10) costs the coins and crystal of its level in GunCostData.
        /// </summary>
        static ResponseResult UpgradeGun(PlayerRecord r, int uid)
        {
            int index = r.gunsUID.IndexOf(uid);
            if (index < 0 || r.gunsLevel[index] >= 9)
                return Result(r, false);
            ZWeaponData costs = GunCosts(r.gunList[index] % 100);
            byte level = (byte)r.gunsLevel[index];
            if (!TryPayOrExchange(r, new int[] { 9001, costs.Coins[level] }, new int[] { 9003, costs.Crystal[level] }))
                return Result(r, false);
            r.gunsLevel[index]++;
            return Result(r, true);
        }

        /// <summary>
        /// A gun sells for 500 coins per level plus 2000 per quality, and two stones per level; the
        /// last gun of the player and an equipped gun are kept.
        /// </summary>
        static ResponseResult SaleGun(PlayerRecord r, int uid)
        {
            int index = r.gunsUID.IndexOf(uid);
            if (index < 0 || r.gunList.Count == 1 || Array.IndexOf(r.equipedGuns, uid) >= 0)
                return Result(r, false);
            r.coins += (r.gunsLevel[index] + 1) * 500 + r.gunsQuality[index] * 2000;
            r.upgradeStones += 2 * (r.gunsLevel[index] + 1);
            r.gunList.RemoveAt(index);
            r.gunsUID.RemoveAt(index);
            r.gunsLevel.RemoveAt(index);
            r.gunsQuality.RemoveAt(index);
            return Result(r, true);
        }
    }
}
