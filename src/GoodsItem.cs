/*
 * Fills one shop card from a Commodity: recommend and discount tags, discounted price, cost icon,
 * gun category icon or amount, background, sold-out tag, and an item image scaled to fit. Awake
 * hides the sold-out tag and adds a swinging WarningAnimation to the discount and recommend tags.
 */
using UnityEngine;

public class GoodsItem : BaseMonoBehaviour
{
	/// <summary>
	/// Indexed by (int)CostType-1, so cost type values are expected to start at 1.
	/// </summary>
	public TextureRegion[] costIconTextures;
	public TextureRegion[] gunCategoryIcons;
	[SerializeField]
	public TextureRegion[] cardsBg;
	
	public GameObject soldOutTag;
	public GameObject recommendTag;
	public GameObject discountTag;
	[HideInInspector]
	public com.lantevan.shop.Commodity goodsData;
	public Sprite costIcon;
	public Sprite image;
	public NativeTextSprite price;
	public Sprite gunCategoryIcon;
	public NativeTextSprite discountValue;
	public NativeTextSprite number;
	
	void Awake ()
	{
		soldOutTag.SetActive(false);
		discountTag.AddComponent<WarningAnimation>().angle=10;
		recommendTag.AddComponent<WarningAnimation>().angle=10;
	}
	public void SetGoodsSoldOut()
	{
		soldOutTag.SetActive(true);
	}
	
	public void InitialGoods(com.lantevan.shop.Commodity commodity)
	{
		recommendTag.SetActive(commodity.IsRecommend);
		if (commodity.Discount < 1) {

			// Discount is a price multiplier, shown as percent off: 0.8 gives 100-80, shown as
			// "20".
			discountValue.text = ((int)(100 - commodity.Discount * 100)).ToString();
			discountTag.SetActive (true);
			price.textMesh.Color = Color.green;
		} else {
			discountTag.SetActive (false);
			price.textMesh.Color = Color.white;
		}
		goodsData=commodity;
		number.gameObject.SetActive(false);
		if(commodity.CommodityType==com.lantevan.shop.CommodityType.Gun)
		{
			gunCategoryIcon.gameObject.SetActive(true);
			// The hundreds digit of SubId%1000 picks the icon, counting from 1: SubId 1203 gives
			// 203/100=2, which is index 1.
			gunCategoryIcon.SetImageRegion(gunCategoryIcons[(commodity.SubId%1000)/100-1]);
		}
		else{
			if(commodity.Amount>1)
			{
				number.gameObject.SetActive(true);
				number.text="X "+commodity.Amount.ToString();
			}
			
			gunCategoryIcon.gameObject.SetActive(false);
		}
		base.sprite.SetImageRegion(cardsBg[0]);
		if(commodity.CommodityType==com.lantevan.shop.CommodityType.Gun)
		{
			base.sprite.SetImageRegion(cardsBg[commodity.Amount]);
		}
		costIcon.SetImageRegion(costIconTextures[(int)commodity.CostType-1]);
		image.SetImageRegion(ShopData.GetCommodityImage(commodity));
		// The discounted price is rounded up: 150*0.8 gives 120, and 99*0.75=74.25 gives 75.
		price.text=UtilForCaculation.GetNumberString(Mathf.CeilToInt((float)(commodity.Price * commodity.Discount)).ToString());
		if(commodity.SoldOut){
			SetGoodsSoldOut();
		}
		else{
			soldOutTag.SetActive(false);
		}
		// Without an image the scale is left as it is.
		if(image.imageRegion==null)
			return;
		// The longer side is fitted into 110 units, and the scale is capped at 1 so small images
		// are not enlarged: a 220x100 image gets 110/220=0.5.
		float imageScale=(150f/image.imageRegion.width>150f/image.imageRegion.height)?110f/image.imageRegion.height:110f/image.imageRegion.width;
		if(imageScale>1)
			imageScale=1;
		image.transform.localScale=new Vector3(imageScale,imageScale,1f);

	}
}
