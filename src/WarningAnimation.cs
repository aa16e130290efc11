using UnityEngine;

/// <summary>
/// Rocks the object back and forth about z by up to angle degrees, to draw the eye.
/// </summary>
public class WarningAnimation : MonoBehaviour
{
    public float angle;

    void Update()
    {
        transform.localRotation = Quaternion.Euler(0, 0, angle * Mathf.Sin(Time.time * 8f));
    }
}
