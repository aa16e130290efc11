using UnityEngine;

/// <summary>
/// One finger's touch in the 2D space: where it went down, where it is and its last move.
/// </summary>
public class TouchWrapper
{
    public int fingerId;
    public Vector2 position;
    public Vector2 downPosition;
    public Vector2 deltaPosition;

    public TouchWrapper(int fingerId, Vector2 position)
    {
        this.fingerId = fingerId;
        this.position = position;
        downPosition = position;
    }

    /// <summary>
    /// Moves to a new position and records the move.
    /// </summary>
    public void MoveTo(Vector2 newPosition)
    {
        deltaPosition = newPosition - position;
        position = newPosition;
    }

    /// <summary>
    /// The 2D-space position of this frame's touch at that index, or zero when there is none.
    /// </summary>
    public static Vector2 GetTouchPositionByIndex(int index)
    {
        if (index < 0 || index >= Input.touchCount)
            return Vector2.zero;
        return TouchManager.ScreenToSpace(Input.touches[index].position);
    }
}
