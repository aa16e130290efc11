using UnityEngine;

/// <summary>
/// A confirm dialog for selling a gun that shows the coins and stones to be gained. Close hides it
/// without acting. OK hides it and then runs the callback given to Show.
/// </summary>
public class SaleGunView : MonoBehaviour
{
    public NumberCreater coinsWorth;
    public NumberCreater stoneWorth;
    public TouchableObject closeButton;
    public TouchableObject okButton;
    public NativeTextSprite text;

    private System.Action _delegateOnOk;

    void Awake()
    {
        text.text = "You will get the following rewards";

        closeButton.SetClickEvent(() =>
        {
            gameObject.SetActive(false);
        });

        // The window is hidden before the callback runs, so the callback may show it again.
        okButton.SetClickEvent(() =>
        {
            gameObject.SetActive(false);
            if (_delegateOnOk != null)
                _delegateOnOk();
        });
    }

    public void Show(int coins, int stones, System.Action callBack)
    {
        transform.position = new Vector3(0, 0, -300);
        coinsWorth.ShowValue(coins);
        stoneWorth.ShowValue(stones);
        gameObject.SetActive(true);
        StartCoroutine(AnimationForCoroutine.AnimationOnItweenScale(gameObject, 0.8f, 1.0f, 0.5f, null));
        // The callback is kept until the next Show, so a later OK runs it again.
        _delegateOnOk = callBack;
    }
}
