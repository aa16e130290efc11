/*
 * Shows one friend or stranger entry in a selection list: name, level, title, avatar and the
 * friend point reward. initial fills the labels from a FriendInfo. Clicking the item plays a
 * sound, reports the item to MissionUIControler and opens a TipsWindow beside it with the title's
 * skill description. The reward is a base amount scaled by
 * NoticeAndActivityData.friendPointPercent and is tinted green whenever that percent is not 1.
 */
using UnityEngine;
using com.lantevan.Friend;
using Mogo.Util;
using Mogo.Game;

public class FriendItem : MonoBehaviour
{
    public GameObject iconWrapper;
    public NativeTextSprite userName;
    public NativeTextSprite level;
    public NativeTextSprite titleDescription;
    public TouchableObject touchablePlace;
    
    public ImageSwitch image;
    public ImageSwitch titleImage;
    
    public NativeTextSprite titleName;
    public NativeTextSprite titleLevel;
    public NativeTextSprite friendPoint;
    public TouchableObject fpBottom;
    public GameObject isFriendTag;

    [HideInInspector]
    public FriendInfo friendInfo;
    [HideInInspector]
    public int friendId = -1;

    void Awake ()
    {
        touchablePlace.SetClickEvent(() =>
            {
                SoundManager.GetInstance().Play("carry_button", 1f);
                MissionUIControler.SelectFriend(this);   

                Vector2 pos;
                // Items on the left half (x below 0) put the tip 210 units to the right with arrow
                // style 3, and items on the right put it 210 units to the left with style 4; both
                // are 52 units higher.
                if (transform.position.x < 0)
                {
                    pos = new Vector2( transform.position.x + 210 , transform.position.y + 52 );

                    TipsWindow.GetInstance().SetArrowPosition(3);
                }
                else
                {
                    pos = new Vector2( transform.position.x - 210 , transform.position.y + 52 );

                    TipsWindow.GetInstance().SetArrowPosition(4);
                }
                TipsWindow.SetParent(transform);
                // This reads friendInfo, so initial must run before the item is clicked; the title
                // Id is used as the index into the description array.
                TipsWindow.GetInstance().Show( TextNames.TITLE_SKILL_DES_2_ARRAY[friendInfo.Title.Id], pos, false);
                    
            });
	}

    public string Name
    {
        get { return userName.text; }
        set
        {
            // Names longer than 9 characters are cut to their first 7 characters plus "..", so a
            // 12-character name is shown as 9 characters.
            if (value.Length > 9)
            {
                userName.text = value.Substring(0, 7) + "..";
            }
            else
            {
                userName.text = value;
            }

        }
    }

    public string Level
    {
        get { return level.text; }
        set { level.text = value; }
    }

    public void SetImage(int index)
    {
        // Built-in images use this smaller scale, while SetFBImage uses a scale of 1.
        image.transform.localScale = new Vector3(0.42f, 0.38f, 1);
        image.SetImage(index);
    }

    public void SetFBImage(TextureRegion fbimage)
    {
        image.transform.localScale = new Vector3(1f, 1f, 1);
        image.SetFBImage( fbimage );
    }

    public void SetTitleImage(int index)
    {
        titleImage.SetImage(index);
    }

    /// <summary>
    /// initial sets the name through the Name setter, so long names are shortened.
    /// </summary>
    public void initial(FriendInfo friend)
    {
        friendInfo = friend;
        Name = friend.NickName;
        level.text=friend.Level.ToString();

        titleLevel.text = friend.Title.Level.ToString();
        titleName.text = ((TitleType) friend.Title.Id).ToString();
        isFriendTag.SetActive(friend.IsFriend);

        if (NoticeAndActivityData.friendPointPercent != 1)
        {
            friendPoint.textMesh.Color = Color.green;
        }
        else
        {
            friendPoint.textMesh.Color = Color.white;
        }


        iconWrapper.SetActive(true);
        if (friend.IsFriend)
        {
            if (friend.IsInv == false)
            {
                // UserId 9999 gets a base of 100 instead of 40, so a percent of 1.5 shows +150
                // rather than +60.
                if (friend.UserId == 9999)
                {
                    friendPoint.text = "+" + Mathf.CeilToInt(100 * NoticeAndActivityData.friendPointPercent);
                }
                else
                {
                    friendPoint.text = "+" + Mathf.CeilToInt(40 * NoticeAndActivityData.friendPointPercent);
                }
            }
            else
            {
                // Invited friends show text in place of a number, and their icon is hidden.
                friendPoint.text = "Invited";
                iconWrapper.SetActive(false);
            }
            
        }
        else
        {
            // Non-friends get a base of 10, so a percent of 1.25 gives 12.5, which rounds up to
            // +13.
            friendPoint.text = "+" + Mathf.CeilToInt(10 * NoticeAndActivityData.friendPointPercent);
        }
    }
}
