using UnityEngine;

/// <summary>
/// The bar of devices the player can place; hidden while a device is being moved.
/// </summary>
public class ButtonOnShowDevices : MonoBehaviour
{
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
