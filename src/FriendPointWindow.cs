/*
 * Popup that reports how many times the player was used since the last login and shows the current
 * friend point total. Show places it at z -435 and scales it in, and the close button only
 * deactivates it.
 */
using UnityEngine;
using Mogo.Game;

public class FriendPointWindow : MonoBehaviour
{
    public NativeTextSprite inviteCount;
    public NativeTextSprite friendPoint;
    public TouchableObject closeButton;

    void Awake()
    {
        closeButton.SetClickEvent(() =>
            {
                gameObject.SetActive(false);
            });
    }

    public void Show()
    {
        gameObject.SetActive(true);
        gameObject.transform.position = new Vector3(0, 0, -435);
        StartCoroutine(AnimationForCoroutine.AnimationOnItweenScale(gameObject, 0.5f, 1f, 1f));
        inviteCount.text = "Congratulations! You have been used by "+UserInformation.carryTimes+" times since last login time.";
        AnimationForCoroutine.GetPlusString(inviteCount,450);
        friendPoint.text = UserInformation.friendPoints.ToString();
    }
}
