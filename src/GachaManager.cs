using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.lantevan.shop;

/// <summary>
/// Runs the gacha screen. Awake lays out 14 reward cards in a rectangular loop and 84 light points
/// around it, then fills the cards from the server's gacha info. A press on the go button checks
/// the remaining draws and tickets (a free ticket skips the ticket check) and asks the server for a
/// draw. When the draw succeeds, RunCardAnimation spins a highlight around the loop until it stops
/// on the server's index and then shows the reward. Once the reward window closes, that card is
/// marked sold out. The first-visit tutorials are chained through callbacks and flags stored in
/// PlayerPrefs.
/// </summary>
public class GachaManager : MonoBehaviour {

    public AudioClip gachaMusic;
    public GameObject selectedCard;

    public Transform cardsWrapper;
    public Transform pointsWrapper;

    public GameObject freeTag;
    public TouchableObject buyTicketButton;
    public NativeTextSprite ticketsAmount;
    public Sprite ticketsBar;
    public NativeTextSprite leftChances;
    public TouchableObject mask;
    public TouchableObject goButton;

    public GameObject PrefabGachaCard;
    public BuyTicketsWindow ticketsWindow;

    bool _hasFreeTickets;
    List<Commodity> gachaList;
    List<GachaCard> cardList;
    Commodity _reward;
    bool _isFirstIn;

    int _currentIndex;
    /// <summary>
    /// Set while the highlight is spinning and cleared when it stops.
    /// </summary>
    bool _isRunning;

    List<Vector2> cardPos;
    /// <summary>
    /// Default of 15 until the gacha info response replaces it with the server's count.
    /// </summary>
    int _leftChances = 15;

    public GameObject prefabPoint;
    List<GachaPoint> pointsList;

    void Awake()
    {
        GetCardsPosition();
        CreatePoints();

        // Keeps the ticket label in step with ticket changes. OnDestroy calls
        // UserInformation.ResetDelegate.
        UserInformation.delegateOnTicketsChange += delegate(int n)
        {
            ticketsAmount.text = UtilForCaculation.GetNumberString(n.ToString());
        };

        if (UserInformation.hasFreeTickets)
        {
            freeTag.SetActive(true);
        }
        else
        {
            freeTag.SetActive(false);
        }

        MusicManager.GetInstance().PlayMusic(gachaMusic, 0.8f);

        mask.GetComponent<Mask>().FadeInAnimation(0.5f, 0f, 0.7f);
        cardList = new List<GachaCard>();
        gachaList = new List<Commodity>();

        // GetCardsPosition must run before this, because InitialGacha reads cardPos for each of
        // the 14 cards.
        InitialGacha();

        goButton.SetClickEvent(delegate
        {
            SoundManager.GetInstance().Play("gacha_button", 1f);
            EventOnGacha();
        });

        buyTicketButton.SetClickEvent(delegate
        {
            ticketsWindow.Show();
        });
        ShowTutorials();
    }


    void InitialGacha()
    {
        // The cards are created before the request so the response callback can fill cardList by
        // index. The response has to list at least 14 rewards in the same order as the cards.
        for (int i = 0; i < 14; i ++)
        {
            GameObject cardObject = Instantiate(PrefabGachaCard);
            GachaCard card = cardObject.GetComponent<GachaCard>();

            cardObject.transform.position = new Vector3(cardPos[i].x, cardPos[i].y, -20);
            cardObject.transform.parent = cardsWrapper;
            cardList.Add(card);
        }
        NetworkCenter.GetShopData(RequestShopType.GachaInfo, delegate(ResponseShopInfo data)
        {
            _hasFreeTickets = data.GachaInfo.HasFree;
            UserInformation.hasFreeTickets = _hasFreeTickets;
            UserInformation.freeGachaCount = data.GachaInfo.LeftCount;
            ticketsAmount.text = UserInformation.tickets.ToString();
            // The server's left count controls both the label and the guard in EventOnGacha.
            leftChances.text = data.GachaInfo.LeftCount.ToString();
            _leftChances = data.GachaInfo.LeftCount;

            gachaList = data.GachaInfo.Rewards;
            for (int i = 0; i < 14; i++)
            {
                string _des;
                if (gachaList[i].CommodityType == CommodityType.Gun)
                {
                    _des = ShopData.GetNameById(gachaList[i].SubId, gachaList[i].Amount);
                }
                else
                {
                    _des = "X " + gachaList[i].Amount.ToString();
                }
                // The reward amount is passed as the card's quality argument, and SoldOut sets
                // whether the card starts greyed out.
                cardList[i].InitialCard(ShopData.GetCommodityImage(gachaList[i]), _des, gachaList[i].Amount, gachaList[i].CommodityType, gachaList[i].SoldOut);
            }


        });
    }

    void EventOnGacha()
    {
        // No request is made when the server-reported count is zero or less.
        if (_leftChances <= 0)
        {
            ConfirmWindow.GetInstance().InitialWindow("There are no rewards left! Please try it again tomorrow");
            return;
        }
        bool _hasTickets = false;

        if (_hasFreeTickets)
        {
            _hasTickets = true;
        }
        else
        {
            _hasTickets = CommonUIControler.CheckTickets();
        }
        if (_hasTickets)
        {
            NetworkCenter.RequestGacha(delegate(RspOnGacha obj)
            {
                if (obj.Result)
                {
                    _reward = obj.Reward;
                    StartCoroutine(RunCardAnimation(obj.Index, obj.Reward, obj.GunUuid));
                    UserInformation.tickets = obj.Tickets;
                    freeTag.gameObject.SetActive(false);
                    // Called before the flag is cleared, so the analytics event gets whether this
                    // draw used the free ticket.
                    DataAnalysis.GachaEvent(UserInformation.hasFreeTickets);
                    UserInformation.hasFreeTickets = false;
                    _hasFreeTickets = false;
                    ticketsAmount.text = obj.Tickets.ToString();
                    _leftChances = obj.LeftCount;
                    leftChances.text = _leftChances.ToString();
                }
            });
        }
        else
        {
            ticketsWindow.Show();
        }
    }

    /// <summary>
    /// Finds the card that holds this exact Commodity object (reference equality) and spins to it.
    /// If none matches, it falls back to card 0.
    /// </summary>
    void GetReward (Commodity reward, int gunUid)
    {
        int _rewardIndex = 0;
        for (int i = 0; i < gachaList.Count; i ++)
        {
            if (gachaList[i] == reward)
            {
                _rewardIndex = i;
                break;
            }
        }
        StartCoroutine(RunCardAnimation(_rewardIndex, reward, gunUid));
    }

    /// <summary>
    /// The highlight steps at least 50 times and then keeps going until it reaches index, skipping
    /// sold-out cards. Touches are blocked for the whole spin plus one second. The reward is then
    /// added, and the reward window's close callback marks the card as taken and re-enables the go
    /// button.
    /// </summary>
    IEnumerator RunCardAnimation (int index, Commodity commodity, int gunUid)
    {
        SoundManager.GetInstance().Play("gacha_button", 1f);
        TouchManager.SetAllTouchAble(false);
        GameGlobal.isAnimationPlay = true;
        _isRunning = true;

        goButton.isTouchAble = false;

        float _deltaT = 0.03f;

        int _runCount = 0;
        selectedCard.transform.position = cardList[_currentIndex].transform.position + Vector3.back;
        selectedCard.SetActive(true);
        for (int i = 0; i < pointsList.Count; i++)
        {
            StartCoroutine(pointsList[i].LightAnimation());
        }
        // Both conditions are needed: the highlight always makes at least 50 moves, even if it
        // passes the target earlier.
        while (_runCount < 50 || _currentIndex != index)
        {
            yield return new WaitForSeconds(_deltaT);
            _runCount++;
            // The first 36 steps wait 0.03 s each. After that each step adds 0.01^0.9 ≈ 0.0158 s,
            // so the spin slows down toward the end.
            if (_runCount > 36)
            {
                _deltaT += Mathf.Pow(0.01f, 0.9f);
            }
            // Wraps around the 14-card loop, for example 13 → 0.
            _currentIndex = (_currentIndex + 1) % 14;

            // Sold-out cards are skipped over, so the highlight only stops on rewards that can
            // still be drawn.
            while (gachaList[_currentIndex].SoldOut)
            {
                _currentIndex = (_currentIndex + 1) % 14;
            }

            selectedCard.transform.position = cardList[_currentIndex].transform.position + Vector3.back;
            SoundManager.GetInstance().Play("gachaCard", 1f);
        }
        _isRunning = false;

        for (int i = 0; i < pointsList.Count; i++)
        {
            pointsList[i].SetState(true);
        }

        yield return new WaitForSeconds(1f);
        ShopData.AddRewards(commodity, gunUid);
        GameGlobal.isAnimationPlay = false;
        TouchManager.SetAllTouchAble(true);
        RewardWindowView.GetInstance().ShowReward(commodity, delegate
        {
            // Uses _currentIndex, which equals the target index once the loop has ended.
            gachaList[_currentIndex].SoldOut = true;
            cardList[_currentIndex].SetCardState(true);
            goButton.isTouchAble = true;
            ShowAfterRewardTutorial();
            for (int i = 0; i < pointsList.Count; i++)
            {
                // Restores the alternating yellow/white pattern used at rest.
                pointsList[i].SetState(i%2 == 0);
            }
        });
        RewardWindowView.GetInstance().SetTitleImage(1);
    }

    void ShowTutorials ()
    {
        // Only on the first visit. Without a free ticket the tutorial is marked as seen and
        // skipped. Otherwise two dialogue pages lead into the ticket and go-button guide.
        if(PlayerPrefControler.firstInGacha == 0)
        {
            if (!UserInformation.hasFreeTickets)
            {
                PlayerPrefControler.firstInGacha = 1;
                return;
            }
            TutorialMask.GetInstance().Show(PersonType.CASINOGIRL, TutorialsControler.gachaTutorial[0][0], TutorialsControler.gachaTutorial[0][1], delegate
            {
                TutorialMask.GetInstance().Show(PersonType.CASINOGIRL, TutorialsControler.gachaTutorial[1][0], TutorialsControler.gachaTutorial[1][1], delegate
                {
                    ShowTicketsTutorial();
                }, true);
            }, true);
        }
    }

    void ShowTicketsTutorial()
    {
        GuideMask.GetInstance().ShowText(PersonType.CASINOGIRL, "Here are your tickets. ", ticketsBar.rectangle, delegate
       {
           GuideMask.GetInstance().Show(PersonType.CASINOGIRL, false, goButton.rectangle, "Try your luck. This time's free!", delegate
           {
               PlayerPrefControler.firstInGacha = 1;
               PlayerPrefs.SetInt("firstInGacha", 1);
               // Makes ShowAfterRewardTutorial show its closing page once, after this first draw's
               // reward window closes.
               _isFirstIn = true;
           });
       });
    }

    void ShowAfterRewardTutorial()
    {
        if (_isFirstIn)
        {
            TutorialMask.GetInstance().Show(PersonType.CASINOGIRL, TutorialsControler.gachaTutorial[2][0], TutorialsControler.gachaTutorial[2][1], delegate { _isFirstIn = false; }, true);
        }
    }

    /// <summary>
    /// Builds the 14 card positions in loop order: the top row left to right (x = -270 to 270 in
    /// steps of 108, y = 114), then (270, 0), then the bottom row right to left at y = -114, then
    /// (-270, 0).
    /// </summary>
    void GetCardsPosition ()
    {
        cardPos = new List<Vector2>();

        for (int i = 0; i < 6; i ++)
        {
            cardPos.Add(new Vector2(-(270 - 108 * i), 114));
        }

        cardPos.Add(new Vector2(270, 0));

        for (int i = 0; i < 6; i++)
        {
            cardPos.Add(new Vector2(270 - 108 * i, -114));
        }

        cardPos.Add(new Vector2(-270, 0));
    }

    /// <summary>
    /// Places 84 points around the board: 28 along the top (x from -350 in steps of 25), 14 down
    /// the right side, 28 along the bottom and 14 up the left side. It then alternates yellow and
    /// white by position.
    /// </summary>
    void CreatePoints ()
    {
        pointsList = new List<GachaPoint>();

        for (int i = 0; i < 28; i++)
        {
            GachaPoint point = Instantiate(prefabPoint).GetComponent<GachaPoint>();
            point.transform.position = new Vector3(-350 + 25 * i, 180, -30);
            pointsList.Add(point);
        }

        for (int i = 0; i < 14; i++)
        {
            GachaPoint point = Instantiate(prefabPoint).GetComponent<GachaPoint>();
            point.transform.position = new Vector3(350, 180 - 26 * i, -30);
            pointsList.Add(point);
        }

        for (int i = 0; i < 28; i++)
        {
            GachaPoint point = Instantiate(prefabPoint).GetComponent<GachaPoint>();
            point.transform.position = new Vector3(350 - 25 * i, -180, -30);
            pointsList.Add(point);
        }

        for (int i = 0; i < 14; i++)
        {
            GachaPoint point = Instantiate(prefabPoint).GetComponent<GachaPoint>();
            point.transform.position = new Vector3(-350, -180 + 26 * i, -30);
            pointsList.Add(point);
        }

        for (int i = 0; i < pointsList.Count; i++)
        {
            pointsList[i].SetState(i % 2 == 0);
             pointsList[i].transform.parent = pointsWrapper;
        }
    }

    void OnDestroy()
    {
        UserInformation.ResetDelegate();
    }
}
