/*
 * Popup listing the player's titles. Awake builds up to four TitleItem cards from the prefab,
 * pairs each with titlesData and the user's title list, and parks the window off screen. Show
 * slides the window in and fades in a mask. When that tween ends, EndOfShow runs the first-visit
 * tutorial, hooks the back key and refreshes the cards. Hide slides it out, and EndOfHide clears
 * the mask and the open-window flag. iTween calls EndOfShow and EndOfHide by name through
 * oncomplete, so renaming them breaks this flow.
 */
using System.Collections.Generic;
using UnityEngine;

public class TitleManager : MonoBehaviour
{
    //prefab
    public GameObject prefabBox;

    //data
    public List<TitleObject> titlesData;

    //ui
    public UIContainer titlesWrapper;
    public TouchableObject closeButton;

    //other
    private Mask _mask;
    private NativeTextSprite _titleText;

    private List<TitleItem> titleList;

    private float _offsetY = -500;

    #region initialSetting
    Mask mask
    {
        get
        {
            if (_mask == null)
            {
                _mask = GetComponent<Mask>();
            }
            return _mask;
        }
    }

    void Awake()
    {
        titleList = new List<TitleItem>();

        _titleText = transform.Find("TitleName").GetComponent<NativeTextSprite>();
        _titleText.text = "title";

        closeButton.SetClickEvent(() =>
        {
            Hide();
        });
        var userTitleList = UserInformation.titleList;
        // At most 4 cards are built, and i % 4 keeps the titlesData index within 0 to 3.
        var titleLength = userTitleList.Count > 4 ? 4 : userTitleList.Count;
        for (int i = 0; i < titleLength; i++)
        {
            TitleItem item = GameObject.Instantiate(prefabBox).GetComponent<TitleItem>();
            item.transform.parent = titlesWrapper.transform;
            // Cards sit 205 units apart starting at x -250, giving -250, -45, 160 and 365.
            item.transform.localPosition = new Vector3(-250 + 205 * i, 0, 10);
            titlesWrapper.AddItem(item.gameObject);
            titleList.Add(item);
            item.initialData(titlesData[i % 4], userTitleList[i]);
        }
        titlesWrapper.UpdateChildrensTouchClipBounds();

        for (int i = 0; i < titleList.Count; i++)
        {
            // The card whose index equals the current title's Id is marked equipped; with no
            // current title, none are.
            if (UserInformation.currentTitle != null)
                titleList[i].SetEquipState((UserInformation.currentTitle.Id == i) ? true : false);
            else
                titleList[i].SetEquipState(false);
            // Each card's equip callback clears all cards, and TitleItem then re-marks the card
            // that was pressed.
            titleList[i].delegateOnEquip = () =>
            {
                foreach (var item in titleList)
                {
                    item.SetEquipState(false);
                }
            };
        }

        transform.position = new Vector3(0, 600, -240);
    }
    #endregion

    void InitialData()
    {
        List<com.lantevan.userinfo.Title> titles = UserInformation.titleList;
        int length = titles.Count > 4 ? 4 : titles.Count;
        for (int i = 0; i < length; i++)
        {
            if (titleList[i] != null)
                titleList[i].initialData(titlesData[i % 4], titles[i]);
        }
    }

    public void Show()
    {
        BackController.hasWindowOpen = true;

        UserInformation.CheckTitleLevel();
        if (AdControl.instance != null)
        {
            AdControl.instance.HideSliderAd();
        }

        SoundManager.GetInstance().Play("title_button");
        gameObject.SetActive(true);
        // With _offsetY at -500, the window starts at y 520 and eases down to y 0 in 0.4 s.
        gameObject.transform.position = new Vector3(10, -_offsetY + 20, -240);
        iTween.MoveTo(gameObject, iTween.Hash("y", 0, "easetype", iTween.EaseType.easeOutBack, "time", .4f, "oncomplete", "EndOfShow"));

        mask.gameObject.SetActive(true);
        mask.FadeInAnimation(0.5f, 0, 0.7f);
    }

    private void EndOfShow()
    {
        ShowTutorials();


        BackController.SetBackEvent(Hide);
        // Feeds each existing card the current title list again, up to four entries.
        InitialData();
    }

    public void Hide()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", 500, "easetype", iTween.EaseType.easeInBack, "time", .4f, "oncomplete", "EndOfHide"));
    }

    private void EndOfHide()
    {
        mask.ResetAlpha(0);
        gameObject.SetActive(false);
        BackController.hasWindowOpen = false;

    }

    private void ShowTutorials()
    {
        // Runs only while firstInTitle is 0. The flag is set in memory and saved to PlayerPrefs
        // inside the second dialog's callback, so the pair repeats until that callback runs.
        if (PlayerPrefControler.firstInTitle == 0)
        {
            TutorialMask.GetInstance().Show(PersonType.COMMANDER, TutorialsControler.titleTutorialText[0][0],
                TutorialsControler.titleTutorialText[0][1], () =>
            {
                TutorialMask.GetInstance().Show(PersonType.COMMANDER, TutorialsControler.titleTutorialText[1][0],
                    TutorialsControler.titleTutorialText[1][1], () =>
                {
                    PlayerPrefControler.firstInTitle = 1;
                    PlayerPrefs.SetInt("firstInTitle", 1);
                });
            });


        }
    }
}
