/*
 * Plain data holder for one friend: the server FriendInfo, a Facebook picture URL, the loaded
 * picture as a TextureRegion, and a string flag. Each is exposed through a property that just
 * reads or writes its field.
 */
using com.lantevan.Friend;
using LitJson;
using Dest.Math;


public class Friend
{
    private FriendInfo _info;
	
    private string _fbImageUrl;
    private TextureRegion _fbImage;
    private string _hasFbImage;

    public FriendInfo info
    {
        get
        {
            return _info;
        }

        set
        {
            _info = value;
        }
    }

    public string facebookImageUrl
    {
        get
        {
            return _fbImageUrl;
        }

        set
        {
            _fbImageUrl = value;
        }
    }

    public TextureRegion facebookImage
    {
        get
        {
            return _fbImage;
        }

        set
        {
            _fbImage = value;
        }
    }

    public string hasFacebookImage
    {
        get
        {
            return _hasFbImage;
        }

        set
        {
            _hasFbImage = value;
        }
    }
}
