using System;
using UnityEngine;

/// <summary>
/// A dialog with an OK and a Cancel button, raising eventOnOk or eventOnCancel.
/// </summary>
public class CommonDialog : MonoBehaviour
{
    public TouchableObject okButton;
    public TouchableObject cancelButton;

    public event Action eventOnOk;
    public event Action eventOnCancel;

    void Start()
    {
        okButton.SetClickEvent(() =>
        {
            if (eventOnOk != null)
            {
                eventOnOk();
            }
        });
        cancelButton.SetClickEvent(() =>
        {
            if (eventOnCancel != null)
            {
                eventOnCancel();
            }
        });
    }
}
