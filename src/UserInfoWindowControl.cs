using UnityEngine;

/// <summary>
/// The account window opened from the player's badge.
/// </summary>
public class UserInfoWindowControl : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }
}
