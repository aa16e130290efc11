/*
 * Gathers asset paths, tuning constants and loader helpers in one static class. Each Get method
 * builds a resource path from a fixed prefix plus an id, a research level or a tier picked from a
 * count, and passes it to one of the asset managers. The path fields are public, static and
 * writable, so a change at run time affects every later load that joins them. GetDeviceData also
 * copies prices from ConstantData onto the loaded data, and SendEmail opens a prefilled feedback
 * mail.
 */
using UnityEngine;

public static class StaticData
{
    public static string deviceDataPath = "Data/ObstacleData/";
    public static string gunDataPath = "Data/GunData/GunTextureData/";

    public static string devicePrefabPath = "Local/Devices/AvailableDevice/";
    public static string gunPrefabPath = "Local/Guns/";

    public static int[,] ticketsItem = new int[4, 2] { { 1, 30 }, { 5, 145 }, { 8, 230 }, { 15, 410 } };

    public static float gunUpgradeAddPercent = 0.2f;
    public static float[] gunUpgradeSpecialAdd = new float[4] { 2, 15f, 10f, 5f };
    public static float gunTecAddPercent = 0.1f;

    public static string[] MAP_PATH =
    {
    "usa_map_zero_Regions/Map_Zero",
      "Map_City00_Regions/Map_City00",
      "Map_City01_Regions/Map_City01",
      "Map_Desert_Regions/Map_Desert",
      "Map_Forest_Regions/Map_Forest",
      "Map_Ice_Zone_00",
      "Map_Ice_Zone_01",
      "Map_Airport_Regions/map_airport",
      "Map_Ocean_0_Regions/Map_Ocean",
      "map_russia_glacier",
      "map_russian_ice",
      "Map_WasteLand_Regions/Map_Wasteland"
    };


    /// <summary>
    /// Writes FeedbackId into a four-byte buffer through IDEncrypt, encodes it with ZBase32Encoder
    /// as the user id, and adds country, device model, OS, game version and system language so the
    /// report carries its context.
    /// </summary>
    public static void SendEmail()
    {

        byte[] buffer = new byte[4];
        IDEncrypt.IDEncrypt.toByteArray(buffer, 0, GameGlobal.FeedbackId, 4);
        string userId = IDEncrypt.ZBase32Encoder.Encode(buffer);

        string body = "User ID: " + userId + "\nCountry: " + PlatformUtil.country +
            "\nDevice Model: " + SystemInfo.deviceModel + "\nOS: " + SystemInfo.operatingSystem +
            "\nGameVersion: " + GameConstant.GameVersion + "\nLanguage: " + Application.systemLanguage.ToString() +
            "\n***************PLEASE DON'T DELETE INFO ABOVE*************\n";

        string subject = "Feedback Of Zombie Evil 2";
        SoundManager.GetInstance().Play("common_click");
        // Subject and body are joined into a mailto URL, which OpenURL hands to the device's mail
        // handler; the click sound plays first.
        Application.OpenURL("mailto:" + "feedback@game.example" + "?subject=" + subject + "&body=" + body);

    }
    /// <summary>
    /// index must lie within MAP_PATH (0 to 11) or the array lookup throws before any load. The
    /// index also goes before the entry: index 4 builds
    /// Assets/Drawable/Local/USAMaps/Map_4Map_Forest_Regions/Map_Forest.asset. A missing asset is
    /// logged and null is returned, so callers must check the result.
    /// </summary>
    public static TextureRegion GetMapTexture(int index)
    {
        TextureRegion region = Resources.LoadAssetAtPath<TextureRegion>("Assets/Drawable/Local/USAMaps/Map_" + index + MAP_PATH[index] + ".asset");
        if (region == null)
        {
            Debug.LogError("Cannot find MapTexture:" + MAP_PATH[index]);
        }
        return region;
    }

    /// <summary>
    /// Categories not listed fall to the default and get 1, the same factor as MachineGun.
    /// </summary>
    public static float GetGunPowerConst(GunCategory category)
    {
        switch (category)
        {
            case GunCategory.MachineGun:
                return 1f;
            case GunCategory.FlameGun:
                return 4.5f;
            case GunCategory.GrenadeGun:
                return 3f;
            case GunCategory.LaserGun:
                return 2.5f;
            default:
                return 1f;
        }
    }

    /// <summary>
    /// id 7 at level 2 loads Local/Devices/AvailableDevice/prefab_7_2; the as cast gives null when
    /// the loaded object is not an Obstacle.
    /// </summary>
    public static Obstacle GetDevicePrefab(int id, int researchLevel)
    {
        return PrefabAssetManager.Load(devicePrefabPath + "prefab_" + id + "_" + researchLevel, typeof(Obstacle)) as Obstacle;
    }

    public static Object GetGunPrefab(int id)
    {
        return PrefabAssetManager.Load(gunPrefabPath + "Gun_" + id, typeof(Object));
    }



    public static Object GetRedPointPrefab()
    {
        return PrefabAssetManager.Load("Local/CommonUI/RedPoint", typeof(Object));
    }

    /// <summary>
    /// When the asset is found, that level's coin and crystal upgrade costs and the device's
    /// research price are written onto it from ConstantData, so these fields come from the tables
    /// rather than the asset. id must be valid for deviceCostData and deviceResearchPrice, and
    /// researchLevel, cast to byte, must index Coins and Crystal.
    /// </summary>
    public static ScriptableObstacle GetDeviceData(int id, int researchLevel)
    {
        ScriptableObstacle device = DataAssetManager.Load(deviceDataPath + "DeviceData_" + id + "_" + researchLevel, typeof(ScriptableObstacle)) as ScriptableObstacle;
        if (device == null)
        {
            device = DataAssetManager.Load(deviceDataPath + "DeviceData_" + id + "_" + researchLevel, typeof(ScriptableObstacle)) as ScriptableObstacle;
        }

        if (device != null)
        {
            device.upgradePrice = ConstantData.deviceCostData[id].Coins[(byte)researchLevel];
            device.upgradeStone = ConstantData.deviceCostData[id].Crystal[(byte)researchLevel];
            device.researchPrice = ConstantData.deviceResearchPrice[id];
        }
        return device;
    }

    public static GunTextureData GetGunData(int id)
    {
        return DataAssetManager.Load(gunDataPath + "Gun_" + id, typeof(GunTextureData)) as GunTextureData;
    }

    /// <summary>
    /// Tries the DevicesImageShow_Regions folder first, then the one under OtherImages, and logs
    /// only when both miss; researchLevel defaults to 1.
    /// </summary>
    public static TextureRegion GetDeviceImage(int id,int researchLevel = 1)
    {
        TextureRegion icon = TextureAssetManager.Load(TextureType.TextureDevice, "DevicesImage/DevicesImageShow_Regions/Device_" + id + "_" + researchLevel, typeof(TextureRegion)) as TextureRegion;
        if (icon == null)
        {
            icon = TextureAssetManager.Load(TextureType.TextureDevice, "DevicesImage/OtherImages/DevicesImageShow_Regions/Device_" + id + "_" + researchLevel, typeof(TextureRegion)) as TextureRegion;
        }

        if (icon == null)
        {
            Debug.LogError("Cannot find KeyMaterial:" + id);
        }
        return icon;
    }

    public static TextureRegion GetKeyMaterialImage(int id)
    {
        return TextureAssetManager.Load(TextureType.UICommon, "commonUI/KeyMaterials/MaterialIcon_Regions/keyMaterial_" + id, typeof(TextureRegion)) as TextureRegion;
    }


    /// <summary>
    /// Up to 10000 gives 0, up to 20000 gives 1, up to 300000 gives 2, more gives 3; e.g. 25000
    /// loads goods_coins_2. Zero and negative counts fall in tier 0.
    /// </summary>
    public static TextureRegion GetCoinImage(int count = 1000)
    {
        int index = 0;
        if (count <= 10000)
        {
            index = 0;
        }
        else if (count <= 20000)
        {
            index = 1;
        }
        else if (count <= 300000)
        {
            index = 2;
        }
        else
        {
            index = 3;
        }
        return TextureAssetManager.Load(TextureType.UICommon, "commonUI/GemsUI/GemsUI_Regions/goods_coins_" + index, typeof(TextureRegion)) as TextureRegion;
    }

    /// <summary>
    /// Tiers start at 1: up to 30 gives diamond_1, up to 50 diamond_2, up to 100 diamond_3, more
    /// diamond_4; e.g. 60 loads diamond_3.
    /// </summary>
    public static TextureRegion GetDiamondImage(int count = 1)
    {
        int index = 1;
        if (count <= 30)
        {
            index = 1;
        }
        else if (count <= 50)
        {
            index = 2;
        }
        else if (count <= 100)
        {
            index = 3;
        }
        else
        {
            index = 4;
        }
        return TextureAssetManager.Load(TextureType.UICommon, "commonUI/GemsUI/GemsUI_Regions/diamond_" + index, typeof(TextureRegion)) as TextureRegion;
    }

    /// <summary>
    /// Limits are 40, 80 and 150: 100 loads stone_2, 151 loads stone_3.
    /// </summary>
    public static TextureRegion GetUpgradeStoneImage(int count = 1)
    {
        int index = 0;
        if (count <= 40)
        {
            index = 0;
        }
        else if (count <= 80)
        {
            index = 1;
        }
        else if (count <= 150)
        {
            index = 2;
        }
        else
        {
            index = 3;
        }
        return TextureAssetManager.Load(TextureType.UICommon, "commonUI/GemsUI/GemsUI_Regions/stone_" + index, typeof(TextureRegion)) as TextureRegion;
    }

    /// <summary>
    /// Only index 1 selects gems_discount_50; every other index, including 0 and negatives, loads
    /// gems_discount_30.
    /// </summary>
    public static TextureRegion GetDisCountImage(int index)
    {
        int discount = 30;
        if (index == 1)
        {
            discount = 50;
        }
        else
        {
            discount = 30;
        }
        return TextureAssetManager.Load(TextureType.UICommon, "commonUI/GemsUI/GemsUI_Regions/gems_discount_" + discount, typeof(TextureRegion)) as TextureRegion;
    }

    /// <summary>
    /// These bounds are exclusive: 3 gives tickets_0, 4 and 5 give tickets_1, 6 to 10 give
    /// tickets_2, 11 or more tickets_3.
    /// </summary>
    public static TextureRegion GetTicketImage(int count = 0)
    {
        int index = 0;
        if (count < 4)
        {
            index = 0;
        }
        else if (count < 6)
        {
            index = 1;
        }
        else if (count < 11)
        {
            index = 2;
        }
        else
        {
            index = 3;
        }
        return TextureAssetManager.Load(TextureType.UICommon, "commonUI/GemsUI/GemsUI_Regions/tickets_" + index, typeof(TextureRegion)) as TextureRegion;
    }

}
