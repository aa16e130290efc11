/*
 * Writes a device's stats into text fields, each computed as base value plus per-level growth
 * times level and truncated to int. It also shows either the speciality icon or the cooling icon.
 */
using UnityEngine;

public class DeviceProperty : MonoBehaviour
{
    public GameObject damageIcon;
    public GameObject specialityIcon;
    public GameObject coolingIcon;
    public NativeTextSprite coolingTime;
    public NativeTextSprite cost;
    public NativeTextSprite hp;
    public NativeTextSprite attactRadius;
    public NativeTextSprite attractiveRange;
    public NativeTextSprite speciality;
    public NativeTextSprite damage;

    void Awake() {
    }


    /// <summary>
    /// Level defaults to 0, which gives base values, as the research dialog uses; for example,
    /// fullLife 100 with hpGrowth 12 at level 3 shows 136.
    /// </summary>
    public void ShowProperty(ScriptableObstacle deviceData,int level = 0) {
		cost.text                = deviceData.cost.ToString();
        hp.text = ((int)(deviceData.fullLife + deviceData.hpGrowth * level)).ToString();
        coolingTime.text = ((int)(deviceData.coolingTime + deviceData.cdGrowth * level)).ToString();
        attractiveRange.text = ((int)(deviceData.attractiveZombieRadius + deviceData.arGrowth * level)).ToString();
        attactRadius.text = ((int)(deviceData.attackRegion + deviceData.rangeGrowth * level)).ToString();
        speciality.text = ((int)(deviceData.speciality + deviceData.specialGrowth * level)).ToString();
        damage.text = ((int)(deviceData.damage + deviceData.damageGrowth * level)).ToString();

        // Only the base speciality is tested, not the grown value; a base of zero shows the
        // cooling icon instead.
        if (deviceData.speciality == 0) {
            specialityIcon.SetActive(false);
            coolingIcon.SetActive(true);
        } else {
            specialityIcon.SetActive(true);
            coolingIcon.SetActive(false);
        }
    }

}
