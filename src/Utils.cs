/*
 * Extension methods that move a GameObject in the plane: both Set methods replace x and y but
 * carry over the current z, and Move shifts world position by dx and dy.
 */
using UnityEngine;

/// <summary>
/// Position helpers for GameObjects; z is kept.
/// </summary>
public static class Utils
{
    public static void SetPosition(this GameObject obj, Vector2 position)
    {
        obj.transform.position = new Vector3(position.x, position.y, obj.transform.position.z);
    }

    public static void SetLocalPosition(this GameObject obj, Vector2 position)
    {
        obj.transform.localPosition = new Vector3(position.x, position.y, obj.transform.localPosition.z);
    }

    public static void Move(this GameObject obj, float dx, float dy)
    {
        obj.transform.position += new Vector3(dx, dy, 0);
    }
}
