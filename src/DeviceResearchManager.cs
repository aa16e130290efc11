/*
 * Scene controller for device research. On Awake it plays music, parks the three dialogs at y =
 * 500, builds the sorted card strip and subscribes to the relay's events, which OnDestroy removes
 * again. Relay events slide the cards, research or upgrade dialog into view and initialise it. A
 * research request goes to the server, and the response updates the user's devices, materials and
 * resources before the research animation runs and the cards refresh. Tutorial hints are chained
 * through iTween completion callbacks and a delayed ShowTutorial.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeviceResearchManager : MonoBehaviour
{
    public AudioClip music;
    public TouchableObject developeButton;
    public GameObject textLight;
    public DeviceCardsView cardsDialog;
    public DeviceDevelopeView researchDialog;
    public DeviceResearchView upgradeDialog;

    public static int cardIndex;

    public GameObject devicesListWrapper;
    public GameObject prefabDeviceCard;
    /// <summary>
    /// Cards in display order: researched first, then those whose key material is owned, then the
    /// rest. The tutorial code reaches into entries 0 and 1.
    /// </summary>
    List<DeviceCard> _devicesList          = new List<DeviceCard>();

    /// <summary>
    /// A static flag; while it is true, dialog-completion callbacks add extra guide steps, and the
    /// research-dialog guide step clears it when done.
    /// </summary>
    public static bool inTutorial = false;

    void Awake()
	{
        MusicManager.GetInstance().PlayMusic(music , 0.3f);
		DeviceDescribe.Init ();
		_devicesList                = new List<DeviceCard> ();
        // The dialogs start off at y = 500 and are tweened into place when shown.
        cardsDialog.gameObject.SetPosition(new Vector2(0, 500));
        upgradeDialog.gameObject.SetPosition(new Vector2(0, 500));
        researchDialog.gameObject.SetPosition(new Vector2(0, 500));
        InitialDeviceList();

		DeviceCenterUIControler.eventOnShowDevicesCards += ShowDeviceCards;
        DeviceCenterUIControler.eventOnShowResearch    += ShowResearchDialog;
        DeviceCenterUIControler.eventOnShowUpgrade     += ShowUpgradeDialog;
        DeviceCenterUIControler.eventOnResearch        += ResearchDevice;
        DeviceCenterUIControler.eventOnUpgrade         += UpgradeDevice;
        // Handlers on static events outlive this object unless removed, which is why OnDestroy
        // makes the matching removals.
        DeviceCenterUIControler.eventOnRotateCards     += RotateCards;
	}


    void RotateCards() {
        for (int i = 0; i < _devicesList.Count; i++) {
            _devicesList[i].ShowCardState(CardState.Positive);
        }
    }

	void ResearchDevice(ScriptableObstacle deviceData) {

        SoundManager.GetInstance().Play("research", 1f);

        NetworkCenter.ResearchDevice(deviceData.id, (rsp) =>
        {
            // The server response replaces local device, material and resource state before the
            // animation starts, so the dialog's final material refresh reads the new amounts.
            UserInformation.deviceList = rsp.Devices;
            UserInformation.materialNormal = rsp.NormalMaterial;
            UserInformation.SetResource(rsp.Status);

            StartCoroutine(researchDialog.DevelopAnimation());
            
            for (int i = 0; i < _devicesList.Count; i++)
            {
                _devicesList[i].ShowCardState();
            }

            // Exactly the first three cards-dialog items are refreshed, so that dialog must hold
            // at least three.
            for (int i = 0; i < 3; i++)
            {
                cardsDialog.items[i].RefreshDeviceData();
            }

            SoundManager.GetInstance().Play("research", 1f);

        });
      

		
    }

	void UpgradeDevice(ScriptableObstacle deviceData) {
	}

	void ShowDeviceCards(ScriptableObstacle deviceData)
	{
        devicesListWrapper.SetActive(false);

        BackController.hasWindowOpen = true;
        // Back closes only the topmost open panel, checking the research dialog first, then the
        // upgrade dialog, then the cards dialog.
        BackController.SetBackEvent(() =>
        {
            if (researchDialog.gameObject.activeSelf)
            {
                researchDialog.Hide();
            }
            else if (upgradeDialog.gameObject.activeSelf)
            {
                upgradeDialog.Hide();
            }
            else
            {
                cardsDialog.Hide();
            }
        });

		cardsDialog.gameObject.SetActive(true);
		// The 'oncomplete' callback fires EndOfShowCards on this object after the 0.4 s slide to y
		// = -10, while InitialCards runs at once, during the slide.
		iTween.MoveTo(cardsDialog.gameObject , iTween.Hash("y" , - 10 , "easetype" , iTween.EaseType.easeOutBack , "time" , 0.4f , "ignoretimescale" , true,  "oncompletetarget", this.gameObject, "oncomplete", "EndOfShowCards"));
		cardsDialog.InitialCards(deviceData);
	}

	void ShowResearchDialog(ScriptableObstacle deviceData)
	{
		researchDialog.gameObject.SetActive(true);
        iTween.MoveTo(researchDialog.gameObject, iTween.Hash("y", -37, "easetype", iTween.EaseType.easeOutBack, "time", 0.4f, "ignoretimescale", true, "oncompletetarget", this.gameObject, "oncomplete", "EndOfShowResearch"));
		researchDialog.Initial(deviceData);
	}

    void ShowUpgradeDialog(ScriptableObstacle deviceData,DeviceDialogMode mode) {
        upgradeDialog.gameObject.SetActive(true);
        iTween.MoveTo(upgradeDialog.gameObject, iTween.Hash("y", -10, "easetype", iTween.EaseType.easeOutBack, "time", 0.4f, "ignoretimescale", true));
        upgradeDialog.Initial(deviceData, mode);
    }

    void ShowTutorial() {

        if (inTutorial)
        {
            ShowTriggerTuto();
        }

        // Once the device with id 2001 has been researched, the tutorial is advanced to at least
        // step 9 and no intro is shown.
        if (UserInformation.GetDeviceResearchLevel(2001) > 0)
        {
            if (TutorialsControler.GetCurrentStep() < 9) {
                TutorialsControler.SetStep(9);
            } 
            return;
        }
       
        // Move events are turned off while the small tutorial points at the first card's research
        // button; EndOfShowCards turns them back on.
        TutorialsControler.ShowBigTutorial(8, PersonType.SCIENTIST, () => {
            TouchManager.SetMoveEventEnable(false);
            TutorialsControler.ShowSmallTutorial(8, PersonType.SCIENTIST, _devicesList[0].researchButton.rectangle, () => {
            }, true);           
        },true);
    }

    void EndOfShowCards() {
        TouchManager.SetMoveEventEnable(true);
        TutorialsControler.ShowSmallTutorial(8, PersonType.SCIENTIST, cardsDialog.items[0].researchButton.rectangle, () => {          
        },false);

       
        if (inTutorial)
        {
            ShowTriggerTutorialFirst();
        }
    }

    void ShowTriggerTutorialFirst() {
        TouchManager.SetMoveEventEnable(true);
        GuideMask.GetInstance().Show(PersonType.SCIENTIST, false, cardsDialog.items[0].researchButton.rectangle, TutorialsControler.deviceTutorial[3], () => {
            
        });
    }


    void ShowTriggerTutoSecond() {
        GuideMask.GetInstance().Show(PersonType.SCIENTIST, false, developeButton.rectangle, TutorialsControler.deviceTutorial[4], () =>
        {
            inTutorial = false;
        });
    }

    /// <summary>
    /// Chains two hints, the first material box and then the develop button, and NextStep advances
    /// the tutorial when the second one completes.
    /// </summary>
    void EndOfShowResearch() {     
        TutorialsControler.ShowSimpleTutorial(8, PersonType.SCIENTIST, researchDialog.materialBoxs[0].rectangle, () => {
            TutorialsControler.ShowSmallTutorial(8, PersonType.SCIENTIST, developeButton.rectangle, () => {
                TutorialsControler.NextStep();
            },false);
        });


       if (inTutorial)
        {
            ShowTriggerTutoSecond();
        }
    }

    void ShowTriggerTuto() {
        // Hints at the second card only when its research button is active, so a locked card gets
        // no pointer.
        if (_devicesList[1].researchButton.gameObject.activeSelf) {
            TouchManager.SetMoveEventEnable(false);
            GuideMask.GetInstance().Show(PersonType.SCIENTIST, true,_devicesList[1].researchButton.rectangle, TutorialsControler.deviceTutorial[2],() => {
                
            });
        }
    }


   void InitialDeviceList()
	{
        List<DeviceCard> researchedCards = new List<DeviceCard>();
        List<DeviceCard> avaliableCards = new List<DeviceCard>();
        List<DeviceCard> unavaliableCards = new List<DeviceCard>();
        
        // Ids 2001 to 2029 are probed, and any id with no data at level 1 is skipped.
        for ( int i = 2001; i < 2030; i ++ ) {
			ScriptableObstacle device	= StaticData.GetDeviceData (i,1);
			
			if ( device == null )
				continue;

			DeviceCard card				= Instantiate(prefabDeviceCard).GetComponent <DeviceCard> ();
            card.InitialData(device);
            card.transform.parent		    = devicesListWrapper.transform;
			
            // Sorting is by bucket only, so within each bucket the cards keep their id order.
            if (UserInformation.GetDeviceResearchLevel(device.id) > 0)
            {
                researchedCards.Add(card);
            }
            else if (UserInformation.CheckKeymaterial(device.keyMaterialID))
            {
                avaliableCards.Add(card);
            }
            else
            {
                unavaliableCards.Add(card);
            }
		}

        for (int i = 0; i < researchedCards.Count; i++)
        {
            _devicesList.Add(researchedCards[i]);
        }

        for (int i = 0; i < avaliableCards.Count; i++)
        {
            _devicesList.Add(avaliableCards[i]);
        }
        for (int i = 0; i < unavaliableCards.Count; i++)
        {
            _devicesList.Add(unavaliableCards[i]);
        }

        for (int i = 0; i < _devicesList.Count; i++)
        {
            // Cards are laid out 200 units apart from x = -300: index 0 at -300, index 1 at -100,
            // index 2 at 100.
            _devicesList[i].transform.localPosition = new Vector3(-300 + 200 * (i), 10, 10);
            devicesListWrapper.GetComponent<UIContainer>().AddItem(_devicesList[i].gameObject);
        }
        // ShowTutorial is delayed by 0.2 s so that it runs after the cards have been placed.
        Invoke("ShowTutorial", 0.2f);
    }


    void OnDestroy() {
        DeviceCenterUIControler.eventOnShowDevicesCards -= ShowDeviceCards;
        DeviceCenterUIControler.eventOnShowResearch -= ShowResearchDialog;
        DeviceCenterUIControler.eventOnShowUpgrade -= ShowUpgradeDialog;
        DeviceCenterUIControler.eventOnResearch -= ResearchDevice;
        DeviceCenterUIControler.eventOnUpgrade -= UpgradeDevice;
        DeviceCenterUIControler.eventOnRotateCards -= RotateCards;
    }
}
