/*
 * One ticket pack tile. InitialCard stores the amount and price and fills the labels; a click that
 * passes the diamond check asks for confirmation, sends the purchase, and shows reward 9005.
 */
using UnityEngine;

public class TicketCard : MonoBehaviour
{
    public Sprite icon;
    public NativeTextSprite number;
    public NativeTextSprite priceText;
    public TouchableObject bg;
    private int _amount;
    private int _price;
    void Awake()
    {
        // Before InitialCard runs, _amount and _price are zero.
        bg.SetClickEvent(() =>
        {
            if (CommonUIControler.CheckDiamonds(_price))
            {
                ConfirmWindow.GetInstance().InitialWindow("Are you sure you want to buy this item?",()=>
                {
                    NetworkCenter.BuyTickets(_amount, () => {RewardWindowView.GetInstance().ShowReward(9005, _amount, ()=>
                    {
                        // Local tickets and diamonds change only in the reward window's callback.
                        UserInformation.tickets += _amount;
                        UserInformation.diamond -= _price;
                    });});
                },null,null);
            }
        });
    }
    public void InitialCard(int amount, int price)
    {
        icon.SetImageRegion(StaticData.GetTicketImage(amount));
        _amount = amount;
        _price = price;
        number.text = amount.ToString();
        priceText.text = price.ToString();
    }
}
