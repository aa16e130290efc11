/*
 * Displays the player's gold, diamond, upgrade stone, war point and friend point counts and keeps
 * them current. Awake fills each label from UserInformation and subscribes one handler per
 * resource to its change event, and OnDestroy unsubscribes those same handlers. gold and diamond
 * must be assigned; the other three labels are optional and skipped when null. Awake also wires
 * the Shop child to open the gems window, with a red dot when GameGlobal.gemsDiscount is true.
 */
using UnityEngine;

public class ResourceInfoBar : MonoBehaviour {

    public NativeTextSprite gold;
    public NativeTextSprite diamond;
    public NativeTextSprite upgradeStone;
    public NativeTextSprite warPoint;
    public NativeTextSprite friendPoint;
    TouchableObject _shopButton;
    /// <summary>
    /// Kept in fields because removing an anonymous method needs the same delegate instance that
    /// was added; a newly written lambda would not match.
    /// </summary>
    System.Action<int> _onCoins, _onDiamonds, _onUpgradeStones, _onWarPoint, _onFriendPoints;

    void Awake()
    {
        _shopButton = transform.FindChild("Shop").GetComponent<TouchableObject>();
        if(_shopButton!=null) {
            // The dot reflects gemsDiscount as read here; later changes to it are not picked up by
            // this bar.
            _shopButton.gameObject.AddComponent<RedPointView>().SetState(GameGlobal.gemsDiscount);
            _shopButton.SetClickEvent(delegate() {
                GemsWindowView.GetInstance().Show(null);
            });
        }

        gold.text = UtilForCaculation.GetNumberString(UserInformation.coins.ToString());
        diamond.text = UtilForCaculation.GetNumberString(UserInformation.diamond.ToString());

        if(friendPoint != null)
        {
            friendPoint.text = UtilForCaculation.GetNumberString(UserInformation.friendPoints.ToString());
        }

        if(upgradeStone != null)
        {
            upgradeStone.text = UtilForCaculation.GetNumberString(UserInformation.upgradeStones.ToString());
        }

        if(warPoint != null)
        {
            // Shows current over maximum, e.g. 7/10.
            warPoint.text = UserInformation.warPoint.ToString() + "/" + UserInformation.fullWP.ToString();
        }

        // These handlers capture this bar, so they must be removed when it goes; OnDestroy removes
        // this bar's own, and other bars keep theirs.
        UserInformation.delegateOnCoinsChange += _onCoins = delegate(int n)
        {
            gold.text = UtilForCaculation.GetNumberString(n.ToString());
        };

        UserInformation.delegateOnDiamondsChange += _onDiamonds = delegate(int n)
        {
            diamond.text = UtilForCaculation.GetNumberString(n.ToString());
        };

        UserInformation.delegateOnUpgradeStoneChange += _onUpgradeStones = delegate(int n)
        {
            if(upgradeStone != null)
            {
                upgradeStone.text = UtilForCaculation.GetNumberString(n.ToString());
            }
        };

        UserInformation.delegateOnWarPointChange += _onWarPoint = delegate(int n)
        {
            if(warPoint != null)
            {
                // fullWP is read only when the war point changes, so a change to fullWP alone
                // leaves the text as it was until the next war point event.
                warPoint.text = n.ToString() + "/" + UserInformation.fullWP.ToString();
            }
        };

        UserInformation.delegateOnFriendPointChange += _onFriendPoints = delegate(int n)
        {
            if(friendPoint != null)
            {
                friendPoint.text = UtilForCaculation.GetNumberString(n.ToString());
            }
        };
    }

    /// <summary>
    /// Refreshes only gold, diamonds and upgrade stones; war and friend points update only through
    /// their events.
    /// </summary>
    public void RefreshResources()
    {
        gold.text = UtilForCaculation.GetNumberString(UserInformation.coins.ToString());
        diamond.text = UtilForCaculation.GetNumberString(UserInformation.diamond.ToString());
        if(upgradeStone != null)
        {
            upgradeStone.text = UtilForCaculation.GetNumberString(UserInformation.upgradeStones.ToString());
        }
    }

    void OnDestroy()
    {
        // Removes only this bar's handlers, so any other live bar still updates.
        UserInformation.delegateOnCoinsChange -= _onCoins;
        UserInformation.delegateOnDiamondsChange -= _onDiamonds;
        UserInformation.delegateOnUpgradeStoneChange -= _onUpgradeStones;
        UserInformation.delegateOnWarPointChange -= _onWarPoint;
        UserInformation.delegateOnFriendPointChange -= _onFriendPoints;
    }
}
