using UnityEngine;

/// <summary>
/// The three grades of one device side by side, one DeviceItem each; research and upgrades made in
/// the upgrade dialog refresh them.
/// </summary>
public class DeviceCardsView : MonoBehaviour
{
    public DeviceItem[] items = new DeviceItem[3];
    public TouchableObject backButton;
    public DeviceResearchView upgradeDialog;
    public GameObject devicesListWrapper;

    void Awake()
    {
        backButton.SetClickEvent(() =>
        {
            Hide();
        });
        upgradeDialog.delegateOnResearch = RefreshCards;
    }

    /// <summary>
    /// Item i shows grade i + 1 of the device.
    /// </summary>
    public void InitialCards(ScriptableObstacle deviceData)
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].InitialData(StaticData.GetDeviceData(deviceData.id, i + 1), i + 1);
        }
    }

    /// <summary>
    /// Slides up out of view and brings the device list back.
    /// </summary>
    public void Hide()
    {
        BackController.hasWindowOpen = false;
        devicesListWrapper.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("y", 500, "easetype", iTween.EaseType.easeInBack, "time", 0.4f, "oncomplete", "EndOfHide", "ignoretimescale", true));
    }

    void EndOfHide()
    {
        gameObject.SetActive(false);
    }

    void RefreshCards()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].RefreshDeviceData();
        }
    }
}
