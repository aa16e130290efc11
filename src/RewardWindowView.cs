using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the reward popup, kept as one instance across scene loads. GetInstance makes that instance
/// from a prefab the first time, and its Awake registers it. ShowReward picks the reward's image
/// from its ID range, fills the name, fades in the mask and plays the entry animation. The back key
/// closes the popup only once the animation ends. Hide closes it and runs the stored callback once.
/// </summary>
public class RewardWindowView : MonoBehaviour
{
    private static RewardWindowView _instance = null;

    public TextureRegion[] titleImages;
    public Sprite titleText;
    public GameObject bottomLight;
    public Sprite image;
    public NativeTextSprite description;

    public TouchableObject okButton;

    /// <summary>
    /// Title images, picked by the last digit of a title reward ID.
    /// </summary>
    public TitleObject[] title = new TitleObject[4];

    private Mask _mask;

    private System.Action _eventOnOk;

    /// <summary>
    /// Set by ShowReward and read by any code that needs to know whether the popup is open.
    /// </summary>
    private int _angle;

    public static bool isActive;

    void Awake()
    {
        // Places the window in front of other UI on z.
        transform.position = new Vector3(0, 0, -415);

        _mask = transform.Find("Mask").GetComponent<Mask>();
        _mask.gameObject.SetActive(false);

        okButton.SetClickEvent(() =>
        {
           Hide();
        });

        // Awake runs during Instantiate, so the instance is registered whether it comes from the
        // scene or from GetInstance.
        _instance = this;
        // The popup survives scene loads, so one instance serves every scene.
        DontDestroyOnLoad(gameObject);
    }

    public static RewardWindowView GetInstance()
    {
        if (_instance == null)
        {
            // Loads and creates the popup prefab; its Awake then sets _instance too.
            _instance = (Instantiate(PrefabAssetManager.Load("Local/CommonUI/RewardWindow", typeof(GameObject), false)) as GameObject).GetComponent<RewardWindowView>();
        }
        return _instance;
    }

    public void SetTitleImage(int index)
    {
        titleText.SetImageRegion(titleImages[index]);
    }

    public void ShowReward(com.lantevan.shop.Commodity commodity, System.Action callBack = null)
    {
        if (commodity == null)
        {
            return;
        }
        // A null commodity shows nothing and its callback never runs.
        ShowReward(commodity.SubId, commodity.Amount, callBack);
    }

    public void ShowReward(int rewardID, int rewardAmount, System.Action callBack = null)
    {
       isActive = true;


        SetTitleImage(2);
        _eventOnOk = callBack;

        // Unmatched IDs fall back to a coin image for amount 1000.
        TextureRegion rewardImage = StaticData.GetCoinImage(1000);
        // The thousands digit picks the kind: 1500 / 1000 = 1 is a gun, 3xxx is a key material,
        // 6xxx is a title. The 9001 to 9005 IDs give 9 and match no range check.
        if (rewardID / 1000 == 1)
        {
            rewardImage = StaticData.GetGunData(rewardID).texturesShow[0];
        }
        else if (rewardID / 1000 == 3)
        {
            rewardImage = StaticData.GetKeyMaterialImage(rewardID);
        }
        else if (rewardID ==9001)
        {
            rewardImage = StaticData.GetCoinImage(rewardAmount);
        }
        else if (rewardID == 9002)
        {
            rewardImage = StaticData.GetDiamondImage(rewardAmount);
        }
        else if (rewardID == 9003)
        {
            rewardImage = StaticData.GetUpgradeStoneImage(rewardAmount);
        }
        else if (rewardID == 9005)
        {
            rewardImage = StaticData.GetTicketImage(rewardAmount);
        }
        else if (rewardID / 1000 == 6)
        {
            // ID 6003 gives 6003 % 10 - 1 = 2, the third title.
            rewardImage = title[rewardID % 10 - 1].Image;

            // If the player already owns the title, the window is not shown; Hide still runs the
            // callback.
            if (UserInformation.CheckHasTitle(rewardID))
            {
                Hide();
                return;
            }
        }

        gameObject.SetActive(true);

        description.text = ShopData.GetNameById(rewardID, rewardAmount);
        image.SetImageRegion(rewardImage);
        // Starts the description's text effect.
        AnimationForCoroutine.GetPlusString(description, 400f);

        // Shows the mask behind the popup.
        _mask.FadeInAnimation(0.5f, 0, 0.7f);
        // Starts smaller so the scale tween enlarges it.
        gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        StartCoroutine(PlayAnimation());
    }
    private IEnumerator PlayAnimation()
    {
        // The scale tween runs in parallel; only the title flash is awaited.
        StartCoroutine(AnimationForCoroutine.AnimationOnItweenScale(gameObject, 0.5f, 1.0f, 1f, null));
        yield return StartCoroutine(AnimationForCoroutine.StarFlashIn(titleText.gameObject, 3, 0.3f));
        SoundManager.GetInstance().Play("level_up", 1f);
        bottomLight.SetActive(true);
        bottomLight.particleSystem.Play();
        yield return new WaitForSeconds(0.75f);
        bottomLight.SetActive(false);
        // The back key closes the popup only after the animation ends.
        BackController.SetBackEvent(() => { Hide(); });
    }

    public void Hide()
    {
        isActive = false;
        // The mask is turned off along with the window.
        _mask.gameObject.SetActive(false);
        gameObject.SetActive(false);

        // The callback is cleared before it runs, so one reward never triggers it twice and a
        // reward it shows keeps its own callback.
        System.Action eventOnOk = _eventOnOk;
        _eventOnOk = null;
        if (eventOnOk != null)
        {
            eventOnOk();
        }
    }

}
