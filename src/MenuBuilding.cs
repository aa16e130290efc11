/*
 * Drives one upgradable building on the menu: which model it shows, its upgrade button, the
 * countdown bar and the device shown while an upgrade runs. Awake subscribes to three
 * MenuController events, creates the button and the time bar, picks the base or advanced model by
 * comparing the player's level with the building's open level, and then restores the stored
 * upgrade status. Pressing the button marks the building as pending and asks MenuController to
 * upgrade, with OnWaitting passed in to receive time updates. OnUpgradeStart and OnUpgradeEnd act
 * only on events for this building's type: they swap models, dim the building, switch touch and
 * write the status back to MenuController.
 */
using UnityEngine;
using Zealot.Entities;

public class MenuBuilding : MonoBehaviour
{
    public GameObject PrefabBaseBuilding;
    public GameObject PrefabJunor;
    public GameObject PrefabMiddle;
    public GameObject PrefabAdvanced;

    public GameObject PrefabUpdateDeviceJunor;
    public GameObject PrefabUpdateDevice;
    public GameObject PrefabBuildUI;

    public GameObject PrefabTimeBar;
    public BuildingType buildingType;

    //status: owner 0, pending 1, limited 2, unlimited 3
    private int _status;

    private TouchableObject _baseBtn;
    private TimerCountDownView _time;
    private TouchableObject _touchObject;
    private GameObject _mainBuilding;

    /// <summary>
    /// These arrays cache components of _mainBuilding, so they must be cleared whenever
    /// _mainBuilding is replaced, as OnUpgradeEnd does.
    /// </summary>
    private RectMesh[] _childrenRectMeshs;
    private TouchableObject[] _childrenTouchableObjects;
    private GameObject _upgradeDevice;
    private int _buildingOpenLevel;


    void Awake()
    {
        // These handlers are added to type-level events, and OnDestroy removes all three.
        MenuController.delegateOnUpgradeStatusChanged += OnUpgradeStatusChanged;
        MenuController.delegateOnUpgradeStart += OnUpgradeStart;
        MenuController.delegateOnUpgradeFinished += OnUpgradeEnd;

        _touchObject = GetComponent<TouchableObject>();

        _baseBtn = Instantiate(PrefabBuildUI).GetComponent<TouchableObject>();
        _baseBtn.transform.parent = transform;
        // The type argument is ignored, so every building gets the same button position and a 0.7
        // scale.
        SetBaseButtonPosition(buildingType);
        _baseBtn.SetClickEvent(() =>
        {
            // Status is set to pending before the request, so OnUpgradeStatusChanged leaves this building
            // alone while the upgrade runs.
            _status = 1;

            // OnWaitting is passed as the callback that receives the remaining time.
            MenuController.Upgrade(buildingType, OnWaitting);
        });

        _time = Instantiate(PrefabTimeBar).GetComponent<TimerCountDownView>();

        _time.transform.parent = transform;
        _time.transform.localPosition = new Vector3(40, 80, -4);

        // The button starts hidden and appears only when OnUpgradeStatusChanged reports true.
        HideUpgradeBtn();

        //Set building depending on the current level and the open level.
        SetBuildOpenLevel(buildingType);

        int currLevel = UserInformation.level;

        // With an open level of 5, a level 4 player sees the base model and a level 5 player sees
        // the advanced one; Airfield opens at 0.
        if (currLevel < _buildingOpenLevel)
        {
            BuildToBase();
        }
        else
        {
            BuildToAdvanced();
        }

        // InitStatus runs last because it dims the model just created and sets its touch state.
        InitStatus();
    }

    void OnDestroy()
    {
        MenuController.delegateOnUpgradeStatusChanged -= OnUpgradeStatusChanged;
        MenuController.delegateOnUpgradeStart -= OnUpgradeStart;
        MenuController.delegateOnUpgradeFinished -= OnUpgradeEnd;
    }


    /// <summary>
    /// Types not listed here keep _buildingOpenLevel at its default of 0.
    /// </summary>
    void SetBuildOpenLevel(BuildingType type)
    {
        switch (type)
        {
            case BuildingType.Airfield:
                _buildingOpenLevel = 0;
                break;
            case BuildingType.Laboratory:
                _buildingOpenLevel = ConstantData.DeviceCenterOpenLevel;
                break;
            case BuildingType.Ordnance:
                _buildingOpenLevel = ConstantData.WeaponCenterOpenLevel;
                break;
            case BuildingType.Gacha:
                _buildingOpenLevel = ConstantData.GachaOpenLevel;
                break;
            case BuildingType.Shop:
                _buildingOpenLevel = ConstantData.ShopOpenLevel;
                break;
            default:
                break;
        }
    }

    void SetTimePosition()
    {
        switch (buildingType)
        {
            case BuildingType.Airfield:
                break;
            case BuildingType.Laboratory:
                break;
            case BuildingType.Ordnance:
                break;
            case BuildingType.Gacha:
                break;
            case BuildingType.Shop:
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Called with the time left; the bar gets it against the total upgrade time for this type.
    /// </summary>
    void OnWaitting(float timeLeft)
    {
        // GetUpgradeTimeConst supplies the total, so the bar gets both the remaining and the full
        // time, for example 30 of 120.
        _time.UpdateView(timeLeft, MenuController.GetUpgradeTimeConst(buildingType));
    }

    void InitStatus()
    {
        var status = MenuController.GetBuildingStatus(buildingType);

        _status = status;

        // Status 1 restores an upgrade in progress: the time bar and device come back,
        // MenuController.ShowTime feeds OnWaitting again, and the building is dimmed to 0.4 and
        // made untouchable.
        if (status == 1)
        {
            ShowTimeUI();
            CreateUpgradeDevice();

            MenuController.ShowTime(buildingType, OnWaitting);
            SetTouch(false);

            SetDarkness(0.4f);
        }
        else
        {
            HideTimeUI();
            SetTouch(true);
            SetDarkness(1f);
        }
    }

    void SetTouch(bool isTouchable)
    {
        // This method never changes Airfield's touch state.
        if (buildingType == BuildingType.Airfield)
        {
            return;
        }

        foreach (TouchableObject child in childrenTouchableObjects)
        {
            child.isTouchAble = isTouchable;
        }
    }


    void OnUpgradeStart(BuildingType type)
    {
        //if current type is the same as the pre type
        if (type == buildingType)
        {
            // The pending status is stored in MenuController, so InitStatus on a later load brings
            // the countdown back.
            MenuController.SetBuildingStatus(type, 1);

            HideUpgradeBtn();
            ShowTimeUI();
            // CreateUpgradeDevice reads the current level; at level 0 it destroys the base model.
            CreateUpgradeDevice();

            SetTouch(false);
        }
    }

    void OnUpgradeEnd(BuildingType type)
    {
        if (type == buildingType)
        {
            // The model changes only when the new level is 1, 4 or 7; other levels keep the
            // current model, so going from 4 to 5 still shows the middle model.
            int currLevel = MenuController.GetLevel(type);

            if (currLevel == 1)
            {
                BuildToJunor();
            }
            else if (currLevel == 4)
            {
                BuildToMiddle();
            }
            else if (currLevel == 7)
            {
                BuildToAdvanced();
            }

            // Clearing both caches makes the next SetDarkness and SetTouch collect components from
            // the new model instead of the destroyed one.
            _childrenRectMeshs = null;
            _childrenTouchableObjects = null;

            if (buildingType == BuildingType.Airfield)
            {
                Debug.Log("status end:  " + _status);
            }

            // Status 0 lets OnUpgradeStatusChanged show the button for this building again.
            _status = 0;

            MenuController.SetBuildingStatus(type, _status);

            DestroyUpgradeDevice();
            HideTimeUI();

            SetDarkness(1f);
            SetTouch(true);
        }
    }

    void OnUpgradeStatusChanged(bool isOn)
    {
        // A pending building ignores these events, so its button stays hidden and it stays dimmed
        // during an upgrade.
        if (_status != 1)
        {
            if (isOn)
            {
                ShowUpgradeBtn();
            }
            else
            {
                SetDarkness(1f);
                SetTouch(true);
                HideUpgradeBtn();
            }
        }
    }

    void ShowTimeUI()
    {
        _time.gameObject.SetActive(true);
    }

    void HideTimeUI()
    {
        _time.gameObject.SetActive(false);
    }

    RectMesh[] childrenRectMeshs
    {
        // The array is collected from _mainBuilding on first use and reused until it is cleared.
        get
        {
            if (_childrenRectMeshs == null)
            {
                _childrenRectMeshs = _mainBuilding.GetComponentsInChildren<RectMesh>();
            }

            return _childrenRectMeshs;
        }
    }

    TouchableObject[] childrenTouchableObjects
    {
        get
        {
            if (_childrenTouchableObjects == null)
            {
                _childrenTouchableObjects = _mainBuilding.GetComponentsInChildren<TouchableObject>();
            }

            return _childrenTouchableObjects;
        }
    }

    void SetDarkness(float darkness)
    {

        foreach (var child in childrenRectMeshs)
        {
            child.Color = new Color(darkness, darkness, darkness, 1f);
        }
    }

    void ShowUpgradeBtn()
    {
        //Set can't click the buildings
        SetTouch(false);
        SetDarkness(.4f);
        
        
        // The button is shown only at level 2 or higher for Shop, Laboratory, Ordnance and Gacha
        // (for whole-number levels, > 1 and >= 2 mean the same), and at any level for Airfield;
        // the building is dimmed in every case.
        switch (buildingType)
        {
            case BuildingType.Shop:
                if (UserInformation.level > 1)
                {
                    _baseBtn.gameObject.SetActive(true);
                }
                break;
            case BuildingType.Laboratory:
                if (UserInformation.level > 1)
                {
                    _baseBtn.gameObject.SetActive(true);
                }
                break;
            case BuildingType.Ordnance:

                if (UserInformation.level >= 2)
                {
                    _baseBtn.gameObject.SetActive(true);
                }

                break;
            case BuildingType.Gacha:
                if (UserInformation.level > 1)
                {
                    _baseBtn.gameObject.SetActive(true);
                }
                break;
            case BuildingType.Airfield:
                _baseBtn.gameObject.SetActive(true);
                break;
            default:
                break;
        }

    }

    void HideUpgradeBtn()
    {
        _baseBtn.gameObject.SetActive(false);
    }


    void CreateUpgradeDevice()
    {
        int currLevel = MenuController.GetLevel(buildingType);

        // At level 0 the base model is replaced by the Junor device at local z -4; at higher
        // levels the model stays and an UpdateDevice is added, positioned by type in
        // SetUpdateDevicePosition.
        if (currLevel == 0)
        {
            Destroy(_mainBuilding);

            _upgradeDevice = Instantiate(PrefabUpdateDeviceJunor);
            _upgradeDevice.transform.parent = transform;
            _upgradeDevice.transform.localPosition = new Vector3(0, 0, -4);
        }
        else
        {
            _upgradeDevice = Instantiate(PrefabUpdateDevice);

            _upgradeDevice.GetComponent<UpdateDevice>().Init(buildingType);
            _upgradeDevice.transform.parent = transform;
            SetUpdateDevicePosition(buildingType);
        }
    }

    void DestroyUpgradeDevice()
    {
        Destroy(_upgradeDevice);
    }


    void BuildToBase()
    {
        Destroy(_mainBuilding);
        _mainBuilding = Instantiate(PrefabBaseBuilding);
        _mainBuilding.transform.parent = transform;

        // Airfield has no case here, so its base model keeps the position it got when it was
        // parented.
        switch (buildingType)
        {
            case BuildingType.Ordnance:
                _mainBuilding.transform.localPosition = new Vector3(0, -20, -1);
                break;
            case BuildingType.Laboratory:
                _mainBuilding.transform.localPosition = new Vector3(0, 24, -1);
                break;
            case BuildingType.Shop:

                _mainBuilding.transform.localPosition = new Vector3(0, 8, -1);
                break;
            case BuildingType.Gacha:

                _mainBuilding.transform.localPosition = new Vector3(0, 16, -1);
                break;
        }
    }

    void BuildToJunor()
    {
        Destroy(_mainBuilding);
        _mainBuilding = Instantiate(PrefabJunor);
        _mainBuilding.transform.parent = transform;
        _mainBuilding.transform.localPosition = Vector3.zero;
    }

    void BuildToMiddle()
    {
        Destroy(_mainBuilding);
        _mainBuilding = Instantiate(PrefabMiddle);
        _mainBuilding.transform.parent = transform;
        _mainBuilding.transform.localPosition = Vector3.zero;
    }

    void BuildToAdvanced()
    {        
        Destroy(_mainBuilding);
        _mainBuilding = Instantiate(PrefabAdvanced);
        _mainBuilding.transform.parent = transform;
        _mainBuilding.transform.localPosition = Vector3.zero;


    }


    void SetBaseButtonPosition(BuildingType type)
    {
        _baseBtn.transform.localPosition = new Vector3(10,0, -4);
        _baseBtn.transform.localScale = new Vector3(0.7f, 0.7f, 1);
    }

    void SetUpdateDevicePosition(BuildingType type)
    {
        switch (type)
        {
            case BuildingType.Airfield:
                _upgradeDevice.transform.localPosition = new Vector3(-30, 0, -4);
                break;
            case BuildingType.Laboratory:
                _upgradeDevice.transform.localPosition = new Vector3(-73, -6, -4);
                break;
            case BuildingType.Ordnance:
                _upgradeDevice.transform.localPosition = new Vector3(-67, -32, -4);

                break;
            case BuildingType.Shop:
                _upgradeDevice.transform.localPosition = new Vector3(-59, -14, -4);

                break;
            // Gacha has no case here, so its device keeps the position it got when it was
            // parented.
            default:
                break;
        }
    }


    // Update is called once per frame
    void Update()
    {
    }
}
