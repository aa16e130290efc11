/*
 * Drives the economy screens end to end. The constructor clears the engine and the player's static
 * state, binds the asset bundles and builds the common window prefabs; LogIn then creates a player
 * on the server, edits its record and reloads it. Each test assembles a screen under an inactive
 * root, activates it, taps its buttons through simulated touches and runs frames or seconds for
 * replies and animations. Assertions check the client's UserInformation and, where a change must
 * persist, the matching field of the server record held in _record. Dispose clears the windows'
 * static flags that survive the reset.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using com.lantevan.shop;
using GameServer;
using UnityEngine;
using Xunit;
using static ScriptParts;

/// <summary>
/// The shop, gems, tickets, gacha, weapon dialog, device centre, war points, power check and
/// rewards, driven through the screens' scripts as their scenes hold them.
/// </summary>
public class EconomyTests : IDisposable
{
    /// <summary>
    /// The logged-in player's record on the server, set by LogIn; tests change it to arrange a case
    /// and compare it with UserInformation to check that a change reached the server.
    /// </summary>
    private PlayerRecord _record;

    public EconomyTests()
    {
        // An empty scene is loaded and given one frame before the reset, so the previous test's
        // scene objects are replaced first.
        Engine.RegisterScene("Empty", () => { });
        Application.LoadLevel("Empty");
        Engine.Frame();
        Engine.Reset();
        UserInformation.ResetDelegate();
        // A new GUID for each test, so that each LogIn starts a player not seen before.
        PlayerPrefs.SetString("GUID", Guid.NewGuid().ToString());
        // The bundles BootStrap binds.
        DataAssetManager.Bind(Bundle("Data"));
        ShaderAssetManager.Bind(Bundle("Shader"));
        // Every texture type reads from the same Texture bundle.
        foreach (TextureType type in Enum.GetValues(typeof(TextureType)))
        {
            TextureAssetManager.Bind(type, Bundle("Texture"));
        }
        // The start's analytics, as BootStrap leaves it.
        new GameObject("Countly").AddComponent<Countly>().Init("", "", "");
        new GameObject("CountlyForZEO").AddComponent<CountlyForZEO>().Init("", "", "");
        // The common windows' prefabs.
        Prefab<SoundManager>("Local/CommonUI/SoundManager");
        Prefab<ConfirmWindow>("Local/CommonUI/ConfirmWindow");
        Prefab<Sprite>("Local/CommonUI/RedPoint");
        Prefab<TipsWordsView>("Local/CommonUI/WarningText");
        // The exchange window gets a material manager that holds no materials.
        Prefab<GemsExchangeWindow>("Local/CommonUI/NotEnoughWindow", w => w.materialManager = Part<MaterialManager>(w.gameObject, m => m.normalMaterialObject = new MaterialNormal[0]));
        Prefab<RewardWindowView>("Local/CommonUI/RewardWindow", w =>
        {
            w.titleImages = new TextureRegion[3];
            w.bottomLight = Part<ParticleSystem>(w.gameObject).gameObject;
            Part<Mask>(w.gameObject).name = "Mask";
        });
        Prefab<GemsWindowView>("Local/CommonUI/GemsWindow", w =>
        {
            Part<NativeTextSprite>(w.gameObject).name = "Title";
            Part<Mask>(w.gameObject).name = "Mask";
            Part<Mask>(w.gameObject).name = "FirstMask";
            w.shop = Part<TouchableObject>(w.gameObject).gameObject;
            w.gacha = Part<TouchableObject>(w.gameObject).gameObject;
            w.gemsItems = new List<GemsItem>();
            for (int i = 1; i <= 6; i++)
            {
                // Copied to a local so each lambda captures its own index, 1 to 6, instead of the
                // loop variable's last value.
                int index = i;
                // Each gem item sits on its own touchable object and carries a sprite named
                // DiscountTag.
                GemsItem item = Part<GemsItem>(w.gameObject, g => g.index = index, Part<TouchableObject>(w.gameObject).gameObject);
                Part<Sprite>(item.gameObject).name = "DiscountTag";
                w.gemsItems.Add(item);
            }
        });
    }

    /// <summary>
    /// The windows a test leaves open keep their static flags past the engine's reset; they are
    /// cleared here so that the next test's back key finds none open.
    /// </summary>
    public void Dispose()
    {
        RewardWindowView.isActive = false;
        ConfirmWindow.isActive = false;
        GemsWindowView.isActive = false;
        GemsExchangeWindow.isActive = false;
        AddPowerWindow.isActive = false;
        BackController.hasWindowOpen = false;
        GameGlobal.isAnimationPlay = false;
        // The device centre's research leaves the guide's hand up, which holds the back key.
        GameGlobal.isBackEnable = true;
    }

    private static AssetBundle Bundle(string name)
    {
        // The bundle is read from the streaming assets folder through a file URL ending in the
        // bundle's name.
        return new WWW("file://" + Application.streamingAssetsPath + "/" + name).assetBundle;
    }

    /// <summary>
    /// Logs a new player in and loads the game data, as the start does, after the day's first load
    /// (which credits the logon bonus).
    /// </summary>
    private void LogIn(int level = 10, int coins = 1000, int diamond = 20, Action<PlayerRecord> setup = null)
    {
        // The login and each data load need a frame to finish before the record or UserInformation
        // can be read.
        NetworkCenter.Login(null, true, false, true);
        Engine.Frame();
        NetworkCenter.InitialGameData(null, false);
        Engine.Frame();
        // The record is edited only after the day's first load has credited the logon bonus, so
        // the given values are the exact balances the tests start from: LogIn(coins: 5000) leaves
        // UserInformation.coins at 5000.
        _record = Server.GetRecord(UserInformation.userID);
        _record.level = level;
        _record.coins = coins;
        _record.diamond = diamond;
        if (setup != null)
        {
            setup(_record);
        }
        // The second load copies the edited record into UserInformation.
        NetworkCenter.InitialGameData(null, false);
        Engine.Frame();
    }

    /// <summary>
    /// Taps a button once its window has come in, given a size and a place in front of the rest
    /// as its prefab gives it.
    /// </summary>
    private static void Tap(Component button)
    {
        // Waits for the window's entry before touching anything in it.
        Engine.Run(0.6f);
        TouchableObject touchable = button.GetComponent<TouchableObject>();
        // The button gets a known size and point so the touch lands on it whatever its layout; a z
        // of -900 puts it in front of the other touchables, and its own place is restored after
        // the release.
        Vector3 place = touchable.transform.position;
        touchable.rectangle.Size = new Vector2(40, 40);
        touchable.transform.position = new Vector3(400, 220, -900);
        // A press and a release at the same point, each in its own frame, make one tap.
        Engine.SetTouches(At(400, 220, TouchPhase.Began));
        Engine.Frame();
        Engine.SetTouches(At(400, 220, TouchPhase.Ended));
        Engine.Frame();
        touchable.transform.position = place;
    }

    private static GameObject Child(Component owner, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = owner.transform;
        return go;
    }

    private static GameObject Scene()
    {
        // Starts inactive so that every part and field of a screen is set before the test
        // activates it.
        GameObject root = new GameObject("Scene");
        root.SetActive(false);
        return root;
    }

    /// <summary>
    /// A card prefab the screen instantiates, kept out of the scene.
    /// </summary>
    private static GameObject Template<T>(Action<T> setup = null) where T : Component
    {
        // The template is registered as the asset "Test/" plus the type's name, and carries a
        // Sprite and a TouchableObject besides T so its copies can be shown and tapped.
        GameObject go = new GameObject(typeof(T).Name);
        Engine.RegisterAsset("Test/" + typeof(T).Name, go);
        go.AddComponent<Sprite>();
        go.AddComponent<TouchableObject>();
        Part<T>(null, setup, go);
        return go;
    }

    private static GoodsGunView GunView(GameObject parent)
    {
        // The gun view gets a child named Power holding a text sprite named ProName.
        return Part<GoodsGunView>(parent, v => Part<NativeTextSprite>(Child(v, "Power")).name = "ProName");
    }

    /// <summary>
    /// A scroll list whose view covers the screen.
    /// </summary>
    private static UIContainer List(GameObject parent)
    {
        return Part<UIContainer>(parent, c => c.rectangle.Size = new Vector2(2000, 2000));
    }

    private static T[] All<T>() where T : Component
    {
        // Finds every object of type T in the scene and casts each to T.
        return Array.ConvertAll(UnityEngine.Object.FindSceneObjectsOfType(typeof(T)), o => (T)o);
    }

    private SundryGoodsManager BuildShop()
    {
        GameObject root = Scene();
        SundryGoodsManager shop = Part<SundryGoodsManager>(root, s =>
        {
            s.prefabGoods = Template<GoodsItem>(g =>
            {
                // The goods card's texture arrays hold four null slots each.
                g.costIconTextures = new TextureRegion[4];
                g.gunCategoryIcons = new TextureRegion[4];
                g.cardsBg = new TextureRegion[4];
            });
            s.gunView = GunView(root);
            s.deviceView = Part<GoodsDeviceView>(root);
            s.car = Part<Rectangle>(root).gameObject;
        });
        root.SetActive(true);
        // One frame after activation lets the shop build its goods cards from the record.
        Engine.Frame();
        return shop;
    }

    [Fact]
    public void ShopShowsTheServersGoodsAndBuyingOneCreditsItAndMarksItSoldOut()
    {
        LogIn(coins: 5000);
        SundryGoodsManager shop = BuildShop();
        GoodsItem[] items = All<GoodsItem>();
        // Twelve cards are shown; their ids, sorted, must equal the record's first twelve shop ids
        // in record order.
        Assert.Equal(12, items.Length);
        List<int> shown = new List<int>();
        foreach (GoodsItem item in items)
        {
            shown.Add(item.goodsData.Id);
        }
        shown.Sort();
        Assert.Equal(_record.shop.ConvertAll(c => c.Id).GetRange(0, 12), shown);

        GoodsItem gun = Array.Find(items, i => i.goodsData.SubId == 1102);
        // The first tap selects the gun card and the second buys it; the extra frame lets the
        // purchase complete before the checks.
        Tap(gun);
        Tap(shop.buyButton);
        Engine.Frame();
        Assert.Contains(1102, UserInformation.gunList);
        Assert.Equal(5000 - gun.goodsData.Price, UserInformation.coins);
        Assert.True(gun.soldOutTag.activeSelf);

        // Selecting another card shows that goods' name.
        Tap(Array.Find(items, i => i.goodsData.SubId == 3001));
        Assert.Equal("Rampart Key Material", shop.goodsName.text);
    }

    [Fact]
    public void BuyingWhatThePlayerCannotAffordExchangesGemsForTheShortfallOrOpensTheGemWindow()
    {
        LogIn(coins: 100, diamond: 10);
        SundryGoodsManager shop = BuildShop();
        GoodsItem[] items = All<GoodsItem>();
        Tap(Array.Find(items, i => i.goodsData.SubId == 1102));
        Tap(shop.buyButton);
        Assert.True(GemsExchangeWindow.isActive);
        // 700 coins short at 100 coins a gem.
        Assert.Equal("7", GemsExchangeWindow.GetInstance().gemsText.text);
        Tap(GemsExchangeWindow.GetInstance().gemsButton);
        Engine.Frame();
        // Worked numbers: 100 coins held and 700 short put the gun's price at 800; paying 7 of the
        // 10 gems leaves 3 gems and 100 + 700 - 800 = 0 coins.
        Assert.Contains(1102, UserInformation.gunList);
        Assert.Equal(0, UserInformation.coins);
        Assert.Equal(3, UserInformation.diamond);

        // With 3 gems left, a gem-priced purchase opens the gem window after the confirm instead
        // of buying, so the gems stay at 3 and the gun list still holds two guns.
        Tap(Array.Find(items, i => i.goodsData.CostType == CostType.Diamond));
        Tap(shop.buyButton);
        Tap(ConfirmWindow.GetInstance().okButton);
        Assert.True(GemsWindowView.isActive);
        Assert.Equal(3, UserInformation.diamond);
        Assert.Equal(2, UserInformation.gunList.Count);
    }

    [Fact]
    public void RefreshingTheShopCostsItsGemsAndBringsNewGoods()
    {
        LogIn(diamond: 20);
        SundryGoodsManager shop = BuildShop();
        List<int> before = _record.shop.ConvertAll(c => c.Id);
        Tap(shop.refreshButton);
        Tap(ConfirmWindow.GetInstance().okButton);
        // Two seconds let the refresh finish before its cost and the new goods are checked.
        Engine.Run(2);
        Assert.Equal(20 - ConstantData.refreshShopNeedGems, UserInformation.diamond);
        Assert.Equal(UserInformation.diamond, _record.diamond);
        Assert.NotEqual(before, _record.shop.ConvertAll(c => c.Id));
        // A card on screen shows the record's new first goods.
        Assert.Equal(_record.shop[0].Id, ((GoodsItem)UnityEngine.Object.FindObjectOfType(typeof(GoodsItem))).goodsData.Id);
    }

    [Fact]
    public void AfterAGemRefreshBuyTakesTheFirstSlotShown()
    {
        LogIn(coins: 5000, diamond: 1000);
        SundryGoodsManager shop = BuildShop();
        GoodsItem[] items = All<GoodsItem>();
        // The key material is selected before the refresh, so the test checks that the selection
        // moves to the first slot afterwards.
        GoodsItem key = Array.Find(items, i => i.goodsData.SubId == 3001);
        Tap(key);
        Tap(shop.refreshButton);
        Tap(ConfirmWindow.GetInstance().okButton);
        Engine.Run(2);
        // The cards found before the refresh are searched for the new first id, so the same cards
        // take the new goods.
        GoodsItem first = Array.Find(items, i => i.goodsData.Id == _record.shop[0].Id);
        Assert.Equal(ShopData.GetNameById(first.goodsData.SubId, first.goodsData.Amount), shop.goodsName.text);
        Tap(shop.buyButton);
        Engine.Frame();
        Assert.True(first.soldOutTag.activeSelf);
        Assert.Contains(first.goodsData.SubId, UserInformation.gunList);
        // The card that held the key before the refresh is not marked sold out.
        Assert.False(key.soldOutTag.activeSelf);
    }

    [Fact]
    public void AGemPackPurchaseGoesToBillingAndEndsUnpaid()
    {
        LogIn(diamond: 20);
        GemsWindowView.GetInstance().Show();
        Engine.Frame();
        // The third gem pack is tapped; the last purchase launched must be the third entry of
        // IAPHelper.iapEvent.
        Tap(GemsWindowView.GetInstance().gemsItems[2]);
        Engine.Run(1);
        Assert.Equal(IAPHelper.iapEvent[2], IAPHelper.launched[IAPHelper.launched.Count - 1]);
        // The purchase ends unpaid, so the gems stay at 20, the player is not marked as paid and
        // the first-purchase reward is still shown.
        Assert.Equal(20, UserInformation.diamond);
        Assert.False(UserInformation.isPaidUser);
        Assert.True(GemsWindowView.GetInstance().firstReward.activeSelf);
    }

    private BuyTicketsWindow BuildTicketsWindow(GameObject root)
    {
        return Part<BuyTicketsWindow>(root, w =>
        {
            Part<NativeTextSprite>(w.gameObject).name = "Title";
            // Ticket cards are copied from a template with no extra setup.
            w.item = Template<TicketCard>();
        });
    }

    [Fact]
    public void BuyingTicketsAddsTicketsForTheirGems()
    {
        LogIn(diamond: 200);
        GameObject root = Scene();
        BuyTicketsWindow window = BuildTicketsWindow(root);
        root.SetActive(true);
        window.Show();
        Engine.Run(1);
        // The card offering five tickets is found by its number text.
        TicketCard card = Array.Find(Array.ConvertAll(UnityEngine.Object.FindSceneObjectsOfType(typeof(TicketCard)), o => (TicketCard)o), c => c.number.text == "5");
        int tickets = UserInformation.tickets;
        Tap(card.bg);
        Tap(ConfirmWindow.GetInstance().okButton);
        Engine.Frame();
        Assert.True(RewardWindowView.isActive);
        Tap(RewardWindowView.GetInstance().okButton);
        Assert.Equal(tickets + 5, UserInformation.tickets);
        // Five tickets cost 145 gems, leaving 200 - 145 = 55, and the record holds the same
        // tickets and gems.
        Assert.Equal(200 - 145, UserInformation.diamond);
        Assert.Equal(_record.tickets, UserInformation.tickets);
        Assert.Equal(_record.diamond, UserInformation.diamond);
    }

    [Fact]
    public void AGachaSpinStopsOnTheServersRewardAndCreditsIt()
    {
        LogIn(coins: 1000);
        // Only the third prize (2000 coins) is left to win.
        for (int i = 0; i < _record.gacha.Count; i++)
        {
            _record.gacha[i].SoldOut = i != 2;
        }
        PlayerPrefControler.firstInGacha = 1;
        GameObject root = Scene();
        GachaManager gacha = Part<GachaManager>(root, g =>
        {
            g.mask = Part<Mask>(root).GetComponent<TouchableObject>();
            g.ticketsWindow = BuildTicketsWindow(root);
            g.PrefabGachaCard = Template<GachaCard>();
            g.prefabPoint = Template<GachaPoint>();
        });
        root.SetActive(true);
        Engine.Frame();
        Tap(gacha.goButton);
        // Ten seconds cover the spin until the reward window opens.
        Engine.Run(10);
        Assert.True(RewardWindowView.isActive);
        Assert.Equal(ShopData.GetNameById(9001, 2000), RewardWindowView.GetInstance().description.text);
        // 1000 coins plus the 2000 won make 3000, and the record matches.
        Assert.Equal(3000, UserInformation.coins);
        Assert.Equal(_record.coins, UserInformation.coins);
        GachaCard[] cards = Array.ConvertAll(UnityEngine.Object.FindSceneObjectsOfType(typeof(GachaCard)), o => (GachaCard)o);
        // The selected card sits one unit in front of the third card, Vector3.back being (0, 0,
        // -1).
        Assert.Equal(cards[2].transform.position + Vector3.back, gacha.selectedCard.transform.position);
        Tap(RewardWindowView.GetInstance().okButton);
        Assert.True(cards[2].gotTag.activeSelf);
    }

    private static GunDialogManager BuildGunDialog()
    {
        GameObject root = Scene();
        GunDialogManager dialog = Part<GunDialogManager>(root, d =>
        {
            // Each of the four tabs gets a sprite named image and its own scroll list.
            for (int i = 0; i < 4; i++)
            {
                d.gunTab[i] = Part<TouchableObject>(root);
                Part<Sprite>(d.gunTab[i].gameObject).name = "image";
                d.gunsListWrapper[i] = List(root).gameObject;
            }
            // The resource bar gets a touchable child named Shop.
            d.resourceView = Part<ResourceInfoBar>(root, b => Part<TouchableObject>(null, null, Child(b, "Shop")));
            d.upgradeDialog = Part<GunUpgradeControl>(root, u => u.gunView = GunView(root));
            d.saleGunWindow = Part<SaleGunView>(root);
            d.prefabGunItem = Template<GunItem>(g => g.gunDetailView = GunView(g.gameObject));
        });
        MenuManager.menuState = MenuSceneState.GunDialogShow;
        root.SetActive(true);
        Engine.Frame();
        return dialog;
    }

    [Fact]
    public void TheWeaponDialogEquipsUpgradesAndSellsAGun()
    {
        LogIn(coins: 5000, setup: r =>
        {
            // The new player already holds gun 1101; the setup adds 1102 and 50 upgrade stones.
            r.AddGun(1102, 1);
            r.upgradeStones = 50;
        });
        GunDialogManager dialog = BuildGunDialog();
        GunItem[] cards = All<GunItem>();
        GunItem first = Array.Find(cards, c => UserInformation.GetGunIdByUid(c.uId) == 1101);
        GunItem second = Array.Find(cards, c => UserInformation.GetGunIdByUid(c.uId) == 1102);

        Tap(second.equipButton);
        // Equipping writes the gun's uid into slot 0 on both the client and the record.
        Assert.Equal(second.uId, GameGlobal.currentGunsUId[0]);
        Assert.Equal(second.uId, _record.equipedGuns[0]);
        Assert.True(second.equipedTag.activeSelf);
        // Once 1101 is out of slot 0, its card shows a sale button.
        Assert.True(first.buttonSale.gameObject.activeSelf);

        Tap(second.buttonToUpgrade);
        // The first upgrade, from level 0 to 1, costs Coins[0] of gun 1102's cost table;
        // afterwards the first star shows and the upgrade dialog closes.
        int price = ConstantData.gunCostData[1102].Coins[0];
        Assert.Equal(price.ToString(), dialog.upgradeDialog.needCoins.text);
        Tap(dialog.upgradeDialog.upgradeButton);
        Engine.Frame();
        Assert.Equal(1, UserInformation.GetGunLevelByUid(second.uId));
        Assert.Equal(5000 - price, UserInformation.coins);
        Assert.True(second.stars[0].activeSelf);
        Assert.False(dialog.upgradeDialog.gameObject.activeSelf);

        int coins = UserInformation.coins;
        Tap(first.buttonSale);
        Tap(dialog.saleGunWindow.okButton);
        Engine.Frame();
        // Selling 1101 removes it from client and record, pays coins and leaves a single card.
        Assert.DoesNotContain(1101, UserInformation.gunList);
        Assert.DoesNotContain(1101, _record.gunList);
        Assert.True(UserInformation.coins > coins);
        Assert.Single(All<GunItem>());
    }

    [Fact]
    public void AGunCardShowsTheFrameOfItsQuality()
    {
        LogIn(setup: r =>
        {
            r.AddGun(1102, 1);
            r.AddGun(1103, 3);
        });
        BuildGunDialog();
        GunItem[] cards = All<GunItem>();
        GunItem green = Array.Find(cards, c => c.quality == 1);
        GunItem orange = Array.Find(cards, c => c.quality == 3);
        // Card frames follow quality: quality 1 uses cardBg[0] and quality 3 uses cardBg[2].
        Assert.Same(green.cardBg[0], green.qualityBottom.imageRegion);
        Assert.Same(orange.cardBg[2], orange.qualityBottom.imageRegion);
    }

    private static MaterialManager Materials(GameObject parent)
    {
        return Part<MaterialManager>(parent, m =>
        {
            m.normalMaterialObject = new MaterialNormal[16];
            for (int i = 0; i < 16; i++)
            {
                m.normalMaterialObject[i] = ScriptableObject.CreateInstance<MaterialNormal>();
                // Ids come in four groups of four: i = 5 gives 4001 + 100 + 1 = 4102, and i = 15
                // gives 4001 + 300 + 3 = 4304.
                m.normalMaterialObject[i].id = 4001 + i / 4 * 100 + i % 4;
                // Each material takes the name of the NormalMaterialType value with the same
                // index.
                m.normalMaterialObject[i].materialName = ((NormalMaterialType)i).ToString();
            }
        });
    }

    private static MaterialBox[] Boxes(GameObject parent)
    {
        MaterialBox[] boxes = new MaterialBox[4];
        for (int i = 0; i < 4; i++)
        {
            boxes[i] = Part<MaterialBox>(parent);
        }
        return boxes;
    }

    [Fact]
    public void TheDeviceCentreResearchesAndUpgradesADeviceWithItsMaterialsAndMoney()
    {
        LogIn(coins: 5000, setup: r =>
        {
            // The player holds key material 3001 and five each of 4001, 4101, 4201 and 4301, the
            // first id of each group that Materials builds.
            r.keyMaterial.Add(3001);
            r.upgradeStones = 50;
            foreach (int id in new[] { 4001, 4101, 4201, 4301 })
            {
                r.normalMaterial[id] = 5;
            }
        });
        // The research raises the tutorial hand, so its prefab is built before the screen.
        Prefab<GuideMask>("Local/CommonUI/TutorialHand", g =>
        {
            g.gameObject.AddComponent<TouchableObject>().gameObject.AddComponent<Mask>();
            g.tipsView = Part<TutorialTipsView>(g.gameObject, t => t.personTextures = new TextureRegion[5]);
            g.hand = Part<SpriteAnimation>(g.gameObject).gameObject;
        });
        GameObject root = Scene();
        DeviceResearchManager centre = Part<DeviceResearchManager>(root, m =>
        {
            m.devicesListWrapper = List(root).gameObject;
            m.prefabDeviceCard = Template<DeviceCard>(c => Part<NativeTextSprite>(null, null, Child(c, "Describe")));
            m.upgradeDialog = Part<DeviceResearchView>(root, v =>
            {
                v.materialBoxs = Boxes(root);
                v.materialsTextures = Materials(root);
                v.propertyView = Part<DeviceProperty>(root);
                v.prefabOfAnimationParticle = Part<RectMesh>(root).gameObject;
                v.upgradeAnimation = Part<ParticleSystem>(root).gameObject;
                v.explosionPaticle = Part<ParticleSystem>(root).gameObject;
            });
            m.researchDialog = Part<DeviceDevelopeView>(root, v =>
            {
                Part<NativeTextSprite>(Child(v, "BG")).name = "Title";
                v.materialBoxs = Boxes(root);
                v.keyMaterial = Part<MaterialBox>(root);
                v.materialsTextures = Materials(root);
                v.propertyView = Part<DeviceProperty>(root);
                v.prefabOfAnimationParticle = Part<RectMesh>(root).gameObject;
                v.explosionPaticle = Part<ParticleSystem>(root).gameObject;
            });
            m.cardsDialog = Part<DeviceCardsView>(root, v =>
            {
                // The cards dialog shares the manager's upgrade dialog and device list instead of
                // having its own.
                v.upgradeDialog = m.upgradeDialog;
                v.devicesListWrapper = m.devicesListWrapper;
                for (int i = 0; i < 3; i++)
                {
                    v.items[i] = Part<DeviceItem>(root, d => d.propertyView = Part<DeviceProperty>(root));
                }
            });
        });
        root.SetActive(true);
        Engine.Frame();
        // The Rampart card is found by its name text; the checks below read its state as device
        // 2001.
        DeviceCard card = Array.Find(All<DeviceCard>(), c => c.deviceName.text == "Rampart");
        Tap(card.researchButton);
        DeviceItem grade1 = centre.cardsDialog.items[0];
        Tap(grade1.researchButton);
        Assert.Equal("200", centre.researchDialog.coinsCost.text);
        Tap(centre.researchDialog.developeButton);
        // Research costs 200 coins (5000 to 4800) and uses two of 4001 and one of 4301; three
        // seconds cover its animation.
        Engine.Run(3);
        Assert.Equal(1, UserInformation.GetDeviceResearchLevel(2001));
        Assert.Equal(4800, UserInformation.coins);
        Assert.Equal(3, UserInformation.GetMaterialAmount(4001));
        Assert.Equal(4, UserInformation.GetMaterialAmount(4301));
        Assert.True(grade1.upgradeButton.gameObject.activeSelf);

        Tap(grade1.upgradeButton);
        // The upgrade after research takes index 1 of device 2001's Coins and Crystal lists, from
        // 4800 coins and 50 stones.
        int price = ConstantData.deviceCostData[2001].Coins[1];
        Assert.Equal(price.ToString(), centre.upgradeDialog.needCoins.text);
        Tap(centre.upgradeDialog.upgradeButton);
        Engine.Run(4);
        Assert.Equal(1, UserInformation.GetDeviceUpgradeLevel(2001, 1));
        Assert.Equal(4800 - price, UserInformation.coins);
        Assert.Equal(50 - ConstantData.deviceCostData[2001].Crystal[1], UserInformation.upgradeStones);
        Assert.True(grade1.stars[0].activeSelf);
    }

    [Fact]
    public void WarPointsRefillWithGemsAndAfterTheVideoAd()
    {
        LogIn(diamond: 20, setup: r => r.warPoint = 3);
        // The window's buttons are found below by these names through transform.Find.
        Prefab<AddPowerWindow>("Local/CommonUI/AddPowerWindow", w =>
        {
            foreach (string name in new[] { "Title", "Time", "Content" })
            {
                Part<NativeTextSprite>(w.gameObject).name = name;
            }
            foreach (string name in new[] { "ShowVideo", "AddByDiamond", "Close" })
            {
                Part<BaseButton>(w.gameObject).name = name;
            }
            Part<NativeTextSprite>(Child(w, "Power")).name = "PowerText";
            Part<Mask>(w.gameObject).name = "Mask";
        });
        AddPowerWindow window = AddPowerWindow.GetInstance();
        window.Show();
        Engine.Frame();
        Assert.Equal(3, UserInformation.warPoint);
        // Refilling with gems raises war points from 3 to UserInformation.fullWP for
        // ConstantData.fullWPNeedGems gems.
        Tap(window.transform.Find("AddByDiamond"));
        Tap(ConfirmWindow.GetInstance().okButton);
        Engine.Frame();
        Assert.Equal(UserInformation.fullWP, UserInformation.warPoint);
        Assert.Equal(20 - ConstantData.fullWPNeedGems, UserInformation.diamond);
        Assert.Equal(_record.diamond, UserInformation.diamond);

        // The record is set back to 1 so the video refill has points to restore; the ad call is
        // recorded by AdSdkCalls, and 0.2 seconds later war points are full while the gems are
        // unchanged.
        _record.warPoint = 1;
        Tap(window.transform.Find("ShowVideo"));
        Assert.Contains("Vungle.Show", AdSdkCalls.calls);
        Engine.Run(0.2f);
        Assert.Equal(UserInformation.fullWP, UserInformation.warPoint);
        Assert.Equal(_record.warPoint, UserInformation.warPoint);
        Assert.Equal(20 - ConstantData.fullWPNeedGems, UserInformation.diamond);
    }

    [Fact]
    public void ThePowerCheckWarnsBeforeABattleThatNeedsMorePower()
    {
        LogIn();
        GameObject root = Scene();
        TaskDisplay task = Part<TaskDisplay>(root);
        // The power tips part goes on the task display's own object, with two touchable bottoms.
        Part<PowerTipsUI>(null, p =>
        {
            p.bottomTexture = new TextureRegion[2];
            p.tipsTexture = new TextureRegion[2];
            p.gunIcons = new TextureRegion[4];
            p.gunBottom = Part<Sprite>(root, b => b.gameObject.AddComponent<TouchableObject>());
            p.deviceBottom = Part<Sprite>(root, b => b.gameObject.AddComponent<TouchableObject>());
        }, task.gameObject);
        root.SetActive(true);
        ScriptableLevel level = ScriptableObject.CreateInstance<ScriptableLevel>();
        level.id = 101201;
        task.SetData(level);
        // Level 101201 raises both warnings and level 101101 neither.
        Assert.True(PowerTipsUI.gunWarning);
        Assert.True(PowerTipsUI.deviceWarning);
        level.id = 101101;
        task.SetData(level);
        Assert.False(PowerTipsUI.gunWarning);
        Assert.False(PowerTipsUI.deviceWarning);
    }

    [Fact]
    public void ARewardWindowRunsItsCallbackForAnOwnedTitleAndKeepsAChainedRewardsCallback()
    {
        // Title 0 starts at level 1, so the player already owns it.
        LogIn(setup: r => r.titles[0].Level = 1);
        RewardWindowView window = RewardWindowView.GetInstance();
        window.title[0] = ScriptableObject.CreateInstance<TitleObject>();
        int closed = 0;
        // For an owned title, ShowReward runs the callback at once and leaves the window closed.
        window.ShowReward(6001, 1, () => closed++);
        Assert.Equal(1, closed);
        Assert.False(RewardWindowView.isActive);

        // The first reward's callback opens the second, so after the first OK the window is open
        // again and the second OK runs the counter.
        window.ShowReward(9001, 100, () => window.ShowReward(9002, 5, () => closed++));
        Tap(window.okButton);
        Assert.True(RewardWindowView.isActive);
        Tap(window.okButton);
        Assert.Equal(2, closed);
    }

    [Fact]
    public void ADailyTaskRewardPopupCreditsWhatItShows()
    {
        LogIn(coins: 1000);
        // The task list is fetched so the record holds the daily tasks.
        NetworkCenter.GetTaskList(null);
        Engine.Frame();
        com.lantevan.logon.DailyTask done = _record.dailyTasks[0];
        // The first task is completed, with reward level 0.
        done.CurrValue = done.TargetValue;
        done.RewardLevel = 0;
        GameObject root = Scene();
        ItemTarget target = Part<ItemTarget>(root, t =>
        {
            foreach (string name in new[] { "Describe", "Title", "Num" })
            {
                Part<NativeTextSprite>(t.gameObject).name = name;
            }
            Part<BaseButton>(t.gameObject).name = "Reward";
        });
        root.SetActive(true);
        target.Init(0, "task", "kill zombies", done.TargetValue, done.TargetValue, false);
        // Claiming pays 500 coins, 1000 + 500 = 1500 in client and record, and marks the task as
        // rewarded.
        Tap(target.transform.Find("Reward"));
        Engine.Frame();
        Assert.True(RewardWindowView.isActive);
        Assert.Equal(ShopData.GetNameById(9001, 500), RewardWindowView.GetInstance().description.text);
        Assert.Equal(1500, UserInformation.coins);
        Assert.Equal(_record.coins, UserInformation.coins);
        Assert.True(NoticeAndActivityData.dailyTaskList[0].GotRewards);
        Assert.True(target.gotTag.activeSelf);
    }
}
