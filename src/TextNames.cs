/*
 * Holds the game's fixed English UI text as members that need no instance: dialog messages, window
 * titles, button labels, and lookup arrays of names and tips. Single strings are const, so their
 * text is compiled into any code that reads them. The lists are public static arrays, so each is
 * one shared object whose entries can be reassigned at runtime and whose position is the only key.
 * Several messages are split into fragments that carry their own leading or trailing spaces, so
 * they join around a number or name without extra separators.
 */
using UnityEngine;

public class TextNames  {

	/// <summary>
	/// The constructor is empty and every member is const or static, so an instance carries no
	/// state of its own.
	/// </summary>
	public TextNames()
	{}

	public const string NETWORK_ERROR = "Network Timeout! Please check your connection.";
	public const string SERVER_MAINTENANCE = "The system is currently undergoing maintenance. Please login again later.";
	public const string NEW_PACKAGE = "Find old package in your device, uninstall old package now?";
	public const string NO_REFRESH_TASK = "You have finished all tasks and can't refresh now.";
	/// <summary>
	/// No leading space: whatever is placed before this fragment must bring its own separator, e.g.
	/// "8 " plus this gives "8 are needed to refresh tasks."
	/// </summary>
	public const string REFRESH_TASK_COST = "are needed to refresh tasks.";
	public const string CONNECT_FB_ERROR = "Unable to connect to Facebook. Please continue without logging into your account. Your game data and progress will still be saved.";
	public const string CHANGE_FB = "You鈥檝e changed your accounts. Logging in with a new account will create a new game data file. Do you want to continue and login?";
	public const string VERSION_CHECK_FAILED = "Version check failed. Try again?";
	public const string DOWNLOAD_TIPS = "You are not connected to a Wi-Fi network. Would you like to continue downloading?";

	public const string LOSE_WP_TIPS = "You will lose War Points. Are you sure?";
	public const string WEAPON_OK = "Your weapons are suitable for the next mission.";
	public const string DEVICE_OK = "Your devices are suitable for the next mission.";
	public const string FP_LACK = "You don't have enough friend points!";
	public const string GEMS_LACK = "You don't have enough Gems! Go and buy some gems now?";
	/// <summary>
	/// Ends with "Level " and a space, so appending a level number reads directly, e.g. adding 12
	/// gives "...until you've reached Level 12".
	/// </summary>
	public const string RESEARCH_TIPS = "You can't research this device until you've reached Level ";

	public const string UPDATE_NAME_TIPS = "Please enter your name. Or, you can click on the dice to find a random name.";
	public const string UPDATE_NAME_LIMITS = "Your name can include English characters and numbers. It can't exceed 20 characters in total.";
	public const string GACHA_NO_CHANCES_TIPS = "There are no rewards left! Please try it again tomorrow";
	/// <summary>
	/// Left half of a pair with REFRESH_GOODS_RIGHT_COST, and each half carries the space next to
	/// the number. With a cost of 20 between them the joined text is "Refreshing goods in the shop
	/// costs 20 gems. Do you want to continue?"
	/// </summary>
	public const string REFRESH_GOODS_LEFT_COST = "Refreshing goods in the shop costs ";
	public const string REFRESH_GOODS_RIGHT_COST = " gems. Do you want to continue?";
	public const string GET_NEW_GUN = "You've just got a new gun, will you go to have a look?";
	public const string BUY_TIPS = "Are you sure you want to buy this item?";
	/// <summary>
	/// Starts with a space so it can follow a number directly: 500 plus this gives "500 coins are
	/// needed to upgrade this item!". FULL_WP_COST_TIPS below follows the same pattern.
	/// </summary>
	public const string UPGRADE_WEAPON_TIPS = " coins are needed to upgrade this item!";
	public const string FULL_WP_COST_TIPS = " gems are needed to full your warPoint!";
	public const string NO_WEAPON_TIPS_1 = "You don't have this kind of weapon. Do you want to go to the shop to have a look?";
	public const string NO_WEAPON_TIPS_2 = "You don't have this kind of weapon yet.";
	public const string PUT_DEVICE_TIPS = "You'd better drag or click to put a device first!";
	public const string WP_FULL_TIPS = "Your War Points is full!";
	/// <summary>
	/// The 30 is literal text, not a value taken from any field, so the shown amount changes only
	/// when this string is edited; UPGRADE_APK_REWARD repeats the same figure.
	/// </summary>
	public const string GET_BIND_GEMS = "Congratulations! You've got 30 Gems.";
	public const string ENERGY_LOW = "Your energy is too low!";
	public const string PUT_DEVICE_FORBIDDEN = "You can't place a device here! ";
	public const string TITLE_LEVEL_UP = "Title Level Up! ";
	public const string REFUEL_LACK = "Insufficient Refuel Points!";
	public const string RESEARCH_OK = "Research complete!";
	public const string UPGRADE_OK = "Upgrade complete!";
	public const string BACK_MISSION_TIPS = "You can't enter a mission until you've finished the tutorial.";
	/// <summary>
	/// Spaces on both sides let a name go before and a level after: CASINO plus this plus 5 gives
	/// "Casino will open after you reach Level 5".
	/// </summary>
	public const string BUILDING_OPEN_TIPS = " will open after you reach Level ";
	public const string SOLD_OUT_TIPS = "That item is sold out!";
	public const string SELECT_ITEM = "Select the item you want to buy first.";
	public const string PURCHASE_SUCCESS = "Item Purchase Successful!";

	public const string UPGRADE_APK_REWARD = "APK upgrade game success,you get 30 Gems!";

	public const string QUIT_TIPS = "Are you sure you want to quit?";
	public const string REGIST_TIPS =  "You need to register first!";

	public const string SALE_GUN = "You will get the following rewards";
	public const string BIND_TIPS = "Login with Facebook or Google+ to save your game data. You'll be able to play on different devices and the first time you login you can claim the following bonuses.";

	 public const string EXCHANGE_TEXT = "Would you like to exchange the items below?";
	 /// <summary>
	 /// The '&amp;' is an ordinary character in the string with no meaning in C#, so any split into
	 /// separate lines can only come from code that reads it. The 3 chances and 10 gems are fixed
	 /// text. REVIVE_TIPS_LEFT and FAIL_MISSION_TIPS_ARRAY also use '&amp;'.
	 /// </summary>
	 public const string ADD_WARPOINT_TEXT = "You have 3 free chances to fuel up your War Points everyday.&You can spend 10 gems to fuel up your War Points!";
	 /// <summary>
	 /// Pairs with REVIVE_TIPS_RIGHT around a gem cost: with 15 in between, the second sentence
	 /// reads "Or you can use 15 gems to be revived directly."
	 /// </summary>
	 public const string REVIVE_TIPS_LEFT = "You have 3 free chances to revive yourself. &Or you can use ";
	 public const string REVIVE_TIPS_RIGHT = " gems to be revived directly.";
	 public const string NO_COMRADES_TIPS = "No comrades found. Still connecting ... ";
	 public const string RATE_WINDOW_TEXT = "Please rate Zombie Evil 2 on Google Play and help us improve the game!";
	 public const string SKILL_UNLOCK_TIPS = "Sir, I've restored some of the armored vehicle's systems. Now you have the ability to stop zombies dead in their tracks. You can try it out during battle. It can be found on your skills panel.";
	 public const string TITLE_CONDITION = "Obtain new titles by completing missions or making purchases.";
	 public const string INPUT_NAME_TIPS = "Enter your name below";
	 public const string LOGIN_BIND_TEXT = "Login with Facebook or Google+ to save your progress";
	 public const string CHOOSE_METHOD = "Choose your class";
	 /// <summary>
	 /// Four entries at indices 0 to 3; an index outside that range throws
	 /// IndexOutOfRangeException, and reordering the entries changes what every index refers to.
	 /// </summary>
	 public static string[] GUN_CAREGORY_ARRAY = new string[]{"MachineGun", "FlameGun", "GrenadeGun", "LaserGun"};
	 /// <summary>
	 /// Three reasons a revive can be refused, indices 0 to 2; the counts inside the sentences are
	 /// fixed text.
	 /// </summary>
	 public static string[] REVIVE_FAILED_ARRAY = new string[]{"You can revive by share only when you have binded by facebook.", "You only have 3 free chances to revive yourself everyday.", "Your can only revive once in one battle."};
	 public const string DOWNLOAD_COMMON_ASSETS = "Loading common assets";
	 public const string LOGON = "Logging on...";
	 public const string GET_GAME_DATA = "Get game data";
	 public const string CHECK_UPDATE = "Checking for updates";
	 public const string CHECK_RESOURCES_UPDATE = "Checking for resource updates";
	 public const string CHECK_USA_ASSETS = "Checking USA assets";
	 public const string CHECK_RUSSIA_ASSETS = "Checking Russia assets";

	 public const string REFRESH_SHOP_TIME_TEXT = "Refresh Time left: ";

	 public const string TITLE_REWARD_GOT = "reward got";
	 public const string TITLE_ITEM_GOT = "item got";
	 public const string TITLE_GACHA_GOT = "you've won";
	 public const string TITLE_LOGIN_BONUS = "login bonus";
	 public const string TITLE_LOGON = "login";
	 public const string TITLE_TITLE = "title";

	 public const string TITLE_SETTINGS = "settings";
	 public const string TITLE_HELP = "help";
	 public const string TITLE_NOTICE = "notice";
	 public const string TITLE_TICKETS = "tickets";
	 public const string TITLE_GEMS = "gems";
	 public const string TITLE_TASK = "daily tasks";
	 public const string TITLE_ADD_WP = "add warpoint";

	 public const string UPGRADE = "upgrade";
	 public const string RESEARCH = "research";
	 public const string TITLE_CONTINUE = "continue";
	 /// <summary>
	 /// TITLE_DES_ARRAY is aligned to these four names by position: index 1, "Mechanic", matches
	 /// the description that starts "Mechanic is vital", so both arrays must be reordered or
	 /// extended together.
	 /// </summary>
	 public static string[] TITLE_NAME_ARRAY = new string[]{"Soldier", "Mechanic", "Researcher", "Doctor"};
	 public static string[] TITLE_DES_ARRAY = new string[]{"Killing zombies and protecting the base are your primary duties.", "Mechanic is vital in the fight against the zombies.", "Researcher is one of the most powerful weapons we have against the zombie threat.", "Heal your friends while fighting your enemies."};
	 /// <summary>
	 /// Two tips; the second numbers its points and separates them with '&amp;', like
	 /// ADD_WARPOINT_TEXT.
	 /// </summary>
	 public static string[] FAIL_MISSION_TIPS_ARRAY = new string[]{"Sir, you can go back to previous missions to collect more coins and accumulate experience.", "1. You're free to choose to enter any mission. &2. Even though they're the same levels, entering them at different times means that there may be a few new surprises. "};
	 public static string[] MATERIAL_GET_ARRAY = new string[]{"Get in LA, Washington.", "Get in Moscow, St. Petersburg.", "Get in Yekaterinburg, Detroit, Novosibirsk. ", "Get in Yekaterinburg, Detroit, Novosibirsk."};
	 public const string ZOMBIE_ATTACK = "Attack";
	 public const string ZOMBIE_HP = "Hit Point";
	 public const string ZOMBIE_SPEED = "Speed";

	 public const string TITLE_INFORMATION = "information";

	/// <summary>
	/// Seven city names. By their content, MAP_SERIES_1_ARRAY to MAP_SERIES_7_ARRAY list places in
	/// these cities in the same order, so series n matches index n - 1 here: MAP_SERIES_4_ARRAY
	/// (Georgetown, Lincoln Memorial) goes with index 3, "Washington".
	/// </summary>
	public static string[] MAP_SERIES_ARRAY = new string[]{"LA", "Moscow", "Yekaterinburg", "Washington", " Detroit", "St. Petersburg", "Novosibirsk"};
	 /// <summary>
	 /// Each of the seven series arrays holds seven place names, indices 0 to 6.
	 /// </summary>
	 public static string[] MAP_SERIES_1_ARRAY = new string[]{"Downtown", "Hollywood", "Mojave", "Echo Park", "Santa Monica", "Union Station", "Edwards"};
	 public static string[] MAP_SERIES_2_ARRAY = new string[]{"Red Square", "Gorky Park", "Arbat", "DKhimki Forest", "Garden Ring", "Kursky Station", "Kuskovo Park"};
	 public static string[] MAP_SERIES_3_ARRAY = new string[]{"National Park", "Yeltsina Street", "Circus", "Ural Forest", "Deer Streams", "Kirov Square ", "Main Station"};
	 public static string[] MAP_SERIES_4_ARRAY = new string[]{"Georgetown", "President's Park", "The Yards", "M Street", "Columbia Road", "Lincoln Memorial", "Union Station"};
	 public static string[] MAP_SERIES_5_ARRAY = new string[]{"Hart Plaza", "8 Mile Road", "Palmer Park", "Belle Isle", "Midtown", "Westland", "Lake Erie"};
	 public static string[] MAP_SERIES_6_ARRAY = new string[]{"Lake Ladoga", "Field of Mars", "Kupchino", "Moskovsky Station", "Nevsky Prospect", "Alexander Garden", "Ring Road"};
	 public static string[] MAP_SERIES_7_ARRAY = new string[]{"Lenin Square", "Nautilus", "Central Park", "Highway", "Krasny Avenue", "Station", "Zorge Street"};

	 /// <summary>
	 /// The run of spaces is part of the text and leaves a blank gap between the label and the
	 /// parenthesized reminder.
	 /// </summary>
	 public const string GAME_ID = "Game ID:                      (Remember your Game ID)";

	 /// <summary>
	 /// Four weather warnings, each naming what it hampers: sandstorm for Machine Guns, mist for
	 /// Laser Guns, rain for Flame Guns, snow for device cost. This order differs from
	 /// GUN_CAREGORY_ARRAY, where FlameGun is index 1 and LaserGun index 3, so the two arrays can't
	 /// share an index.
	 /// </summary>
	 public static string[] WEATHER_TIPS_ARRAY = new string[]{"According to the weather satellite, a fierce sandstorm is going to hit the area! It鈥檚 going to limit visibility and make aiming Machine Guns more difficult.", "Our weather satellite shows a light mist rolling into the area which will have a detrimental effect on Laser Guns.", "Our weather satellite indicates that some light rain is on its way to this area. It shouldn't cause too much trouble, but it does mean that your Flame Guns won't work at 100%.", "Our weather satellite has picked up snow clouds moving into the area. The weather conditions will increase the cost of deploying devices. "};
	 /// <summary>
	 /// Twenty independent tips; none refers to another by position, so entries can be added or
	 /// reordered without breaking the others.
	 /// </summary>
	 public static string[] LOADING_TIPS_ARRAY = new string[]{"Can't pass the mission? Upgrade your firepower and devices.", "Some missions require you to switch weapons quickly to kill all the zombies. ", "Select a suitable friend to take into battle. Their help will have a big effect. ", "Pay attention to the cooldown period of your skills. ", "Each weapon has four different qualities,represented by different colors: White, Green, Purple and Orange.", "To research devices, you must have the right materials. ", "Every day, you have one free chance to play at the Casino.", "Almost every item can appear in the shop. Check in at the shop regularly!", "Gems, Coins, Crystals and Friend Points can be exchanged at the shop. ", "Upgrading weapons at the armory can be expensive, but it's both very effective and permanent.", " You can sell any weapons that you no longer need for coins and crystals.", "Turn on the sound effects to enjoy a totally immersive experience. ", "Login with Facebook to get more friends to join you in battle.  Your game will always be saved.", "In battle, pay attention to zombies with special abilities. They're the most dangerous!", "The more you fight, the more rewards you'll receive.", "The shop will sometimes sell promotional items at a big discount!", "Login every day to claim consecutive login rewards of coins and gems.", "Remember that if you lose a battle, you won't receive any rewards!", "To achieve victory, you need both skill and bravery!", "Keep an eye on the Zombie Evil Facebook page for more tips and community information."};

	 public const string FIRE_POWER_TEXT = "Firepower  (MAX)";
	 /// <summary>
	 /// Five upper-case role names at indices 0 to 4.
	 /// </summary>
	 public static string[] PERSON_TYPE_ARRAY = new string[]{"COMMANDER", "SCIENTIST", "SHOPGIRL", "SERGEANT", "CASINOGIRL"};
	 /// <summary>
	 /// Same five labels, in the same order, as the constants DAMAGE through SPECIALITY below; the
	 /// array gives access by index, the constants by name, and editing one does not change the
	 /// other.
	 /// </summary>
	 public static string[] GUN_PRO_ARRAY = new string[]{"Damage", "Fire Rate", "Clip Size", "Reload Rate", "Speciality"};

	 public const string DAMAGE = "Damage";
	 public const string FIRE_RATE = "Fire Rate";
	 public const string CLIP_SIZE = "Clip Size";
	 public const string RELOAD_RATE = "Reload Rate";
	 public const string SPECIALITY = "Speciality";

	 public const string DAMAGE_DES = "The damage caused by one shot.";
	 /// <summary>
	 /// Where a _2 variant exists it describes the same stat in terms of energy (maximum energy,
	 /// regeneration per second), while _1 speaks of shots and reloads.
	 /// </summary>
	 public const string FIRERATE_DES_1 = "The speed with which a weapon can fire.";
	 public const string CLIPSIZE_DES_1 = "The number of shots that can be fired without reloading.";
	 public const string CLIPSIZE_DES_2 = "The maximum amount of energy can be fired.";
	 public const string RELOAD_DES_1 = "The time needed to reload in seconds.";
	 public const string RELOAD_DES_2 = "Energy regeneration value per second.";
	 /// <summary>
	 /// Each SPECIAL_DES text names a different speciality effect: double-damage chance, attack
	 /// range, or laser width.
	 /// </summary>
	 public const string SPECIAL_DES_1 = "Increased chance of inflicting double damage!";
	 public const string SPECIAL_DES_2 = "Increased attacking range.";
	 public const string SPECIAL_DES_4 = "The width of the laser will increase.";

	 /// <summary>
	 /// Four fragments ending in "by " so an amount can follow, e.g. entry 0 plus "20%" gives
	 /// "Increases all weapons's firing rates by 20%". Index 3, HP regeneration, lines up with the
	 /// Doctor at index 3 of TITLE_NAME_ARRAY.
	 /// </summary>
	 public static string[] TITLE_SKILL_DES_1_ARRAY = new string[]{"Increases all weapons's firing rates by ", "Reduces all skills's cooldown times by ", "Increases your Refuel Point upper limit by ", "Regenerates hero's HP by "};
	 /// <summary>
	 /// Full sentences, unlike the fragments above, in four matching positions.
	 /// </summary>
	 public static string[] TITLE_SKILL_DES_2_ARRAY = new string[]{"Use your communicator to increase your firing rate by 100%.", "Use your communicator to call in drones that will help you in battle.", "Use your communicator to reduce devices' cooldown time and regenerate devices' HP.", "Use your communicator to regenerate your HP."};

	 public const string RECOMMEND_TEXT = "Recommended: ";
	 /// <summary>
	 /// FIRE_POWER and STARS_TEXT are padded on both sides so they sit next to numbers:
	 /// RECOMMEND_TEXT plus 300 plus FIRE_POWER gives "Recommended: 300 Firepower ".
	 /// </summary>
	 public const string FIRE_POWER = " Firepower ";
	 public const string STARS_TEXT = " stars ";
	 public const string EXCHANGE = "Exchange ";
	 /// <summary>
	 /// No leading space, so a preceding value needs its own, as in "5 " plus this; the 3 seconds
	 /// is fixed text.
	 /// </summary>
	 public const string POINTS_SECONDS = "points every 3 seconds.";
	 /// <summary>
	 /// EXCHANGE plus "Gems" plus FOR_TEXT plus "Coins" gives "Exchange Gems for Coins"; all spaces
	 /// come from the fragments.
	 /// </summary>
	 public const string FOR_TEXT = " for ";
	 public const string MY_FRIENDS = "My friends";
	 public const string INVITED_TEXT = "invited";
	 public const string RATE_NOW = "RATE NOW";
	 public const string LATER = "LATER";
	 public const string REMIND_ME = "DON'T REMIND ME";
	 public const string RATE_FOR_US = "RATE FOR US";

	 public const string INCREASE_TO = "increased to";
	 public const string WARPOINT_FILLED_UP = "War Points Filled Up";
	 public const string LEVELUP_REWARDS = "REWARDS";
	 /// <summary>
	 /// Twelve labels at indices 0 to 11 with repeats: "Firing Rate" at 1 and 4, "Life" at 8 and
	 /// 11. A label therefore can't be turned back into a unique index; Array.IndexOf on "Life"
	 /// returns 8 even for a value stored at 11.
	 /// </summary>
	 public static string[] PROPERTY_STRING_LIST = new string[]{"Damage", "Firing Rate", "Clip Size", "Reload Time", "Firing Rate", "War Points", "Attack Speed", "Distance", "Life","Attack","Frequency","Life"};

	 public const string ATTENTION = "ATTENTION!";
	 public const string WEATHER_TITLE = "Our Weather";
	 public const string GET_MORE_FRIENDS = "Login with Facebook to get more friends";

	 public const string GEMS = "Gems";
	 public const string CRYSTALS = "Crystals";
	 public const string COINS = "Coins";
	 public const string TICKETS = "Tickets";
	 public const string FRIEND_POINTS = "Friend Points";
	 public const string WAR_POINTS = "War Points";
	 public const string REFUEL_POINTS = "Refuel Points";
	 public const string HEALTH_POINTS = "Health Points";
	 /// <summary>
	 /// Leading space and closing period, so each follows a number to end a sentence: 3 plus
	 /// TEXT_SECONDS gives "3 seconds."
	 /// </summary>
	 public const string TEXT_SECONDS = " seconds.";
	 public const string TEXT_POINTS = " points.";
	 /// <summary>
	 /// Button and tag labels are stored in lower case; any other casing is not part of this text.
	 /// </summary>
	 public const string GO_BUTTON = "go";
	 public const string CONFIRM_BUTTON = "confirm";
	 public const string EQUIP_BUTTON = "equip";
	 public const string GUEST_BUTTON = "guest";
	 public const string EQUIPPED_TAG = "equipped";
	 public const string OK_BUTTON = "ok";
	 public const string FREE_ADD_BUTTON = "free add";
	 public const string CHECK_BUTTON = "check";
	 public const string NOTIFICATION_BUTTON = "notification";
	 public const string QUIT_BUTTON = "quit";
	 public const string RATE_BUTTON = "rate";
	 public const string GOT_BUTTON = "got";
	 public const string OWNED_BUTTON = "owned";
	 public const string BASE_BUTTON = "base";
	 public const string NEXT_BUTTON = "next";
	 public const string RETRY_BUTTON = "retry";
	 public const string START_BUTTON = "start";
	 public const string BUY_BUTTON = "buy";
	 public const string FREE_BUTTON = "free";
	 public const string FREE_GEMS = "free gems";
	 public const string MISSION = "mission";
	 public const string CASINO = "Casino";
	 public const string LABORATORY = "Laboratory";
	 public const string ORDNANCE = "Ordnance";
	 public const string SHOP = "Shop";
	 public const string CONNECTED_BT = "connected";
	 public const string DISCONNECTED_BT = "disconnected";
	 public const string INVITE_BUTTON = "invite";
	 public const string FRIENDS_BUTTON = "friends";
	 public const string GET_REWARD_BT = "get reward";
	 public const string SALE_BUTTON = "sell";
	 public const string SOLD_OUT_BUTTON = "sold out";
	 public const string ADD_WARPOINT_BT = "add WarPoint";
	 public const string LIKE_BUTTON = "like";

	 public const string FRONTLINE = "Frontline";
}
