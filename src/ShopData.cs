using UnityEngine;
using com.lantevan.shop;

/// <summary>
/// Names, descriptions and images of commodities by id, and crediting a reward to the player.
/// Ids: 1CTT gun, 3xxx key material, 4GTT normal material, 6xxx title, 9001 coin, 9002 gem,
/// 9003 crystal, 9005 ticket.
/// </summary>
public static class ShopData
{
    public static CommodityType GetCommodityTypeById(int id)
    {
        switch (id)
        {
            case 9002:
                return CommodityType.Diamond;
            case 9003:
                return CommodityType.UpgradeStone;
            case 9005:
                return CommodityType.Ticket;
        }
        switch (id / 1000)
        {
            case 1:
                return CommodityType.Gun;
            case 3:
                return CommodityType.KeyMaterial;
            case 4:
                return CommodityType.NormalMaterial;
            case 6:
                return CommodityType.Title;
            default:
                return CommodityType.Coin;
        }
    }

    /// <summary>
    /// For a gun the amount is its quality and only the gun's name is given.
    /// </summary>
    public static string GetNameById(int id, int amount)
    {
        switch (GetCommodityTypeById(id))
        {
            case CommodityType.Gun:
                return StaticData.GetGunData(id).data.gunName;
            case CommodityType.KeyMaterial:
                return NameSettingData.GetDeviceData(2000 + id % 1000).keyMaterialName;
            case CommodityType.NormalMaterial:
                // 4GTT: group G is the letter, tier TT (1-4) the digit, e.g. 4203 is C2.
                return amount + " " + (NormalMaterialType)((id % 1000) / 100 * 4 + id % 100 - 1);
            case CommodityType.Title:
                return TextNames.TITLE_NAME_ARRAY[id % 10 - 1];
            case CommodityType.Diamond:
                return amount + " " + TextNames.GEMS;
            case CommodityType.UpgradeStone:
                return amount + " " + TextNames.CRYSTALS;
            case CommodityType.Ticket:
                return amount + " " + TextNames.TICKETS;
            default:
                return amount + " " + TextNames.COINS;
        }
    }

    public static string GetDescriptionById(Commodity commodity)
    {
        int id = commodity.SubId;
        switch (commodity.CommodityType)
        {
            case CommodityType.KeyMaterial:
                return NameSettingData.GetDeviceData(2000 + id % 1000).keyMaterialDescription;
            case CommodityType.NormalMaterial:
                return MaterialManager.GetNormalMaterialDes(id);
            case CommodityType.UpgradeStone:
                return "Special materials for upgrade devices and weapons.";
            case CommodityType.Title:
                return TextNames.TITLE_DES_ARRAY[id % 10 - 1];
            default:
                return GetNameById(id, commodity.Amount);
        }
    }

    public static TextureRegion GetCommodityImage(Commodity commodity)
    {
        return GetCommodityImage(commodity.CommodityType, commodity.SubId, commodity.Amount);
    }

    /// <summary>
    /// Normal materials and titles have no image here (null); their screens hold those images.
    /// </summary>
    public static TextureRegion GetCommodityImage(CommodityType type, int id, int amount)
    {
        switch (type)
        {
            case CommodityType.Coin:
                return StaticData.GetCoinImage(amount);
            case CommodityType.Diamond:
                return StaticData.GetDiamondImage(amount);
            case CommodityType.UpgradeStone:
                return StaticData.GetUpgradeStoneImage(amount);
            case CommodityType.Ticket:
                return StaticData.GetTicketImage(amount);
            case CommodityType.Gun:
                return StaticData.GetGunData(id).texturesShow[0];
            case CommodityType.KeyMaterial:
                return StaticData.GetKeyMaterialImage(id);
            default:
                return null;
        }
    }

    /// <summary>
    /// The gun name colours by quality: white, green, purple, orange.
    /// </summary>
    public static Color GetGunNameColor(int quality)
    {
        switch (quality)
        {
            case 1:
                return Color.green;
            case 2:
                return new Color(0.5f, 0, 0.5f);
            case 3:
                return new Color(1f, 0.38039216f, 0);
            default:
                return Color.white;
        }
    }

    public static void AddRewards(Commodity commodity, int gunUid)
    {
        AddRewards(commodity.CommodityType, commodity.SubId, commodity.Amount, gunUid);
    }

    public static void AddRewards(int id, int amount, int gunUid)
    {
        AddRewards(GetCommodityTypeById(id), id, amount, gunUid);
    }

    /// <summary>
    /// Credits as the shop does after a purchase; a gun's amount is its quality and it starts at
    /// level 0.
    /// </summary>
    private static void AddRewards(CommodityType type, int id, int amount, int gunUid)
    {
        switch (type)
        {
            case CommodityType.Coin:
                UserInformation.coins += amount;
                break;
            case CommodityType.Diamond:
                UserInformation.diamond += amount;
                break;
            case CommodityType.UpgradeStone:
                UserInformation.upgradeStones += amount;
                break;
            case CommodityType.Ticket:
                UserInformation.tickets += amount;
                break;
            case CommodityType.Gun:
                UserInformation.AddGun(id, 0, amount, gunUid);
                break;
            case CommodityType.NormalMaterial:
                UserInformation.AddNormalMaterial(id, amount);
                break;
            case CommodityType.KeyMaterial:
                UserInformation.AddKeyMaterial(id);
                break;
        }
    }
}
