using UnityEngine;

/// <summary>
/// Upgrade dialog of one owned gun: shows its next level and the coins and crystal it costs.
/// </summary>
public class GunUpgradeControl : MonoBehaviour
{
    public TouchableObject upgradeButton;
    public TouchableObject closeButton;
    public GoodsGunView gunView;
    public Sprite image;
    public NativeTextSprite needCoins;
    public NativeTextSprite needStones;

    private GunItem _gunItem;
    private int _coins;
    private int _stones;

    void Awake()
    {
        closeButton.SetClickEvent(() =>
        {
            Hide();
        });
        upgradeButton.SetClickEvent(() =>
        {
            SoundManager.GetInstance().Play("button");
            if (CommonUIControler.CheckCoins(_coins) && CommonUIControler.CheckStones(_stones))
            {
                Upgrade();
                return;
            }
            GemsExchangeWindow.GetInstance().InitialResource(_coins - UserInformation.coins, _stones - UserInformation.upgradeStones);
            GemsExchangeWindow.GetInstance().Show(string.Empty, Upgrade);
        });
    }

    /// <summary>
    /// The price of level n to n + 1 is entry n of the gun's cost data.
    /// </summary>
    public void Show(GunItem item)
    {
        _gunItem = item;
        int gunId = UserInformation.GetGunIdByUid(item.uId);
        _coins = ConstantData.gunCostData[gunId].Coins[(byte)item.gunLevel];
        _stones = ConstantData.gunCostData[gunId].Crystal[(byte)item.gunLevel];
        needCoins.text = _coins.ToString();
        needStones.text = _stones.ToString();
        image.SetImageRegion(item.gunData.GetTexture(item.gunLevel + 1));
        gameObject.SetActive(true);
        gunView.Show(item.gunData.data, item.quality, item.gunLevel + 1);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The server takes the prices and NetworkCenter raises the level; the card then shows it.
    /// </summary>
    private void Upgrade()
    {
        int uid = _gunItem.uId;
        NetworkCenter.UpgradeGun(uid, () =>
        {
            DataAnalysis.UpgradeGun(UserInformation.GetGunIdByUid(uid), UserInformation.GetGunLevelByUid(uid), UserInformation.GetGunQualityByUid(uid));
            SoundManager.GetInstance().Play("upgrade", 1f);
            TipsWordsView.GetInstance().Show("Upgrade complete!", TipsColor.Golden);
            _gunItem.RefreshGunData();
            CommonUIControler.RefreshGunItem();
            Hide();
        });
    }
}
