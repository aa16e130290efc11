using UnityEngine;

/// <summary>
/// The bar of devices the player can place; hidden while a device is being moved.
/// </summary>
public class ButtonOnShowDevices : MonoBehaviour
{
    public ObstacleCreater obstacleCreater;
    /// <summary>
    /// One button for each researched device, in the order of UserInformation.deviceList.
    /// </summary>
    public TouchableObject[] deviceButtons;

    void Start()
    {
        int index = 0;
        foreach (int id in UserInformation.deviceList.Keys)
        {
            int researchLevel = UserInformation.GetDeviceResearchLevel(id);
            if (index >= deviceButtons.Length || researchLevel == 0)
                continue;
            Obstacle device = StaticData.GetDevicePrefab(id, researchLevel);
            device.initialData(UserInformation.GetDeviceUpgradeLevel(id, researchLevel));
            deviceButtons[index++].SetClickEvent(() => Pick(device));
        }
    }

    /// <summary>
    /// Hands a new device to the wrapper at the map's centre, as a placed device's click hands
    /// itself (Obstacle.Awake); its OK button then places it for its refuel cost.
    /// </summary>
    void Pick(Obstacle device)
    {
        ObstacleWraper wrapper = obstacleCreater.obstacleWrapper;
        wrapper.deviceExist = false;
        obstacleCreater.obstacle = device;
        wrapper.gameObject.SetActive(true);
        wrapper.initial(device.obstacleData.image, device.sizeJ, Vector2.zero);
        Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ShowOrHide()
    {
        gameObject.SetActive(!gameObject.activeSelf);
    }
}
