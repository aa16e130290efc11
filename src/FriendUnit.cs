/*
 * Simpler friend entry that shows a name, a level and an avatar; the Facebook name, image URL and
 * flag are only stored here for other code to read.
 */
using UnityEngine;
using com.lantevan.Friend;
using Mogo.Game;
using Mogo.Util;

public class FriendUnit : MonoBehaviour
{
    public NativeTextSprite userName;
    public NativeTextSprite userLevel;

    public ImageSwitch image;

    private string _fbname;
    private int _imageIndex;
    private bool _isFacebook;
    private string _fbImageUrl;



	// Use this for initialization
	void Awake()
	{
        
	}

    public void initial(FriendInfo friend)
    {
        userName.text = friend.NickName;
        // initial writes "Lv. " with a space, but the Level setter writes "Lv." without one, and
        // the Level getter returns the whole label including that prefix.
        userLevel.text = "Lv. " + friend.Level.ToString();
    }

    public string FBName
    {
        get { return _fbname; }
        set { _fbname = value; }
    }

	public string Name
    {
        get { return userName.text; }
        set { userName.text = value; }
    }

    public string FBImageUrl
    {
        get { return _fbImageUrl; }
        set { _fbImageUrl = value; }
    }
    public bool IsFacebook
    {
        get { return _isFacebook; }
        set { _isFacebook = value; }
    }

    public string Level
    {
        get { return userLevel.text; }
        set { userLevel.text = "Lv."+value; }
    }

    public void SetImage(int index)
    {
        image.SetImage(index);
        // The two avatar kinds use different scales: 0.51 here and 1.2 in SetFBImage.
        image.transform.localScale = new Vector3(0.51f, 0.51f, 1);
    }

    public void SetFBImage(TextureRegion fbimage)
    {
        image.SetFBImage(fbimage);
        image.transform.localScale = new Vector3(1.2f, 1.2f, 1);
    }
}
