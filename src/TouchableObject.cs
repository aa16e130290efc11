using System;
using UnityEngine;

/// <summary>
/// Makes its rectangle touchable: TouchManager calls its down, move, up and click handlers. A
/// down handler that returns true (or returns nothing) keeps the touch from the objects behind.
/// </summary>
[RequireComponent(typeof(Rectangle))]
public class TouchableObject : BaseMonoBehaviour
{
    public bool isTouchAble = true;

    /// <summary>
    /// When set, only touches inside this rectangle's bounds reach the object (a list's viewport).
    /// </summary>
    public Rectangle clipRectangle;

    internal Func<TouchWrapper, bool> downEvent;
    internal Action<TouchWrapper> upEvent;
    internal Action<TouchWrapper> clickEvent;
    private Action<TouchWrapper> _moveEvent;

    void OnEnable()
    {
        TouchManager.Register(this);
    }

    void OnDisable()
    {
        TouchManager.Unregister(this);
    }

    public void SetClickEvent(Action action)
    {
        clickEvent = (w) => action();
    }

    public void SetUpEvent(Action action)
    {
        upEvent = (w) => action();
    }

    public void SetDownEvent(Action action)
    {
        downEvent = (w) =>
        {
            action();
            return true;
        };
    }

    public void SetDownEvent(Func<bool> func)
    {
        downEvent = (w) => func();
    }

    public void SetMoveEvent(Action<TouchWrapper> action)
    {
        _moveEvent = action;
    }

    /// <summary>
    /// True when the point is inside the rectangle's world bounds and the clip bounds.
    /// </summary>
    public bool Contains(Vector2 point)
    {
        if (clipRectangle != null && !clipRectangle.LossyBounds.Contains(point))
            return false;
        return rectangle.LossyBounds.Contains(point);
    }

    /// <summary>
    /// Returns true when the touch must not reach the objects behind.
    /// </summary>
    public bool OnTouchDown(TouchWrapper wrapper)
    {
        return downEvent != null && downEvent(wrapper);
    }

    public void OnTouchMove(TouchWrapper wrapper)
    {
        if (_moveEvent != null)
            _moveEvent(wrapper);
    }

    public void OnTouchUp(TouchWrapper wrapper)
    {
        if (upEvent != null)
            upEvent(wrapper);
    }

    public void OnTouchClick(TouchWrapper wrapper)
    {
        if (clickEvent != null)
            clickEvent(wrapper);
    }
}

/// <summary>
/// The TouchWrapper forms of TouchableObject's setters. As extensions they leave a parameterless
/// `SetClickEvent(delegate{...})` to the Action form alone.
/// </summary>
public static class TouchableObjectEvents
{
    public static void SetClickEvent(this TouchableObject touchable, Action<TouchWrapper> action)
    {
        touchable.clickEvent = action;
    }

    public static void SetUpEvent(this TouchableObject touchable, Action<TouchWrapper> action)
    {
        touchable.upEvent = action;
    }

    public static void SetDownEvent(this TouchableObject touchable, Action<TouchWrapper> action)
    {
        touchable.downEvent = (w) =>
        {
            action(w);
            return true;
        };
    }

    public static void SetDownEvent(this TouchableObject touchable, Func<TouchWrapper, bool> func)
    {
        touchable.downEvent = func;
    }
}
