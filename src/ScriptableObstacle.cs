/*
 * Holds a placeable device's stats, growth rates, prices and material needs as an asset, and
 * checks the player's stock against four fixed material slots through UserInformation.
 */
using UnityEngine;
using com.lantevan.device;
	
public class ScriptableObstacle : ScriptableObject
{
	public int id = 200000;
	public int keyMaterialID =3001;
	public string deviceName;
	public int fullLife = 100;

	public int cost = 2;

	public int sizeI = 2;
	public int sizeJ = 2;


	public DeviceCategory deviceCategory;

	public DeviceUpgradeType deviceLevel = DeviceUpgradeType.Low;

	public Vector2 bottomOffset;
	public float damage;
	public float coolingTime;
	public int attackRegion;
	public int attractiveZombieRadius;

	public CampType campType;
	public float speciality;

	public TextureRegion image
	{
		// Looked up on every read from id and the integer value of deviceLevel, not stored on the
		// asset.
		get { return StaticData.GetDeviceImage(id, (int)deviceLevel); }
	}

	public float costGrowth;

	public float hpGrowth;
	public float damageGrowth;
	public float cdGrowth;
	public float arGrowth;
	public float rangeGrowth;
	public float specialGrowth;

	public string description;

	public int researchPrice;
	public int upgradePrice;

	public int upgradeStone;


	public string obtainCondition = "Obtain Key Material at USA LA 6";
	public int[] needMaterialID = new int[4];
	public int[] needMaterialAmount = new int[4];
	
	/// <summary>
	/// needMaterialID and needMaterialAmount are read as four index-aligned slots, so both need at
	/// least four entries; a Low level device must also have its key material.
	/// </summary>
	public bool CheckMeterialaAfford()
	{
		for (int i = 0; i < 4; i++)
		{
			if (UserInformation.GetMaterialAmount(needMaterialID[i]) < needMaterialAmount[i])
			{
				return false;
			}
		}
		if (deviceLevel == DeviceUpgradeType.Low && !UserInformation.CheckKeymaterial(keyMaterialID))
		{
			return false;
		}
		return true;
	}
	
	public int[] GetMaterialsLack()
	{
		int[] lack = new int[4];
		for (int i = 0; i<4; i++)
		{
			lack[i] = needMaterialAmount[i] - UserInformation.GetMaterialAmount(needMaterialID[i]);
			// A surplus is clamped to zero: needing 5 with 3 owned gives 2, and with 7 owned gives
			// 0.
			if (lack[i] < 0)
			{
				lack[i] = 0;
			}
		}
		return lack;
	}
}
