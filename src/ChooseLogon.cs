using UnityEngine;


/// <summary>
/// Shows the login choice screen with three buttons: Facebook, guest and Google+. Each button plays
/// the button sound and then calls its matching delegate, if one has been assigned. The owner
/// supplies the actual login behaviour through those delegates.
/// </summary>
public class ChooseLogon : MonoBehaviour {

    public System.Action delegateFBLogon;
    public System.Action delegateGuest;
    public System.Action delegateGooglePlus;

    NativeTextSprite title;
    NativeTextSprite _titleText;
    BaseButton _facebook;
    BaseButton _guest;
    BaseButton _googlePlus;

    void Awake()
    {
        _titleText = transform.Find("Text").GetComponent<NativeTextSprite>();
        _titleText.text = "Login with Facebook or Google+ to save your progress";
        _facebook = transform.Find("Facebook").GetComponent<BaseButton>();
        _facebook.delegateUpEvent = delegate
        {
            SoundManager.GetInstance().Play("button", 1f);
            // The delegates are optional. An unset one only plays the sound, and the same holds
            // for the other two buttons.
            if (delegateFBLogon != null)
            {
                delegateFBLogon();
            }
        };

        _guest = transform.Find ("Guest").GetComponent<BaseButton>();
        _guest.delegateUpEvent = delegate
        {
            SoundManager.GetInstance().Play("button", 1f);
            if (delegateGuest != null)
            {
                delegateGuest();
            }
        };

        _googlePlus = transform.Find("GooglePlus").GetComponent<BaseButton>();
        _googlePlus.delegateUpEvent = delegate
        {
            SoundManager.GetInstance().Play("button", 1f);
            if (delegateGooglePlus != null)
            {
                delegateGooglePlus();
            }
        };
    }
}
