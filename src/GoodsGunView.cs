/*
 * Shows a gun's five stats and its overall firepower. Awake names the five stat rows. Show scales
 * the base data by quality, upgrade level and the player's tech levels for that gun category, then
 * formats each value. weaponLevel columns 0 to 4 feed damage, fire rate, clip size, reload and
 * speciality.
 */
using UnityEngine;

public class GoodsGunView : MonoBehaviour 
{
	public NativeTextSprite gunPower;
	/// <summary>
	/// Initial writes indexes 0 to 4, so all five entries must be assigned.
	/// </summary>
	public GoodsGunProView[] gunPros=new GoodsGunProView[5];
	private NativeTextSprite _powerText;

	void Awake()
	{
		_powerText=transform.Find("Power/ProName").GetComponent<NativeTextSprite>();
		_powerText.text="Firepower  (MAX)";
		Initial();
	}

	private void Initial()
	{
		gunPros[0].proName.text="Damage";
		gunPros[1].proName.text="Fire Rate";
		gunPros[2].proName.text="Clip Size";
		gunPros[3].proName.text="Reload Rate";
		gunPros[4].proName.text="Speciality";
	}
	public void Show(GunBaseData data, int quality = 0, int level = 0)
	{
		int categoryIndex=(int)data.category;
		gameObject.SetActive(true);
		float power=data.damage ;
		// Each quality step adds 50%: a base damage of 10 at quality 2 becomes 10*(1+1)=20.
		power=power*(1+ 0.5f*quality);
		power=power*(1+StaticData.gunUpgradeAddPercent*level);
		float reload;	
		// For machine guns and grenade guns a higher tech level divides reload, while other
		// categories multiply it.
		if(data.category==GunCategory.MachineGun||data.category==GunCategory.GrenadeGun)
		{
			reload=data.reload/(1+StaticData.gunTecAddPercent*UserInformation.weaponLevel[categoryIndex,3]);
		}
		else
		{
			reload=data.reload*(1+StaticData.gunTecAddPercent*UserInformation.weaponLevel[categoryIndex,3]);
		}
		float speciality=data.speciality + StaticData.gunUpgradeSpecialAdd[categoryIndex]*level;			
		// The tech bonus is applied and the result is truncated: a clip of 30 with a factor of
		// 1.15 gives 34.5, shown as 34.
		float clipSize=((int)(data.clipSize*(1+StaticData.gunTecAddPercent*UserInformation.weaponLevel[categoryIndex,2])));
		float fireRate=data.fireRate*(1+StaticData.gunTecAddPercent*UserInformation.weaponLevel[categoryIndex,1]);
		speciality=speciality*(1+StaticData.gunTecAddPercent*UserInformation.weaponLevel[categoryIndex,4]);
		power=power*(1+StaticData.gunTecAddPercent*UserInformation.weaponLevel[categoryIndex,0]);
		// Values of 100 or more are shown as whole numbers and smaller ones with one decimal, so
		// 150.7 shows "150" and 99.56 shows "99.6".
		if(power>=100)
			gunPros[0].proValue.text=((int)power).ToString();
		else
			gunPros[0].proValue.text=power.ToString("0.0");
		gunPros[1].proValue.text=fireRate.ToString("0.0");
		gunPros[2].proValue.text=((int)clipSize).ToString();
		gunPros[3].proValue.text=((int)reload).ToString();
		gunPros[4].proValue.text=((int)speciality).ToString();
		
		//To caculate the whole power of gun
		
		gunPower.text=UtilForCaculation.GetNumberString(((int)data.GetPowerValueI(level,quality)).ToString())+
			"  ("+UtilForCaculation.GetNumberString(((int)data.GetPowerValueI(5,quality)).ToString())+")";
	}
}
