/*
 * Holds a smaller set of UI messages as static string fields rather than constants, so their
 * values are read at runtime and the public ones can be reassigned by any code, changing the text
 * for every later reader.
 */
using UnityEngine;

public class TextSettings  {
	public static string NETWORK_ERROR = "Network Timeout! Please check your Network connection.";
	public static string SERVER_MAINTENANCE = "The system is currently undergoing maintenance. Please login again later.";
	public static string NEW_PACKAGE = "Find old package in your device, uninstall old package now?";
	public static string NO_REFRESH_TASK = "You have finished all tasks and can't refresh now.";
	/// <summary>
	/// The cost of 8 gems is part of the sentence, so it changes only by editing this text.
	/// </summary>
	public static string REFRESH_TASK_COST = "Use 8 gems to refresh tasks?";
	public static string CONNECT_FB_ERROR = "Unable to connect to Facebook. Please continue without logging into your account. Your game data and progress will still be saved.";
	public static string CHANGE_FB = "You’ve changed Your accounts. Logging in with a new account will create a new game data file. Do you want to continue and login?";
	public static string VERSION_CHECK_FAILED = "Version check failed. Try again?";
	public static string DOWNLOAD_TIPS = "You are not connected to a Wi-Fi network. Would you like to continue downloading?";

	/// <summary>
	/// Private fields from here on are reachable only from inside this class.
	/// </summary>
	private static string LOSE_WP_TIPS = "You will lose War Points. Are you sure?";
	private static string FP_LACK = "You don't have enough friend points!";
	private static string GEMS_LACK = "You don't have enough Gems! Go and buy some gems now?";
	private static string RESEARCH_TIPS = "You can't research this device until you've reached Level ";

	private static string UPDATE_NAME_TIPS = "Please enter your name. Or, you can click on the dice to find a random name.";
	/// <summary>
	/// Ends with "exceed " so a length can follow, e.g. 20 gives "...cannot exceed 20".
	/// </summary>
	private static string UPDATE_NAME_LIMITS = "Your name must be all English characters or numbers and its length cannot exceed " ;
	public static string QUIT_TIPS = "Are you sure you want to quit?";
}
