/*
 * Shows two readiness bars on the task detail panel, one for the weapon and one for the device
 * that a task recommends, and opens a tip window when a bar is tapped. CheckPower runs through
 * TaskDisplay.SetData for each selected task. It reads the required gun category and firepower and
 * the required device grade and star level, compares them with the player's items, and swaps the
 * bar textures between normal and warning. The results go into the static gunWarning and
 * deviceWarning flags, which TaskAndFriendChoose reads before a fight, and into tip texts used by
 * the click handlers. ShowTriggerTuto uses the same flags to run one-time guided tutorials.
 */
using UnityEngine;

public class PowerTipsUI : MonoBehaviour
{
    public TextureRegion[] bottomTexture;//[0]是正常、[1]是警告
    public TextureRegion[] tipsTexture;//枪警示牌、设备警示牌两种状态

    public Sprite warningImage;

    /// <summary>
    /// These static flags are shared with other screens and are reset at the start of every
    /// CheckPower call.
    /// </summary>
    public static bool gunWarning = false;//枪类是否警示为不足
    public static bool deviceWarning;//前台设备是否警示为不足
    private string _gunTipsText = string.Empty;//枪类bar点击后的描述
    private string _deviceTipsText = string.Empty;

    public TextureRegion[] gunIcons;//枪图标
    public Sprite gunImage;//枪
    public Sprite gunBottom;//枪bar按键
    public Sprite gunTipsIcon;//枪bar警示

    public Sprite deviceImage;
    public Sprite deviceTipsIcon;
    public Sprite deviceBottom;//设备bar按键

    void Awake()
    {
        // Tapping a bar closes any open tip, then opens one near the bar with the current text and
        // warning flag. Confirming the tip leaves for the gun dialog in the menu scene.
        gunBottom.touchableObject.SetClickEvent(() =>
            {
                TipsWindow.Hide();
                TipsWindow.GetInstance().Show(_gunTipsText, new Vector2(-100, -170), gunWarning, () =>
                    {
                        DataAnalysis.CheckWeapons();
                        // Set before loading so the menu opens the gun dialog, and so OnDestroy
                        // keeps the category chosen in CheckPower.
                        MenuManager.menuState = MenuSceneState.GunDialogShow;
                        LoadingView.LoadLevelAsync(SceneType.Menu);

                    });
                TipsWindow.GetInstance().SetArrowPosition(2);
            });
        
        deviceBottom.touchableObject.SetClickEvent(() =>
            {
                TipsWindow.Hide();
                // Confirming the device tip loads the device center scene.
                TipsWindow.GetInstance().Show(_deviceTipsText, new Vector2(15, -170), deviceWarning, () =>
                    {
                        DataAnalysis.CheckDevices();
                        LoadingView.LoadLevelAsync(SceneType.DeviceCenter);

                    });
                TipsWindow.GetInstance().SetArrowPosition(2);
            });
    }

    public void ShowTriggerTuto()
    {
        // The device guide runs only while the device warning is on and its trigger flag is unset.
        // The selected task must also be the player's newest unlocked task, with the fixed ID
        // 101203.
        if (deviceWarning && PlayerPrefControler.researchTrigger == 0 && GameGlobal.currentTaskID == 101203 && MissionData.GetUnlockedLevelID() == 101203)
        {
            // Two-step guide: first the device bar, then the tip window's OK button. Only after
            // the second step finishes is device research put in tutorial mode and the trigger
            // marked done.
            GuideMask.GetInstance().Show(PersonType.COMMANDER, false, deviceBottom.rectangle, TutorialsControler.deviceTutorial[0], () =>
                {
                    GuideMask.GetInstance().Show(PersonType.COMMANDER, false, TipsWindow.GetInstance().okButton.rectangle, TutorialsControler.deviceTutorial[1], () =>
                        {
                            DeviceResearchManager.inTutorial = true;
                            PlayerPrefControler.researchTrigger = 1;
                        });
                });
        }
        // Same pattern for buying a gun, keyed on the gun warning and task ID 101205.
        if (gunWarning && PlayerPrefControler.buyAkTrigger == 0 && GameGlobal.currentTaskID == 101205 && MissionData.GetUnlockedLevelID() == 101205)
        {
            GuideMask.GetInstance().Show(PersonType.COMMANDER, false, gunBottom.rectangle, TutorialsControler.gunBuyTutorial[0], () =>
                {
                    GuideMask.GetInstance().Show(PersonType.COMMANDER, false, TipsWindow.GetInstance().okButton.rectangle, TutorialsControler.gunBuyTutorial[1], () =>
                        {
                            GunDialogManager.inTutorial = true;
                            PlayerPrefControler.buyAkTrigger = 1;
                        });
                });
        }
    }



    public void CheckPower(int taskId)
    {

        // Each call starts from the suitable state so that nothing from the previously shown task
        // carries over.
        gunWarning = false;
        deviceWarning = false;
        _gunTipsText = "Your weapons are suitable for the next mission.";
        _deviceTipsText = "Your devices are suitable for the next mission.";

        gunWarning = false;
        deviceWarning = false;
        gunBottom.SetImageRegion(bottomTexture[0]);//枪
        gunTipsIcon.SetImageRegion(tipsTexture[0]);
        deviceBottom.SetImageRegion(bottomTexture[0]);//设备
        deviceTipsIcon.SetImageRegion(tipsTexture[0]);


        //------------ gun ------------

        if (PowerData.GetNeedGunPower(taskId)[0] == 0)
        {
            // A first value of 0 means the task needs no gun, so the gun bar is hidden.
            gunBottom.gameObject.SetActive(false);
        }
        else
        {
            gunBottom.gameObject.SetActive(true);
            // The gun requirement is [category + 1, needed firepower]. For example, [2, 300] gives
            // category index 1 and a need of 300.
            int cat = PowerData.GetNeedGunPower(taskId)[0] - 1;
            int needGunPower = PowerData.GetNeedGunPower(taskId)[1];

            // UID of the player's current gun for that category.
            int uid = GameGlobal.currentGunsUId[cat];


            // The gun shop opens on this category if the player goes there from the tip.
            GunDialogManager.defaultCategory = (GunCategory)cat;


            //--------------------
            warningImage.SetImageRegion(gunIcons[cat]);
            // The gun icon goes on both the bar and warningImage.
            gunImage.SetImageRegion(gunIcons[cat]);

            // A UID the player does not own counts as too weak.
            if (!UserInformation.gunsUID.Contains(uid))
            {
                _gunTipsText = "Recommended: " + needGunPower.ToString() + " Firepower " + ((GunCategory)cat).ToString() + ".";
                gunBottom.SetImageRegion(bottomTexture[1]);//枪
                gunTipsIcon.SetImageRegion(tipsTexture[1]);
                gunWarning = true;
            }
            else
            {

                GunTextureData gun = StaticData.GetGunData(UserInformation.GetGunIdByUid(uid));
                // Firepower depends on the gun's level and quality. The check below is strict, so
                // equal firepower is enough.
                float gunPower = gun.data.GetPowerValueI(UserInformation.GetGunLevelByUid(uid), UserInformation.GetGunQualityByUid(uid));


                if (gunPower < needGunPower)
                {
                    _gunTipsText = "Recommended: " + needGunPower.ToString() + " Firepower " + ((GunCategory)cat).ToString() + ".";
                    gunBottom.SetImageRegion(bottomTexture[1]);//枪
                    gunTipsIcon.SetImageRegion(tipsTexture[1]);
                    gunWarning = true;
                }
            }
        }


        //----------device-----------
        int deviceId = PowerData.GetNeedDevicePower(taskId)[0];
        // The device requirement is [device ID, grade, star level].
        int deviceGrade = PowerData.GetNeedDevicePower(taskId)[1];
        int deviceLevel = PowerData.GetNeedDevicePower(taskId)[2];

        // Device ID 0 means no device is needed, so the device bar is hidden.
        if (deviceId == 0)
        {
            deviceBottom.gameObject.SetActive(false);
        }
        else
        {
            deviceBottom.gameObject.SetActive(true);
            ScriptableObstacle device = StaticData.GetDeviceData(deviceId, deviceGrade);
            // warningImage keeps the gun icon when the gun warns; otherwise it shows the device.
            if (!gunWarning)
            {
                warningImage.SetImageRegion(device.image);
            }
            deviceImage.SetImageRegion(device.image);

            // A lower research grade always warns. At the same grade, it warns only when the
            // upgrade level is below the required stars, and a higher grade never warns. For
            // example, with a need of grade 2 and 3 stars, grade 2 at level 2 warns and grade 3
            // passes.
            if (UserInformation.GetDeviceResearchLevel(deviceId) < deviceGrade)
            {
                _deviceTipsText = "Recommended: " + deviceLevel.ToString() + " stars " + device.deviceName + ".";
                deviceBottom.SetImageRegion(bottomTexture[1]);//设备
                deviceTipsIcon.SetImageRegion(tipsTexture[1]);
                deviceWarning = true;
            }
            else if (UserInformation.GetDeviceResearchLevel(deviceId) == deviceGrade)
            {
                if (UserInformation.GetDeviceUpgradeLevel(deviceId, deviceGrade) < deviceLevel)
                {
                    _deviceTipsText = "Recommended: " + deviceLevel.ToString() + " stars " + device.deviceName + ".";
                    deviceBottom.SetImageRegion(bottomTexture[1]);//设备
                    deviceTipsIcon.SetImageRegion(tipsTexture[1]);
                    deviceWarning = true;
                }
            }
        }
    }

    private void OnDestroy()
    {
        // Puts the gun shop back on its default category once this screen goes away, unless it
        // goes to the gun shop, which opens on the category set in CheckPower and then resets it.
        if (MenuManager.menuState != MenuSceneState.GunDialogShow)
        {
            GunDialogManager.defaultCategory = GunCategory.MachineGun;
        }
    }
}
