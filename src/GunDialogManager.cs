/*
 * Runs the weapon dialog. It builds one card per owned gun into four category panels, tracks which
 * gun is equipped in each category, and handles equipping, selling, tab switching, closing and
 * tutorial prompts. Awake creates the four per-category lists, builds the cards with
 * InitialGunList and wires the tabs; Start then opens or hides the dialog according to
 * MenuManager.menuState. Static flags let other code request a rebuild, pick the first tab shown
 * and drive the two guided tutorials. Category values cast to int index the four-entry arrays and
 * _gunList throughout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunDialogManager : MonoBehaviour
{
    /// <summary>
    /// When set, the next ShowMyArms call destroys and rebuilds every gun card; RefreshGunList
    /// clears it.
    /// </summary>
    public static bool needRefresh;
    public static bool inTutorial = false;

    public static bool inSaleTutorial = false;

    public static GunCategory defaultCategory = GunCategory.MachineGun;


    public ResourceInfoBar resourceView;

    public TouchableObject[] gunTab = new TouchableObject[4];

    public GameObject[] gunsListWrapper = new GameObject[4];

    public NativeTextSprite gunCatergotyText;

    public GameObject textLight;

    public GameObject selectedAnimation;

    public GunUpgradeControl upgradeDialog;

    Sprite[] gunsEquiped = new Sprite[4];

    public TouchableObject closeButton;

    public GameObject prefabGunItem;

    public GameObject researchWeaponButton;

    public GameObject buyButton;

    public SaleGunView saleGunWindow;

    List<int> _gunIDs;//购买的枪ID列表

    /// <summary>
    /// One inner list per category, in the same order as gunTab and gunsListWrapper.
    /// </summary>
    List<List<GunItem>> _gunList = new List<List<GunItem>>();//枪管理列表

    public Sprite shopButton;

    private void InitialGunList()
    {
        // UserInformation.gunList and UserInformation.gunsUID are read as parallel lists: the ID
        // at index i belongs to the gun instance whose UID is at index i.
        _gunIDs = UserInformation.gunList;
        for (int i = 0; i < _gunIDs.Count; i++)
        {
            GunTextureData gunData = StaticData.GetGunData(_gunIDs[i]);
            if (gunData == null)
            {
                // IDs with no static gun data get no card.
                continue;
            }
            int category = (int)gunData.data.category;
            GunItem clone = Instantiate(prefabGunItem).GetComponent<GunItem>();
            // uId is set before InitialData, because GunItem.RefreshGunData looks up quality and
            // level by it.
            clone.uId = UserInformation.gunsUID[i];
            clone.upgradeDialog = upgradeDialog;
            clone.transform.parent = gunsListWrapper[category].transform;
            // Cards line up left to right, 200 units apart within their panel: the first at x =
            // -300, the second at -100, the third at 100.
            clone.transform.localPosition = new Vector3(-300 + 200 * _gunList[category].Count, 0, 80);
            _gunList[category].Add(clone);
            gunsListWrapper[category].GetComponent<UIContainer>().AddItem(clone.gameObject);
            clone.InitialData(gunData);
            // A card is marked equipped when its UID matches the category's entry in
            // GameGlobal.currentGunsUId.
            if (UserInformation.gunsUID[i] == GameGlobal.currentGunsUId[category])
            {
                clone.SetGunEquiped(true);
            }
            else
            {
                clone.SetGunEquiped(false);
            }
            int temp = category;
            // Equipping clears the equipped mark on every card in the same category before marking
            // this one, so only one card per category shows as equipped; the server is then
            // notified and the tab images are redrawn.
            clone.delegateOnEquip = () =>
                {
                    
                    SoundManager.GetInstance().PlayWhenEquip((GunCategory)temp);
                    GameGlobal.currentGunsUId[temp] = clone.uId;
                    foreach (var item in _gunList[temp])
                    {
                        item.SetGunEquiped(false);
                    }
                    clone.SetGunEquiped(true);
                    NetworkCenter.EquipeGun(clone.uId, temp);
                    GetEquipedGunImage();
                    
                };
            // Selling runs in stages: the sale window shows the price, its confirm action asks the
            // server, and only the server callback removes the gun from UserInformation, the
            // category list and the panel before destroying the card.
            clone.delegateOnSale = (coin, stone) =>
                {
                    saleGunWindow.Show(coin, stone, () =>
                        {
                            NetworkCenter.SaleGun(clone.uId, ()=>
                                {
                                    SoundManager.GetInstance().Play("pay");
                                    UserInformation.DeleteGun(clone.uId);
                                    _gunList[temp].Remove(clone);
                                    gunsListWrapper[temp].GetComponent<UIContainer>().RemoveItem(clone.gameObject);
                                    Destroy(clone.gameObject);
                                });
                        });                
                };
        }


        // Runs after all cards have been added, so each panel's UpdateChildrensTouchClipBounds
        // call sees the full set.
        for (int i = 0; i < 4; i++)
        {
            gunsEquiped[i] = gunTab[i].transform.FindChild("image").GetComponent<Sprite>();
            gunTab[i].gameObject.AddComponent<RedPointView>();
            gunsListWrapper[i].GetComponent<UIContainer>().UpdateChildrensTouchClipBounds();
        }
        GetEquipedGunImage();
    }

    /// <summary>
    /// 刷新显示窗口
    /// </summary>
    void RefreshGunList()
    {
        if (needRefresh)
        {
            needRefresh = false;

            for (int i = 0; i < gunsListWrapper.Length; i++)
            {
                gunsListWrapper[i].GetComponent<UIContainer>().RemoveAll();

                // Cards are destroyed and lists emptied before InitialGunList runs, because it
                // appends to these same lists and takes card x positions from their counts.
                foreach (var item in _gunList[i])
                {
                    Destroy(item.gameObject);
                }
                _gunList[i].Clear();
            }

            InitialGunList();
        }
    }


    //一旦获取到新要的具体枪的活动状态，重新刷新配置界面的枪的状态和图片
    private void GetEquipedGunImage()
    {
        for (int i = 0; i < 4; ++i)
        {
            if(GameGlobal.currentGunsUId[i] != -1)
            {
                gunsEquiped[i].gameObject.SetActive(true);
                int gunId = UserInformation.GetGunIdByUid(GameGlobal.currentGunsUId[i]);

                if (StaticData.GetGunData(gunId) != null)
                {
                    // The texture is chosen by the level that GameGlobal.GetGunLevel reports for
                    // that category.
                    gunsEquiped[i].SetImageRegion(StaticData.GetGunData(gunId).GetTexture(GameGlobal.GetGunLevel(i)));
                }
            }
            else
            {
                gunsEquiped[i].gameObject.SetActive(false);

                // With nothing equipped (UID -1), the tab gets a red point if an unequipped gun of
                // that category exists or a new one arrived.
                if (UserInformation.HasGunUnEquiped((GunCategory)i) || UserInformation.hasNewGun[i])
                {
                    gunTab[i].GetComponent<RedPointView>().Show(true);
                }
            }
        }
    }

    void ShowGunList(GunCategory gunCategory)
    {
        gunTab[(int)gunCategory].GetComponent<RedPointView>().Hide();
        UserInformation.hasNewGun[(int)gunCategory] = false;
        selectedAnimation.transform.parent = gunTab[(int)gunCategory].transform;
        selectedAnimation.transform.localPosition = new Vector3(0, 0, -1);
        gunCatergotyText.text = TextNames.GUN_CAREGORY_ARRAY[(int)gunCategory];

        for (int i = 0; i < 4; i++)
        {
            gunsListWrapper[i].SetActive(false);
        }

        gunsListWrapper[(int)gunCategory].SetActive(true);
        // Reset so that later openings start on MachineGun unless other code sets defaultCategory
        // again.
        defaultCategory = GunCategory.MachineGun;
    }

    void Awake()
    {
        researchWeaponButton.SetActive(UserInformation.level >= ConstantData.WeaponCenterOpenLevel);
        buyButton.SetActive(UserInformation.level >= ConstantData.ShopOpenLevel);
        gameObject.SetActive(true);
        gameObject.transform.position = new Vector3(0, 0, -200);
        // The four lists must exist before InitialGunList runs, because it indexes them by
        // category.
        _gunList = new List<List<GunItem>>();
        _gunList.Add(new List<GunItem>());
        _gunList.Add(new List<GunItem>());
        _gunList.Add(new List<GunItem>());
        _gunList.Add(new List<GunItem>());

        closeButton.SetClickEvent(() =>
        {
            HideMyArms();
        });

        InitialGunList();
        ShowGunList(defaultCategory);

        for (int i = 0; i < 4; i++)
        {
            // Copied per iteration so each tab's click handler keeps its own category.
            int category = i;
            gunTab[category].SetClickEvent(() =>
            {
                SoundManager.GetInstance().Play("button");
                // An empty category never becomes the shown tab; the player only gets a message,
                // which offers the shop once their level reaches ConstantData.ShopOpenLevel.
                if (_gunList[category].Count == 0)
                {//如果没有
                    if (UserInformation.level >= ConstantData.ShopOpenLevel)
                    {
                        ConfirmWindow.GetInstance().InitialWindow("You don't have this kind of weapon. Do you want to go to the shop to have a look?",
                            () =>
                            {
                                LoadingView.LoadLevelAsync(SceneType.SundryGoods);
                            }, null);
                    }
                    else
                    {
                        ConfirmWindow.GetInstance().InitialWindow("You don't have this kind of weapon yet.", null, null);
                    }
                    return;
                }
                textLight.transform.localPosition = new Vector3(-300, 400, -2);
                StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(gunCatergotyText.transform, 0.1f));
                ShowGunList((GunCategory)category);
            });
        }
        // Removed again in OnDestroy so the static event doesn't call a destroyed dialog.
        CommonUIControler.eventOnRefreshGunItem += RefreshGunItems;
    }

    void Start()
    {
        // Other code asks for the dialog to open on arrival by setting MenuManager.menuState; the
        // state is reset so the dialog opens only once.
        if (MenuManager.menuState == MenuSceneState.GunDialogShow)
        {
            ShowMyArms(null);
            MenuManager.menuState = MenuSceneState.Normal;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void RefreshGunItems()
    {
        for (int i = 0; i < _gunList.Count; i++)
        {
            for (int j = 0; j < _gunList[i].Count; j++)
            {
                _gunList[i][j].SetCardState(CardState.Positive);
            }
        }
    }

    void HideMyArms()
    {
        // The dialog is hidden and the back-window flag is cleared only inside the transition
        // animation's callback.
        LoadingView.GetInstance().ShowChangeAnimation(() =>
            {
                gameObject.SetActive(false);
                BackController.hasWindowOpen = false;
            });
    }

    void ShowTriggerTutorial()
    {
        if (inTutorial)
        {
            // The purchase tutorial ends as soon as the gun list contains ID 1101; until then the
            // guide points at the shop button.
            if (UserInformation.gunList.Contains(1101))
            {
                inTutorial = false;
            }
            else
            {
                GuideMask.GetInstance().Show(PersonType.COMMANDER, false, shopButton.rectangle,
                    TutorialsControler.gunBuyTutorial[2],null);
            }
        }

        if (inSaleTutorial)
        {
            // The sale tutorial runs only while the equipped category-0 gun has ID 1102 and a
            // second category-0 card exists that isn't shown as equipped.
            if (UserInformation.GetGunIdByUid(GameGlobal.currentGunsUId[0]) == 1102)
            {
                if (_gunList[0].Count > 1)
                {
                    if (!_gunList[0][1].equipedTag.activeSelf)
                    {
                        // Three guide steps chain through callbacks: the second card's equip
                        // button, then the first card's image, then the first card is flipped to
                        // its Negative side and its sale button is shown. inSaleTutorial is
                        // cleared only after the last step.
                        GuideMask.GetInstance().Show(PersonType.COMMANDER, true, _gunList[0][1].equipButton.rectangle,
                    TutorialsControler.gunBuyTutorial[8], () =>
                    {
                        GuideMask.GetInstance().Show(PersonType.COMMANDER, true, _gunList[0][0].image.rectangle,
                    TutorialsControler.gunBuyTutorial[9], () =>
                    {
                        _gunList[0][0].SetCardState(CardState.Negative);
                        GuideMask.GetInstance().Show(PersonType.COMMANDER, true, _gunList[0][0].buttonSale.rectangle,
                    TutorialsControler.gunBuyTutorial[10], () =>
                    {
                        inSaleTutorial = false;
                    });
                    });
                    });
                    }   
                }
                
            }
        }
    }

    void ShowTutorial()
    {
        ShowTriggerTutorial();
        // Step 11 points at the first card's upgrade button; its callback starts ShowTutorialCor,
        // which waits 0.4 seconds and then points at the upgrade dialog's button.
        TutorialsControler.ShowSmallTutorial(11, PersonType.COMMANDER, _gunList[0][0].buttonToUpgrade.rectangle, () =>
        {
            StartCoroutine(ShowTutorialCor());
        }, true);
       
        // Step 16 chains a big step, a small step on the first category-1 card's equip button,
        // then a big step again before advancing with TutorialsControler.NextStep.
        TutorialsControler.ShowBigTutorial(16, PersonType.COMMANDER, () =>
            {
                TutorialsControler.ShowSmallTutorial(16, PersonType.COMMANDER, _gunList[1][0].equipButton.rectangle, () =>
                    {
                        TutorialsControler.ShowBigTutorial(16, PersonType.COMMANDER, () =>
                            {
                                TutorialsControler.NextStep();
                            }, true);

                    }, true);
            }, true);
    }

    IEnumerator ShowTutorialCor()
    {
        yield return new WaitForSeconds(0.4f);
        TutorialsControler.ShowSmallTutorial(11, PersonType.COMMANDER, upgradeDialog.upgradeButton.rectangle, () =>
        {
        }, false);
    }

    public void ShowMyArms(System.Action callBack = null)
    {
        // Rebuilds first, so a pending needRefresh takes effect before the dialog becomes visible.
        RefreshGunList();

        BackController.hasWindowOpen = true;
        // Back closes the innermost open layer first: the upgrade dialog, then the sale window,
        // and only then the whole dialog.
        BackController.SetBackEvent(() =>
            {
                if (upgradeDialog.gameObject.activeSelf)
                {
                    upgradeDialog.Hide();
                }
                else if (saleGunWindow.gameObject.activeSelf)
                {
                    saleGunWindow.gameObject.SetActive(false);
                }
                else
                {
                    HideMyArms();
                }
            });
        MenuController.EventOnShowWeapon();

        UserInformation.hasNewGun[(int)defaultCategory] = false;
        SoundManager.GetInstance().Play("button");
        gameObject.SetActive(true);
        resourceView.RefreshResources();
        ShowTutorial();

        if (callBack != null)
        {
            callBack();
        }
    }


    private void OnDestroy()
    {
        CommonUIControler.eventOnRefreshGunItem -= RefreshGunItems;
    }
}
