/*
 * Exposes the colour mesh of a plain coloured rectangle and sets the rectangle's size, using the
 * RectMesh and Rectangle it requires.
 */
using UnityEngine;

/// <summary>
/// A plain coloured rectangle.
/// </summary>
[RequireComponent(typeof(Rectangle))]
[RequireComponent(typeof(RectMesh))]
public class RGBARectangle : BaseMonoBehaviour
{
    public RectMesh meshWrapper
    {
        // The RectMesh is looked up on each access, not cached.
        get { return GetComponent<RectMesh>(); }
    }

    public void SetSize(float width, float height)
    {
        rectangle.Size = new Vector2(width, height);
    }
}
