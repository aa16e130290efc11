/*
 * Runs the sundry goods shop screen. Awake builds twelve reusable goods slots, fetches the shop
 * contents and refresh countdown from the server, and wires the refresh, buy, arrow and slot
 * handlers. The chosen slot is held in selectedGoods: buying reads it, and a server refresh resets
 * it to slot 0. A once-per-second coroutine counts down to the next refresh and moves the car
 * along the bar, except while the refresh animation is moving the car. Tutorial steps hang off the
 * first shop load and the refresh and purchase dialogs, and the GunDialogManager tutorial flags
 * gate them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.lantevan.shop;
using UnityEngine;

public class SundryGoodsManager : MonoBehaviour
{
    public TouchableObject backgroundMask;
    public GameObject machine;
    public GameObject car;
    public Rectangle backButton;
    public TouchableObject buyButton;
    public GameObject animationButton;
    public Sprite selectedBoard;
    public NativeTextSprite goodsName;
    public NativeTextSprite goodsDescription;
    public GameObject prefabGoods;
    public UIContainer goodsWrapper;	
	public Transform gunsWrapper;
    public Transform othersWrapper;
    public Rectangle refreshBar;
    public TouchableObject refreshButton;
    public NativeTextSprite refreshTime;
    public TouchableObject leftArrow;
    public TouchableObject rightArrow;
    public GoodsGunView gunView;
    public GoodsDeviceView deviceView;
    /// <summary>
    /// Sent with every purchase request. It starts at 1.0 and nothing in this class assigns it
    /// again.
    /// </summary>
    private double _discount=1.0f;
    /// <summary>
    /// The slot that the buy button acts on. It stays null until the first shop reply sets it to
    /// slot 0.
    /// </summary>
    private GoodsItem selectedGoods;
    /// <summary>
    /// Absolute local time of the next refresh. The timer shows the gap between this and
    /// DateTime.Now, so the text does not depend on how evenly the coroutine ticks.
    /// </summary>
    private DateTime _refreshTime;
    private List<GoodsItem> _goodsList;
    private int _selectedIndex;
    /// <summary>
    /// Counter decremented once per tick. It drives the car position and the fallback reset to 7200
    /// seconds.
    /// </summary>
    private int _leftTimeSeconds;
    /// <summary>
    /// True while MoveCarCorutine animates the car, so UpdateCarPos leaves the car alone.
    /// </summary>
    private bool _isRefreshing;
    private void Awake()
    {
        // The predicate is true only for presses left of x -380 or right of x 80, that is, outside
        // the band between them.
        backgroundMask.SetDownEvent(wrapper =>
        {
            return wrapper.downPosition.x < -380f || wrapper.downPosition.x > 80f;
        });
        _goodsList = new List<GoodsItem>();
        // Slots must exist before the reply arrives, because the callback fills them by index.
        InitialGoodsList();
        NetworkCenter.GetShopData(RequestShopType.ShopInfo, (data) =>
        {
            _leftTimeSeconds = data.ShopInfo.RefreshTimeLeft;

            // TimeSpan splits the seconds into parts, e.g. 3725 seconds gives Hours 1, Minutes 2,
            // Seconds 5, shown as 01:02:05.
            TimeSpan leftTime = TimeSpan.FromSeconds(_leftTimeSeconds);
            _refreshTime = DateTime.Now.AddSeconds(_leftTimeSeconds);
            refreshTime.text = ShowTime(leftTime.Hours, leftTime.Minutes, leftTime.Seconds);
            // Slot i takes CommodityList[i]. The list needs at least as many entries as there are
            // slots, or List indexing throws ArgumentOutOfRangeException.
            for (int i = 0; i < _goodsList.Count; i++)
            {
                _goodsList[i].InitialGoods(data.ShopInfo.CommodityList[i]);
            }
            selectedGoods = _goodsList[0];
            ShowGoodsDetail(_goodsList[0].goodsData);

            // The countdown starts only after _refreshTime and _leftTimeSeconds hold server
            // values.
            StartCoroutine(CorutineOnTimer());
			ShowTutorial();
        });
        refreshButton.SetClickEvent(() =>
        {
            SoundManager.GetInstance().Play("click");
            // No gems are deducted here. MoveCarCorutine subtracts refreshShopNeedGems locally
            // once the server returns the new list.
            if (CommonUIControler.CheckDiamonds(ConstantData.refreshShopNeedGems))
            {
                ConfirmWindow.GetInstance().InitialWindow("Refreshing goods in the shop costs " + ConstantData.refreshShopNeedGems.ToString() + " gems. Do you want to continue?",  () =>
                {
                    RefreshGoods();
                }, null, ShowTutorialRefresh);
            }
        });
        buyButton.SetClickEvent(() =>
        {
            SoundManager.GetInstance().Play("common_click");
            // Checks run in order: nothing selected, then sold out, then affordability.
            if (selectedGoods == null)
            {
                TipsWordsView.GetInstance().Show("Select the item you want to buy first.");
                return;
            }
            if (selectedGoods.soldOutTag.activeSelf)
            {
                TipsWordsView.GetInstance().Show("That item is sold out!");
                return;
            }
            // The discounted price is rounded up, e.g. Price 150 at Discount 0.85 gives 127.5,
            // which becomes 128.
            int needResourceCount = Mathf.CeilToInt(selectedGoods.goodsData.Price*(float) selectedGoods.goodsData.Discount);
            CostType needResourceType = selectedGoods.goodsData.CostType;
            // When the player is short, only coin and upgrade stone costs open the exchange
            // window, with the shortfall. Any other cost type that is short does nothing here.
            if (CommonUIControler.CheckEnough(needResourceCount, needResourceType))
            {
                BuyCommodity();
            }
            else if (needResourceType == CostType.Coin)
            {
                // Shortfall worked example: needing 128 coins with 100 owned passes 28 as the coin
                // amount and 0 as the stone amount.
                GemsExchangeWindow.GetInstance().InitialResource(needResourceCount - UserInformation.coins, 0);
                GemsExchangeWindow.GetInstance().Show("Coins are not enough.", () =>
                {
                    BuyCommodity();
                }, ShowTutorialAfterBuyNotEnough);
            }else if (needResourceType == CostType.UpgradeStone)
            {
                GemsExchangeWindow.GetInstance().InitialResource(0, needResourceCount - UserInformation.upgradeStones);
                GemsExchangeWindow.GetInstance().Show("Crystals are not enough.", () =>
                {
                    BuyCommodity();
                });
            }
        });
        // Moves both wrappers back to the start layout set in InitialGoodsList (guns at x -150,
        // others at 300). The right arrow moves both by -450, so the others page takes the guns'
        // place.
        leftArrow.SetClickEvent(() =>
        {
            SoundManager.GetInstance().Play("common_click");
			iTween.MoveTo(othersWrapper.gameObject, new Vector3(300,10,-10), 0.5f);
			iTween.MoveTo(gunsWrapper.gameObject, new Vector3(-150,10,-10), 0.5f);
            // Update also sets arrow visibility every frame from gunsWrapper's x, so it overrides
            // these toggles while the tween runs.
            leftArrow.gameObject.SetActive(false);
            rightArrow.gameObject.SetActive(true);
        });
        rightArrow.SetClickEvent(() =>
        {
            SoundManager.GetInstance().Play("common_click");
            iTween.MoveTo(othersWrapper.gameObject, new Vector3(-150,10,-10), 0.5f);
            iTween.MoveTo(gunsWrapper.gameObject, new Vector3(-600,10,-10), 0.5f);
            leftArrow.gameObject.SetActive(true);
            rightArrow.gameObject.SetActive(false);
        });
        StartCoroutine(CoroutineOnButton());
        InitialEvent();
    }

    private void BuyCommodity()
    {
        // The slot is kept as the request leaves, so picking another slot before the reply
        // arrives does not change which item is credited and marked sold out.
        GoodsItem goods = selectedGoods;
        NetworkCenter.BuyCommodity(goods.goodsData.Id,_discount, (obj) =>
        {
            DataAnalysis.BuyGoods(goods.goodsData.CostType.ToString(),
                goods.goodsData.CommodityType.ToString());
            EventAfterPay(goods, goods.goodsData, obj.GunUid, obj.Result);
        });
    }
    
    /// <summary>
    /// Pads each part to two digits, e.g. (1, 2, 5) gives "01:02:05". Values of 100 or more keep
    /// all their digits.
    /// </summary>
    private string ShowTime(int h, int m, int s)
    {
        string hString;
        if (h < 10)
        {
            hString = "0" + h.ToString();
        }
        else
        {
            hString = h.ToString();
        }
        string mString;
        if (m < 10)
        {
            mString = "0" + m.ToString();
        }
        else
        {
            mString = m.ToString();
        }
        string sString;
        if (s < 10)
        {
            sString = "0" + s.ToString();
        }
        else
        {
            sString = s.ToString();
        }
        return hString + ":" + mString + ":" + sString;
    }
    private void InitialEvent()
    {
        // The matching removal is in OnDestroy. Without it, the static delegate would keep calling
        // a destroyed instance.
        ShopControler.delegateOnShowGoods += ShowGoodsDetail;
    }
    /// <summary>
    /// Hides the gun view, the device view and the description first, then turns back on only what
    /// the commodity type needs. Guns show gunView alone, key materials show the description plus
    /// deviceView, and every other type shows the description.
    /// </summary>
    private void ShowGoodsDetail(Commodity goodsData)
    {
        goodsName.text = ShopData.GetNameById(goodsData.SubId, goodsData.Amount);
        gunView.gameObject.SetActive(false);
        goodsDescription.gameObject.SetActive(false);
        deviceView.gameObject.SetActive(false);
        goodsDescription.text = ShopData.GetDescriptionById(goodsData);
		AnimationForCoroutine.GetPlusString(goodsDescription, 250);
        switch (goodsData.CommodityType)
        {
            case CommodityType.Coin:
                goodsDescription.gameObject.SetActive(true);
                break;
            case CommodityType.Diamond:
                goodsDescription.gameObject.SetActive(true);
                break;
            case CommodityType.UpgradeStone:
                goodsDescription.gameObject.SetActive(true);
                break;
            case CommodityType.NormalMaterial:
                goodsDescription.gameObject.SetActive(true);
                break;
            case CommodityType.Gun:
                GunTextureData gunTextureData = StaticData.GetGunData(goodsData.SubId);
                gunView.Show(gunTextureData.data,goodsData.Amount,0);
                break;
            case CommodityType.KeyMaterial:
                goodsDescription.gameObject.SetActive(true);
                deviceView.Show(goodsData.SubId);
                break;
            case CommodityType.Title:
                goodsDescription.gameObject.SetActive(true);
                break;
            case CommodityType.Ticket:
                goodsDescription.gameObject.SetActive(true);
                break;
            default:
                goodsDescription.gameObject.SetActive(true);
                break;
        }
    }
    private void RefreshGoods()
    {
        // The car animation and the slot update wait for the UpdateShopInfo reply.
        NetworkCenter.GetShopData(RequestShopType.UpdateShopInfo, (data) =>
        {
            DataAnalysis.GoodsRefresh();
            StartCoroutine(MoveCarCorutine(data));
        });
    }

    /// <summary>
    /// Car drives to x 450 (0.7 s) while the goods drop to y -500 (0.4 s). After 0.8 s the car is
    /// flipped and drives to -450 while the goods rise back to y -10 holding the new items. After
    /// another 0.7 s the car is flipped back. Both arrows are untouchable for the whole sequence.
    /// </summary>
    IEnumerator MoveCarCorutine(ResponseShopInfo data)
    {
		leftArrow.isTouchAble = false;
		rightArrow.isTouchAble = false;
        _isRefreshing = true;
        iTween.MoveTo(car,iTween.Hash("x",450,"time",0.7f,"easetype",iTween.EaseType.linear));
        iTween.MoveTo(goodsWrapper.gameObject,iTween.Hash("y",-500,"time",0.4f,"easetype",iTween.EaseType.linear));
        yield return new WaitForSeconds(0.8f);
        car.transform.localScale=new Vector3(1,1,1);
        iTween.MoveTo(car,iTween.Hash("x",-450,"time",0.7f,"easetype",iTween.EaseType.linear));
        iTween.MoveTo(goodsWrapper.gameObject,iTween.Hash("y",-10,"time",0.4f,"easetype",iTween.EaseType.linear));
        // The items are swapped while the wrapper is on its way back up.
        RefreshGoodsList(data.ShopInfo.CommodityList);
        _leftTimeSeconds = data.ShopInfo.RefreshTimeLeft;
        _refreshTime = DateTime.Now.AddSeconds(_leftTimeSeconds);
        TimeSpan leftTime = TimeSpan.FromSeconds(_leftTimeSeconds);
        refreshTime.text = ShowTime(leftTime.Hours, leftTime.Minutes, leftTime.Seconds);
        // Local deduction matching the cost shown in the refresh confirm dialog.
        UserInformation.diamond -= ConstantData.refreshShopNeedGems;
        yield return new WaitForSeconds(0.7f);
        car.transform.localScale=new Vector3(-1,1,1);
        // With the flag cleared, the timer's next tick puts the car back at the spot its remaining
        // time gives.
        _isRefreshing = false;
        
        ShowTutorialAfterRefresh();
		leftArrow.isTouchAble = true;
		rightArrow.isTouchAble = true;
    }
	////////////TUTORIAL
	private void ShowTutorial()
	{
		// Step 14 runs as a chain in which each callback starts the next step: right arrow, car,
		// then left arrow, first slot and buy button.
		ShowBuyAKTutorial();
		TutorialsControler.ShowBigTutorial(14, PersonType.SHOPGIRL, ()=>
		{
			TutorialsControler.ShowSmallTutorial(14, PersonType.SHOPGIRL,rightArrow.rectangle,()=>
			{
				TutorialsControler.ShowSimpleTutorial(14, PersonType.SHOPGIRL,car.GetComponent<Rectangle>(),()=>
				{
					StartCoroutine(ShowArrowTutorial());
				});
			});
		}, true);
	}

    private void ShowBuyAKTutorial()
    {
        // Shown only during the gun purchase tutorial; it points the commander guide at the
        // refresh button.
        if (GunDialogManager.inTutorial)
        {
            GuideMask.GetInstance().Show(PersonType.COMMANDER, false, refreshButton.rectangle, TutorialsControler.gunBuyTutorial[3],()=>{});
        }
    }
    private void ShowTutorialRefresh()
    {
        if (GunDialogManager.inTutorial)
        {
            // The close button stays disabled while the guide points at OK, and the guide's
            // callback turns it back on.
            ConfirmWindow.GetInstance().SetCloseButtonState(false);
            GuideMask.GetInstance().Show(PersonType.COMMANDER, false, ConfirmWindow.GetInstance().okButton.rectangle, TutorialsControler.gunBuyTutorial[4],()=>
            {
                ConfirmWindow.GetInstance().SetCloseButtonState(true);
            });
        }
    }
    private void ShowTutorialAfterRefresh()
    {
        if (GunDialogManager.inTutorial)
        {
            // Points at slot 0, which RefreshGoodsList has just reselected, and then at the buy
            // button.
            GuideMask.GetInstance().Show(PersonType.COMMANDER, true, _goodsList[0].rectangle, TutorialsControler.gunBuyTutorial[5],()=>
            {
                GuideMask.GetInstance().Show(PersonType.COMMANDER, false, buyButton.rectangle, TutorialsControler.gunBuyTutorial[6],()=>{});
            });
        }
    }
    private void ShowTutorialAfterBuy()
    {
        if (GunDialogManager.inTutorial)
        {
            GuideMask.GetInstance().Show(PersonType.COMMANDER, false, ConfirmWindow.GetInstance().okButton.rectangle, TutorialsControler.gunBuyTutorial[7],()=>
            {
                // Ends the purchase tutorial and starts the sale tutorial. That flag makes
                // EventAfterPay disable the confirm close button on a gun purchase.
                GunDialogManager.inTutorial = false;
                GunDialogManager.inSaleTutorial = true;
            });
        }
    }
    /// <summary>
    /// Given to the exchange window only on the coin shortfall path.
    /// </summary>
    private void ShowTutorialAfterBuyNotEnough()
    {
        Debug.LogError("Not Enough.");
        if (GunDialogManager.inTutorial)
        {
            GuideMask.GetInstance().Show(PersonType.COMMANDER, false, GemsExchangeWindow.GetInstance().gemsButton.rectangle, TutorialsControler.gunBuyTutorial[7],()=>
            {
                GunDialogManager.inTutorial = false;
                GunDialogManager.inSaleTutorial = true;
            });
        }
    }
    private IEnumerator ShowArrowTutorial()
    {
        // Waits one frame before the left arrow step.
        yield return 0;
        TutorialsControler.ShowSmallTutorial(14, PersonType.SHOPGIRL, leftArrow.rectangle, ()=>
        {
            // The right arrow is locked so the guns page stays in view while the first slot is
            // pointed out.
            rightArrow.isTouchAble = false;
            StartCoroutine(ShowFirstGoodsTutorial());
        });
    }

    private IEnumerator ShowFirstGoodsTutorial()
    {
        yield return new WaitForSeconds(0.6f);
        // Dragging stays off until ShowBuyTutorial turns it back on.
        TouchManager.SetMoveEventEnable(false);
        var gun = _goodsList[0];
        TutorialsControler.ShowSmallTutorial(14, PersonType.COMMANDER, gun.rectangle, () =>
        {
            StartCoroutine(ShowBuyTutorial());
            gun = null;
        }, true);

    }
    private IEnumerator ShowBuyTutorial()
    {
        // Every touch is blocked for 0.7 s before the buy button step.
        TouchManager.SetAllTouchAble(false);
        yield return new WaitForSeconds(0.7f);
        TouchManager.SetAllTouchAble(true);
        TouchManager.SetMoveEventEnable(true);
        TutorialsControler.ShowSmallTutorial(14, PersonType.SHOPGIRL, buyButton.rectangle, () =>
        {
            TutorialsControler.NextStep();
        });
    }
    private IEnumerator ShowBackToBagTuto()
    {
        // The 0.5 s wait lets the gun confirm window, opened right after this coroutine starts,
        // appear before step 15 points at its OK button.
        yield return new WaitForSeconds(0.5f);
		TutorialsControler.ShowSmallTutorial(15, PersonType.COMMANDER, ConfirmWindow.GetInstance().okButton.rectangle, () =>
        {
			TutorialsControler.NextStep();
		});
    }
	//////////////TUTORIAL
    private IEnumerator CorutineOnTimer()
    {
        // Loops until the coroutine is stopped, which Unity does when this object is destroyed.
        while (true)
        {
            _leftTimeSeconds--;
            // Once the counter runs out, the next refresh is taken to be 7200 seconds away
            // locally. The goods are not reloaded here.
            if (_leftTimeSeconds <= 0)
            {
                _leftTimeSeconds = 7200;
                _refreshTime = DateTime.Now.AddSeconds(_leftTimeSeconds);
            }
            // The shown time comes from _refreshTime rather than from the counter, e.g. a target
            // 90 s from now shows 00:01:30.
            TimeSpan lefttime = _refreshTime - DateTime.Now;
            refreshTime.text = ShowTime(lefttime.Hours, lefttime.Minutes, lefttime.Seconds);
            UpdateCarPos();
            yield return new WaitForSeconds(1f);
        }
    }
    private void InitialGoodsList()
    {
        selectedBoard.gameObject.SetActive(false);
        // The board is moved back to the wrapper before the slots are destroyed, because a click
        // may have parented it under one of them.
        selectedBoard.transform.parent = goodsWrapper.transform;
        gunsWrapper.transform.position = new Vector3(-150,10,-10);
        othersWrapper.transform.position = new Vector3(300,10,-10);
        for (int i = 0; i < _goodsList.Count; i++)
        {
            Destroy(_goodsList[i].gameObject);
        }
        _goodsList.Clear();
        for (int i = 0; i < 12; i++)
        {
            GoodsItem clone = Instantiate(prefabGoods).GetComponent<GoodsItem>();
            clone.transform.parent = goodsWrapper.transform;
            // Column i % 3, row (i % 6) / 3, page i / 6. For example, i = 4 goes to (0, -90) and i
            // = 7 to (450, 70). The parent setter below keeps world position, so this layout
            // survives the move.
            clone.transform.localPosition = new Vector3(-150 + (i % 3) * 150 + (i / 6) * 450, 70 - 160 * ((i % 6) / 3), 10);

            // The first six slots go to the guns page and the other six to the others page.
            if (i < 6)
            {
                clone.transform.parent = gunsWrapper;
            }
            else
            {
                clone.transform.parent = othersWrapper;
            }

            _goodsList.Add(clone);
            clone.touchableObject.SetClickEvent((w) =>
            {
                // A press that moved more than 30 units counts as a drag and selects nothing.
                if (Vector2.Distance(w.downPosition, w.position) > 30.0f)
                {
                    return;
                }
                // The machine swings out to x 600 in 0.2 s, then comes back to 290 with the second
                // tween's 0.2 s delay.
                iTween.MoveTo(machine, iTween.Hash("x", 600, "time", 0.2f, "easetype", iTween.EaseType.easeInOutQuad));
                iTween.MoveTo(machine, iTween.Hash("x", 290, "delay", 0.2f, "time", 0.4f, "easetype",
                    iTween.EaseType.easeOutBack));

                selectedBoard.gameObject.SetActive(true);
                // The board moves under the clicked slot, offset by -1 on z.
                selectedBoard.transform.parent = clone.transform;
                selectedBoard.transform.position = clone.transform.position + new Vector3(0, 0, -1);
                selectedGoods = clone;
                goodsName.text = ShopData.GetNameById(clone.goodsData.SubId, clone.goodsData.Amount);
                ShowGoodsDetail(clone.goodsData);
            });
        }
        // Touch clip bounds are recomputed now that the wrapper's children are in place.
        goodsWrapper.UpdateChildrensTouchClipBounds();
    }
    private void RefreshGoodsList(List<Commodity> commodities)
    {
        // Always fills twelve slots, so commodities must hold at least twelve entries.
        for (int i = 0; i < 12; i++)
        {
            _goodsList[i].InitialGoods(commodities[i]);
        }
        // The first slot is selected again, as when the shop opens, so buy takes the item shown.
        selectedGoods = _goodsList[0];
        // Slot 0 is selected but the board stays hidden until a slot is clicked.
        selectedBoard.gameObject.SetActive(false);
        ShowGoodsDetail(_goodsList[0].goodsData);
    }
    private void EventAfterPay(GoodsItem goods, Commodity commodity, int gunUid, bool result)
     {
        // Only friend point costs are deducted in this method. Other cost types are not subtracted
        // here.
        if (commodity.CostType == CostType.FriendPoint)
        {
            UserInformation.friendPoints -= Mathf.CeilToInt(commodity.Price*(float)commodity.Discount);
        }
        // Types with no case here, such as Title and Ticket, change no local totals but are still
        // marked sold out.
        switch (commodity.CommodityType)
        {
            case CommodityType.Coin:
                UserInformation.coins += commodity.Amount;
                break;
            case CommodityType.Diamond:
                UserInformation.diamond += commodity.Amount;
                break;
            case CommodityType.Gun:
                UserInformation.AddGun(commodity.SubId, 0, commodity.Amount,gunUid);
                if (GunDialogManager.inSaleTutorial)
                {
                    ConfirmWindow.GetInstance().SetCloseButtonState(false);
                }
                StartCoroutine(ShowBackToBagTuto());
                ConfirmWindow.GetInstance().InitialWindow("You've just got a new gun, will you go to have a look?", () =>
                {
                    ConfirmWindow.GetInstance().SetCloseButtonState(true);
                    MenuManager.menuState = MenuSceneState.GunDialogShow;
                    // Gun category from SubId, e.g. 1203 gives 1203 % 1000 = 203, then / 100 = 2,
                    // then - 1 = category 1.
                    GunDialogManager.defaultCategory = (GunCategory) (commodity.SubId%1000/100-1);
                    LoadingView.LoadLevelAsync(SceneType.Menu);
                }, null, ShowTutorialAfterBuy);
                break;
            case CommodityType.NormalMaterial:
                UserInformation.AddNormalMaterial(commodity.SubId, commodity.Amount);
                break;
            case CommodityType.UpgradeStone:
                UserInformation.upgradeStones += commodity.Amount;
                break;
            case CommodityType.KeyMaterial:
                UserInformation.AddKeyMaterial(commodity.SubId);
                break;
        }
        // NetworkCenter.BuyCommodity calls back only when result is true.
        goods.SetGoodsSoldOut();
        TipsWordsView.GetInstance().Show("Item Purchase Successful!",TipsColor.Golden);
    }

    IEnumerator CoroutineOnButton()
    {
        // Fades in over 1.6 s, fades out over 1.6 s, then starts a new copy of itself, so the
        // pulse repeats until the object is gone.
        animationButton.SetActive(true);
        yield return StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(animationButton.transform, 1.6f, 0f, 1f ));
        yield return StartCoroutine(AnimationForCoroutine.RectMeshFadeOut(animationButton.transform, 1.6f, 1f, 0f));
        StartCoroutine(CoroutineOnButton());
    }
    private void UpdateCarPos()
    {
        if (!_isRefreshing)
        {
            // Car x goes from -310 at 7200 s left to 500 at 0, e.g. 3600 s left gives 95.
            Utils.SetLocalPosition(car, new Vector2(500 - 810f*_leftTimeSeconds/7200f, 5f));
        }
        
    }

    private void Update()
    {
        // The right end sits at -150 and the left end at -599, just short of the -600 tween
        // target. Between them both arrows show.
        if (gunsWrapper.position.x >= -150)
        {
            leftArrow.gameObject.SetActive(false);
            rightArrow.gameObject.SetActive(true);
        }
        else if (gunsWrapper.position.x <= -599)
        {
            leftArrow.gameObject.SetActive(true);
            rightArrow.gameObject.SetActive(false);
        }
        else
        {
            leftArrow.gameObject.SetActive(true);
            rightArrow.gameObject.SetActive(true);
        }
    }

    void OnDestroy()
    {
		// Leaving the shop ends the purchase tutorial and detaches the goods detail handler.
		GunDialogManager.inTutorial = false;
        ShopControler.delegateOnShowGoods -= ShowGoodsDetail;
    }
}
