/*
 * A device card in the device center, with a front showing the device name and image and a back
 * showing either a per-device prefab or description text. Releasing a touch within 4 units of
 * where it went down flips the card between Positive (front) and Negative (back) through an
 * animation coroutine. InitialData must run before any tap or ShowCardState() call, because both
 * read the stored device data. The research and develop buttons both send that data to
 * DeviceCenterUIControler.ShowDeviceCards, and the look of the card depends on research level and
 * key material ownership.
 */
using UnityEngine;

public class DeviceCard : MonoBehaviour
{
    public NativeTextSprite deviceName;
    public NativeTextSprite deviceObtainCondition;
    public Sprite image;
    public TouchableObject researchButton;
    public TouchableObject developButton;
    public TouchableObject touchablePlace;

    private NativeTextSprite _deviceDescribe;

    /// <summary>
    /// Finds the "Describe" child on first use and caches its NativeTextSprite, so later reads skip
    /// the hierarchy search.
    /// </summary>
    private NativeTextSprite deviceDescribe
    {
        get
        {
            if (_deviceDescribe == null)
            {
                _deviceDescribe = transform.Find("Describe").GetComponent<NativeTextSprite>();
            }
            return _deviceDescribe;
        }
    }

    /// <summary>
    /// Assigned only when a DeviceShow prefab exists for the device.
    /// </summary>
    private GameObject deviceShow;
    /// <summary>
    /// Selects the back-side content that flips toggle: the prefab instance when true, otherwise
    /// the description text.
    /// </summary>
    private bool isDeviceShow;

    /// <summary>
    /// Compared in ShowCardState(CardState) to skip a flip to the state the card already has.
    /// </summary>
    private CardState _state;

    private ScriptableObstacle _deviceData;

    private void Awake()
    {
        deviceObtainCondition.transform.localScale = new Vector3(0.8f, 0.8f, 1f);

        _state = CardState.Positive;

        researchButton.SetClickEvent(() => { DeviceCenterUIControler.ShowDeviceCards(_deviceData); });

        developButton.SetClickEvent(() => { DeviceCenterUIControler.ShowDeviceCards(_deviceData); });

        touchablePlace.SetDownEvent(
            delegate(TouchWrapper w)
            {
                if (Mathf.Abs(w.position.x - w.downPosition.x) > 5f) return;
            });

        touchablePlace.SetUpEvent(delegate(TouchWrapper obj)
        {
            Vector3 dis = obj.position - obj.downPosition;
            // A release that moved more than 4 on either axis is a drag and is ignored. For
            // example, a movement of (3, 5) fails on y.
            if (Mathf.Abs(dis.x) > 4 || Mathf.Abs(dis.y) > 4)
            {
                return;
            }
            else if (_state == CardState.Negative)
            {
                DeviceCenterUIControler.RotateCards();
                ShowCardState(CardState.Positive);
            }
            else
            {
                DeviceCenterUIControler.RotateCards();
                ShowCardState(CardState.Negative);
            }
        });

        // The back is hidden at start because the card begins in Positive.
        deviceDescribe.gameObject.SetActive(false);
    }

    public void ShowCardState(CardState state)
    {
        // Asking for the current state again starts no duplicate animation.
        if (_state == state)
        {
            return;
        }
        _state = state;
        // Touch stays off until the second callback, so taps cannot start overlapping flips.
        touchablePlace.isTouchAble = false;
        // The first callback hides all back content and shows the image only for Positive. The
        // second callback re-enables touch and shows the back content only for Negative.
        StartCoroutine(AnimationForCoroutine.CardChangeAnination(gameObject, () =>
        {
            if (isDeviceShow)
            {
                deviceShow.SetActive(false);
            }
            else
            {
                deviceDescribe.gameObject.SetActive(false);
            }
            if (state == CardState.Negative)
            {
                image.gameObject.SetActive(false);
            }
            else
            {
                image.gameObject.SetActive(true);
            }
        },
        () =>
        {
            touchablePlace.isTouchAble = true;
            if (isDeviceShow)
            {
                deviceShow.SetActive(state == CardState.Negative);
            }
            else
            {
                deviceDescribe.gameObject.SetActive(state == CardState.Negative);
            }
        }));
    }

    /// <summary>
    /// Stores the data first, because the parameterless ShowCardState and the button handlers read
    /// _deviceData.
    /// </summary>
    public void InitialData(ScriptableObstacle data)
    {
        _deviceData = data;
        deviceName.text = NameSettingData.GetDeviceData(data.id).deviceName;
        image.SetImageRegion(data.image);

        // The parameterless overload sets the unlock look from current progress and does not flip
        // the card.
        ShowCardState();

        InitDeviceShow(data.id);
    }

    private void InitDeviceShow(int id)
    {
        // The prefab path comes from the id: id 7 loads "Local/DeviceShow/7".
        GameObject go = PrefabAssetManager.Load("Local/DeviceShow/" + id, typeof(GameObject), false) as GameObject;
        if (go != null)
        {
            isDeviceShow = true;
            deviceShow = Instantiate(go);
            // The instance is parented and offset so it moves with the card, and it starts
            // inactive while the front is showing.
            deviceShow.transform.parent = transform;
            deviceShow.transform.localPosition = new Vector3(0, 15, -4);
            deviceShow.SetActive(false);
        }
        else
        {
            // Without a prefab, the back shows the description text instead.
            deviceDescribe.text = NameSettingData.GetDeviceData(id).deviceDes;
            AnimationForCoroutine.GetPlusString(deviceDescribe, 210);
            deviceDescribe.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Checks three cases in order. A research level above 0 gives color shaders, a white tint and
    /// a visible research button. Owning the key material gives a grey image but a colored, visible
    /// button. Otherwise everything is grey, the button is hidden and the obtain condition is
    /// shown.
    /// </summary>
    public void ShowCardState()
    {
        // The condition text is hidden first, so only the locked branch shows it.
        deviceObtainCondition.gameObject.SetActive(false);

        if (UserInformation.GetDeviceResearchLevel(_deviceData.id) > 0)
        {
            ShaderAssetManager.ChangeSpriteShader(image, "TransColorZGreater");
            ShaderAssetManager.ChangeSpriteShader(researchButton.sprite, "TransColorZGreater");

            AnimationForCoroutine.SetObjectColor(transform, Color.white);
            researchButton.gameObject.SetActive(true);
        }
        else if (UserInformation.CheckKeymaterial(_deviceData.keyMaterialID))
        {
            ShaderAssetManager.ChangeSpriteShader(image, "GreyZGreater");
            ShaderAssetManager.ChangeSpriteShader(researchButton.sprite, "TransColorZGreater");
            researchButton.gameObject.SetActive(true);
        }
        else
        {
            ShaderAssetManager.ChangeSpriteShader(image, "GreyZGreater");
            ShaderAssetManager.ChangeSpriteShader(researchButton.sprite, "GreyZGreater");
            researchButton.gameObject.SetActive(false);
            deviceObtainCondition.text = NameSettingData.GetDeviceData(_deviceData.id).obtainCondition;
            deviceObtainCondition.gameObject.SetActive(true);
            AnimationForCoroutine.GetPlusString(deviceObtainCondition, 240);
        }
    }
}
