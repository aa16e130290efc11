using System;
using UnityEngine;

/// <summary>
/// A button: delegateDownEvent runs when a finger goes down on it and delegateUpEvent when that
/// finger is lifted, so the two come in pairs.
/// </summary>
[RequireComponent(typeof(TouchableObject))]
public class BaseButton : BaseMonoBehaviour
{
    public Action delegateDownEvent;
    public Action delegateUpEvent;

    private bool _wired;

    void OnEnable()
    {
        if (_wired)
            return;
        _wired = true;
        touchableObject.SetDownEvent(() =>
        {
            if (delegateDownEvent != null)
                delegateDownEvent();
        });
        touchableObject.SetUpEvent(() =>
        {
            if (delegateUpEvent != null)
                delegateUpEvent();
        });
    }
}
