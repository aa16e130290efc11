// Stand-in for the game server's stored player: one record per guid, kept in memory.
using System.Collections.Generic;
using com.lantevan.logon;
using com.lantevan.shop;
using com.lantevan.userinfo;

namespace GameServer
{
    /// <summary>
    /// What the server knows of one player. A new record is a new account: level 1, a few coins
    /// and gems, the starting machine gun equipped, full war points, the tutorial at its start.
    /// </summary>
    public class PlayerRecord
    {
        public int userId;
        public string guid;
        public string fbId;
        public string googleId;
        public List<string> fbFriends = new List<string>();
        public List<int> invitedFriends = new List<int>();
        public List<int> friends = new List<int>();
        public string nickName = "Player";
        public int defaultImage;

        public int level = 1;
        public int exp;
        public int coins = 1000;
        public int diamond = 20;
        public int upgradeStones;
        public int tickets = 1;
        public int friendPoints;
        public int warPoint;
        /// <summary>
        /// Server time (seconds) the war points were last counted up to.
        /// </summary>
        public float wpTime;
        public int[] weaponLevel = new int[20];

        public List<int> gunList = new List<int>();
        public List<int> gunsUID = new List<int>();
        public List<int> gunsLevel = new List<int>();
        public List<int> gunsQuality = new List<int>();
        public int nextGunUid = 1;
        public int[] equipedGuns = new int[] { -1, -1, -1, -1 };

        public Dictionary<int, List<int>> devices = new Dictionary<int, List<int>>();
        public Dictionary<int, int> normalMaterial = new Dictionary<int, int>();
        public List<int> keyMaterial = new List<int>();
        public List<Title> titles = new List<Title>();
        public int currentTitle = -1;

        public int series = 1;
        public int chapter = 1;
        public int taskIndex = 1;
        /// <summary>
        /// The last stage won for the first time.
        /// </summary>
        public int clearedTask;
        public int tutorialStep = 1;

        public int logonDay;
        /// <summary>
        /// The server day of the last data load.
        /// </summary>
        public int logonDate = -1;
        public int shareTimes = 3;
        public bool bindRewarded;
        public bool upgradeRewarded;

        public List<DailyTask> dailyTasks = new List<DailyTask>();
        public int taskDraws;
        public List<Commodity> shop = new List<Commodity>();
        public int shopRefreshes;
        public float shopTime;
        public List<Commodity> gacha = new List<Commodity>();
        public int gachaLeft = 14;
        public bool hasFreeGacha = true;

        public PlayerRecord(int userId, string guid, float now)
        {
            this.userId = userId;
            this.guid = guid;
            warPoint = FullWP;
            wpTime = now;
            shopTime = now;
            AddGun(1101, 0);
            equipedGuns[0] = gunsUID[0];
            for (int i = 0; i < 4; i++)
            {
                Title title = new Title();
                title.Id = i;
                title.Level = 0;
                title.CurrExp = 0;
                title.NeedExp = 100;
                titles.Add(title);
            }
        }

        public int FullWP
        {
            get { return 29 + level; }
        }

        public int HitPoint
        {
            get { return 301 + (level - 1) * 1143 / 100; }
        }

        public int RefulePoint
        {
            get { return 30 + (level - 1) / 2; }
        }

        public int LevelExp
        {
            get { return 100 * level; }
        }

        public int AddGun(int id, int quality)
        {
            int uid = nextGunUid++;
            gunList.Add(id);
            gunsUID.Add(uid);
            gunsLevel.Add(0);
            gunsQuality.Add(quality);
            return uid;
        }

        public UserStatus Status()
        {
            UserStatus status = new UserStatus();
            status.Coins = coins;
            status.Diamond = diamond;
            status.UpgradeStones = upgradeStones;
            status.Tickets = tickets;
            status.FriendPoints = friendPoints;
            status.WarPoint = warPoint;
            return status;
        }
    }
}
