/*
 * Static holder for menu-scene values: update flags, a current update event and per-building level
 * counters. Next to them sit constants for device modes, update event ids 0 to 4, string keys and
 * timing numbers. Nothing here runs logic; other code reads and writes the public statics
 * directly.
 */
using UnityEngine;

public class MenuUiData
{
    public static bool updateClick = false;
    public static bool canUpdate = false;

    public const int DEVICE_NORMAL = 0;
    public const int DEVICE_UPDATE = 1;

    /// <summary>
    /// Starts at 0, the same value as UPDATE_SHOP.
    /// </summary>
    public static int updateEvent = 0;

    public const int UPDATE_SHOP = 0;
    public const int UPDATE_RESIDENCE = 1;
    public const int UPDATE_LABORATORY = 2;
    public const int UPDATE_AIRFIELD = 3;
    public const int UPDATE_ORDNANCE = 4;

    public const float initialShopTime = 100;

    public static int level = 0;

    public static int shopLevel = 0;
    public static int residenceLevel = 0;
    public static int laboratoryLevel = 0;
    public static int airfieldLevel = 0;
    public static int ordnanceLevel = 0;

    public const string SHOP_LEVEL = "shop_level";
    public const string RESIDENCE_LEVEL = "residence_level";
    public const string LABORATORY_LEVEL = "laboratory_level";
    public const string AIRFIELD_LEVEL = "airfield_level";
    public const string ORDNANCE_LEVEL = "ordnance_level";

    public const string MISSION_CHAPTER = "chapter";
    public const string MISSION_LEVEL = "level";

    public const int UPDATE_TIME = 30;
}
