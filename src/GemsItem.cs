using UnityEngine;

/// <summary>
/// Shows one gem pack in the shop. Initial sets the displayed gem count and price from the
/// ConstantData.gemsData row for this item. A click starts the purchase for that pack.
/// </summary>
public class GemsItem : BaseMonoBehaviour {

    public Sprite image;
    public NativeTextSprite priceText;
    public NativeTextSprite number;
    /// <summary>
    /// One-based item number; every array lookup here uses index - 1.
    /// </summary>
    public int index;

    Sprite _offTag;

    void Awake ()
    {
        _offTag = transform.FindChild("DiscountTag").GetComponent<Sprite>();
        touchableObject.SetClickEvent(delegate
        {
            DataAnalysis.ClickPay(index);

            // The gems ID is set before LaunchPurchase so the purchase uses this pack.
            IAPHelper.SetGemsID(index - 1);

            IAPHelper.LaunchPurchase(IAPHelper.iapEvent[index - 1]);
            SoundManager.GetInstance().Play("button", 1f);
        });
    }

    /// <summary>
    /// A discount of exactly 1 hides the tag and keeps the count white. 1.3 shows discount image 0,
    /// and any other value shows image 1, both with a green count.
    /// </summary>
    void SetDiscountState (float discount)
    {
        if (discount == 1)
        {
            _offTag.gameObject.SetActive(false);
            number.textMesh.Color = Color.white;
        }
        else
        {
            _offTag.gameObject.SetActive(true);
            if (discount == 1.3f)
            {
                _offTag.SetImageRegion(StaticData.GetDisCountImage(0));
            }
            else
            {
                _offTag.SetImageRegion(StaticData.GetDisCountImage(1));
            }
            number.textMesh.Color = Color.green;
        }
    }

    public void Initial(float discount)
    {
        SetDiscountState(discount);
        // Rounds the multiplied count up. For example, a base of 7 with discount 1.5 gives 10.5,
        // shown as 11.
        int _number = (int)Mathf.Ceil(ConstantData.gemsData[index - 1, 0] * discount);
        number.text = _number.ToString();
        // The price always shows two decimals, for example 4.99 or 10.00.
        priceText.text = "$ " + ConstantData.gemsData[index - 1, 1].ToString("0.00");
    }

}
