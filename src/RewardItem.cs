/*
 * One day cell of the login calendar. Initial fills the day label, a gun name coloured by quality
 * or an amount, the item image, and a special bottom on every sixth day. SetState switches the
 * collected look and touchability, and GetAnimation plays the collect effect.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(TouchableObject))]
public class RewardItem :BaseMonoBehaviour
{
	public GameObject bottomNormal;
	public GameObject bottomSpecial;
	public Sprite image;
	public NativeTextSprite number;
	public NativeTextSprite day;
	public GameObject bonusGetTag;
	public GameObject bottomLight;
	
	private void Awake()
	{
		SetState(false);
	}
	
	public void SetBottomTex(TextureRegion selectTex)
	{
		sprite.SetImageRegion(selectTex);
	}
	
	public void Initial(LogonBonusData data,int index)
	{
		day.text="Day "+index.ToString();
		// For bonuses that are not guns, this alone decides visibility, so an amount of 1 hides
		// the "X" label.
		number.gameObject.SetActive(data.amount>1);
		// A bonusId from 1000 to 1999 is a gun; the label shows the gun's name instead of an
		// amount.
		if(data.bonusId/1000==1)
		{
			number.gameObject.SetActive(true);
			number.text=StaticData.GetGunData(data.bonusId).data.gunName;
			SetGunNameColor(data.quality);
		}
		else
		{
			number.textMesh.Color=new Color(1,1,1,1);
			number.text="X"+data.amount.ToString();
		}
		
		com.lantevan.shop.CommodityType type=ShopData.GetCommodityTypeById(data.bonusId);
		
		
		image.SetImageRegion(ShopData.GetCommodityImage(type,data.bonusId,data.amount));
		
		// Days 6, 12, 18, 24 and 30 end a grid row and get the special bottom and light.
		if(index%6==0)
		{
			bottomLight.SetActive(true);
			bottomSpecial.SetActive(true);
			bottomNormal.SetActive(false);
		}
		else
		{
			bottomLight.SetActive(false);
			bottomSpecial.SetActive(false);
			bottomNormal.SetActive(true);
		}
	}
	
	public IEnumerator GetAnimation()
	{
		bonusGetTag.SetActive(true);
		// Waits for the flash and then 0.3s more, so a caller yielding on this resumes only after
		// both.
		yield return StartCoroutine(AnimationForCoroutine.StarFlashIn(bonusGetTag,7,0.5f));
		yield return new WaitForSeconds(0.3f);	
	}
	
	public void SetState(bool hasGet=false)
	{
		if(hasGet)
		{
			bonusGetTag.SetActive(true);
			image.meshWrapper.Color=Color.gray;
			// Collected cells are greyed out and stop responding to touch.
			touchableObject.isTouchAble=false;
		}
		else
		{
			bonusGetTag.SetActive(false);
			image.meshWrapper.Color=Color.white;
			touchableObject.isTouchAble=true;
		}
	}
	
	private void SetGunNameColor(int quality)
	{
		// Qualities 0 to 3 each get a fixed colour; any other value gets white.
		switch(quality)
		{
		case 0:
			number.textMesh.Color=Color.gray;
			break;
		case 1:
			number.textMesh.Color=Color.green;
			break;
		case 2:
			number.textMesh.Color=new Color(0.5f,0,0.5f,1);
			break;
		case 3:
			number.textMesh.Color=new Color(1,0.38039216f,0,1);
			break;
		default :
			number.textMesh.Color=new Color(1,1,1,1);
			break;
		}
	}
}
