using UnityEngine;

/// <summary>
/// Base stats of one gun before quality, level, tech, title and weather scaling.
/// </summary>
[System.Serializable]
public class GunBaseData
{
    public GunCategory category;
    public string gunName;
    public float damage;
    public float fireRate;
    public float reload;
    public int clipSize;
    public float speciality;
    public float ammoCost;
    public int coinsCost;

    /// <summary>
    /// Firepower at an upgrade level and quality: damage scaled by quality and level as Gun does,
    /// times the fire rate and the category's power constant.
    /// </summary>
    public float GetPowerValueI(int level, int quality)
    {
        float power = damage * (1f + 0.5f * quality) * (1f + StaticData.gunUpgradeAddPercent * level);
        return power * fireRate * StaticData.GetGunPowerConst(category);
    }
}
