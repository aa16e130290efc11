/*
 * Shows a ticket-shop popup. On Awake it places four ticket cards, filled from rows of
 * StaticData.ticketsItem, side by side under the window. Show drops the window in from above,
 * fades in the mask and registers Hide as the back action. Hide slides the window back up.
 * EndOfHide then runs as the tween's completion message and clears the open-window flag.
 */
using UnityEngine;

public class BuyTicketsWindow : MonoBehaviour {

    public GameObject item;
    public Mask mask;
    public TouchableObject colseButton;

    NativeTextSprite _titleText;

    void Awake ()
    {
        _titleText = transform.Find("Title").GetComponent<NativeTextSprite>();
        _titleText.text = "tickets";
        colseButton.SetClickEvent(delegate
        {
            Hide();
        });

        for (int i = 0; i < 4; i++)
        {
            TicketCard _card = Instantiate(item).GetComponent<TicketCard>();
            _card.transform.parent = transform;

            // Cards sit 165 units apart from x = -260, so the four land at x = -260, -95, 70 and
            // 235.
            _card.transform.localPosition = new Vector3(-260 + 165 * i, -10, -1);

            _card.InitialCard(StaticData.ticketsItem[i, 0], StaticData.ticketsItem[i, 1]);
        }
    }

    void Hide()
    {
        // iTween calls "oncomplete" by method name on this GameObject, so EndOfHide must keep its
        // name to be reached.
        iTween.MoveTo(gameObject, iTween.Hash("y", 500, "easetype", iTween.EaseType.easeInBack, "time", 0.4f, "oncomplete", "EndOfHide", "ignoretimescale", true));
        mask.FadeOutAnimation();
    }

    void EndOfHide()
    {
        BackController.hasWindowOpen = false;
        mask.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    public void Show()
    {
        SoundManager.GetInstance().Play("shop", 1f);
        BackController.hasWindowOpen = true;
        BackController.SetBackEvent(Hide);
        // The window is moved to y = 500 before activation so the tween below always starts from
        // the same off-screen point.
        transform.position = new Vector3(0, 500, -190);
        gameObject.SetActive(true);
        mask.FadeInAnimation(0.5f, 0f, 0.7f);
        iTween.MoveTo(gameObject, iTween.Hash("y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.4f, "ignoretimescale", true));
    }
}
