/*
 * Shows one owned gun as a two-sided card: a main side with image, name, stars and quality frame,
 * and a detail side, flipped by tapping. GunDialogManager sets uId, upgradeDialog and the two
 * delegates; InitialData then loads quality and level from UserInformation and fills the card. The
 * card's buttons report equip and sale requests back through delegateOnEquip and delegateOnSale,
 * and open the upgrade dialog directly.
 */
using UnityEngine;

public class GunItem : BaseMonoBehaviour
{
    private int _quality;

    public int quality
    {
        get
        {
            return _quality;
        }
    }

    public Sprite qualityBottom;

    public GameObject equipedTag;

    public GameObject newIconTag;

    public GameObject detailInformation;

    public GoodsGunView gunDetailView;
    
    public GameObject mainUI;

    public Sprite image;

    public TouchableObject touchableObj;

    public NativeTextSprite gunName;

    public TouchableObject equipButton;

    public TouchableObject buttonToUpgrade;

    public TouchableObject buttonSale;

    public GameObject maxTag;

    public TextureRegion[] cardBg = new TextureRegion[3];
    private GunTextureData _gun;
    private bool _isEquiped;
    private int _gunLevel;

    public int uId;
    [HideInInspector]
    public GunUpgradeControl upgradeDialog;


    public GameObject[] stars = new GameObject[5];

    public System.Action delegateOnEquip;

    public System.Action<int, int> delegateOnSale;

    public GunTextureData gunData
    {
        get
        {
            return _gun;
        }
    }

    public int gunLevel
    {
        get{
            return _gunLevel;
        }
    }
    private CardState _cardState;

    void Awake()
    {
        newIconTag.AddComponent<WarningAnimation>().angle = 10;
        touchableObj.SetDownEvent((TouchWrapper w) =>
        {
        });

        touchableObj.SetUpEvent((TouchWrapper w) =>
        {
        });

        touchableObj.SetClickEvent((TouchWrapper w) =>
        {
            // A press that moved more than 5 units horizontally counts as a drag, not a tap: a
            // press at x 100 and a click position of x 108 leave the card as it is.
            if (Mathf.Abs(w.position.x - w.downPosition.x) > 5f)
            {
                return;
            }
            newIconTag.SetActive(false);
            GameGlobal.newGunUId.Remove(uId);
            // Negative flips to Positive; any other state, including the initial one, flips to
            // Negative.
            switch (_cardState)
            {
                case (CardState.Negative):
                    SetCardState(CardState.Positive);
                    break;
                default:
                    SetCardState(CardState.Negative);
                    break;
            }
        });

        buttonSale.SetClickEvent(() =>
            {
                // The sale price is built from base cost, level and quality, then truncated to
                // int. For coinsCost 10000, level 2 and quality 1: coin = 2000 + 1500 + 2000 =
                // 5500, and stone = sqrt(10000) × 0.04 × 2 + 2 × 3 = 8 + 6 = 14.
                int coin = (int)(_gun.data.coinsCost * 0.2f + (_gunLevel + 1) * 500 + _quality * 2000);
                int stone = (int)(Mathf.Pow(_gun.data.coinsCost, 0.5f) * 0.04f * (_quality + 1) + 2 * (_gunLevel + 1));

                // The price goes out only through the delegate; without one the click does
                // nothing.
                if (delegateOnSale != null)
                {
                    delegateOnSale.Invoke(coin, stone);
                }
            });

        equipButton.SetDownEvent(() =>
            {
            });

        equipButton.SetClickEvent(() =>
            {
                newIconTag.SetActive(false);
                // Equipping, like tapping, clears the new-gun mark.
                GameGlobal.newGunUId.Remove(uId);
                if (delegateOnEquip != null)
                    delegateOnEquip.Invoke();
            });

        buttonToUpgrade.SetClickEvent(() =>
        {
            upgradeDialog.Show(this);
        });
    }

    void CheckNewGun()
    {
        if (GameGlobal.newGunUId.Contains(uId))
        {
            newIconTag.SetActive(true);
        }
        else
        {
            newIconTag.SetActive(false);
        }
    }

    public void SetCardState(CardState state)
    {
        // Requests for the current side are ignored; _cardState is set right after the animation
        // starts, so a second identical call is skipped as well.
        if (_cardState == state) return;
        if (state == CardState.Negative)
        {
            // Negative shows the detail side and anything else shows the main side; the swap
            // happens in the animation's callback.
            StartCoroutine(AnimationForCoroutine.CardChangeAnination(gameObject, () =>
                {
                    detailInformation.SetActive(true);
                    mainUI.SetActive(false);
                }, null));
        }
        else
        {
            StartCoroutine(AnimationForCoroutine.CardChangeAnination(gameObject, () =>
            {
                detailInformation.SetActive(false);
                mainUI.SetActive(true);
            }, null));
        }
        SetImageQuality();
        _cardState = state;
    }

    void SetImageQuality()
    {
        if (_quality != 0)
        {
            qualityBottom.gameObject.SetActive(true);
            // cardBg has three entries, one for each quality from 1 to 3.
            qualityBottom.SetImageRegion(cardBg[_quality - 1]);
            ShaderAssetManager.ChangeSpriteShader(qualityBottom, "ColorAddZGreater");
        }
        else
        {
            qualityBottom.gameObject.SetActive(false);
        }
    }

    public void ShowImage()
    {
        // Always returns to the main side but leaves _cardState unchanged.
        StartCoroutine(AnimationForCoroutine.CardChangeAnination(gameObject, () =>
         {
             detailInformation.SetActive(false);
             mainUI.SetActive(true);
             SetImageQuality();
         }, null));
    }

    public void InitialData(GunTextureData data)
    {
        _gun = data;
        RefreshGunData();
    }

    public void RefreshGunData()
    {
        // uId must be present in UserInformation.gunsUID; its index reads quality and level from
        // the parallel gunsQuality and gunsLevel lists, and an absent uId gives IndexOf -1, so the
        // lookup throws.
        _quality = UserInformation.gunsQuality[UserInformation.gunsUID.IndexOf(uId)];
        _gunLevel = UserInformation.gunsLevel[UserInformation.gunsUID.IndexOf(uId)];
        gunDetailView.Show(_gun.data, _quality, _gunLevel);
        SetImageQuality();

        SetGunNameColor(_quality);
        
        image.SetImageRegion(_gun.GetTexture(_gunLevel));
        gunName.text = _gun.data.gunName;

        ShowGunStar();
        CheckNewGun();
    }

    /// <summary>
    /// Quality 0 is white, 1 green, 2 purple and 3 orange; any other value falls back to white.
    /// </summary>
    void SetGunNameColor(int quality)
    {
        switch (quality)
        {
            case 0:
                gunName.textMesh.Color = Color.white;
                break;
            case 1:
                gunName.textMesh.Color = Color.green;
                break;
            case 2:
                gunName.textMesh.Color = new Color(0.5f, 0, 0.5f);
                break;
            case 3:
                gunName.textMesh.Color = new Color(1f,0.38039216f,0);
                break;
            default:
                gunName.textMesh.Color = new Color(1f,1f,1f);
                break;
        }
    }

    void ShowGunStar()
    {
        // Level 5 is the cap, where the upgrade button gives way to the max tag.
        if (_gunLevel == 5)
        {
            buttonToUpgrade.gameObject.SetActive(false);
            maxTag.SetActive(true);
            for (int i = 0; i < 5; i++)
            {
                stars[i].SetActive(false);
            }
        }
        else
        {
            maxTag.SetActive(false);
            buttonToUpgrade.gameObject.SetActive(true);
        }

        for (int i = 0; i < 5; i++)
        {
            stars[i].SetActive(false);
        }
        // Lights the first _gunLevel stars, so level 3 shows stars 0 to 2; at level 5 this
        // relights all five after the reset above.
        for (int i = 0; i < _gunLevel; i++)
        {
            stars[i].SetActive(true);
        }
    }

    public void SetGunEquiped(bool isEquiped)
    {
        _isEquiped = isEquiped;
        // An equipped card hides both its equip and sale buttons, so the equipped gun can't be
        // sold from its card.
        if (_isEquiped)
        {
            equipedTag.SetActive(true);
            equipButton.gameObject.SetActive(false);
            buttonSale.gameObject.SetActive(false);
        }
        else
        {
            buttonSale.gameObject.SetActive(true);
            equipedTag.SetActive(false);
            equipButton.gameObject.SetActive(true);
        }
    }
}
