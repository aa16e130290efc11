using UnityEngine;

/// <summary>
/// The coloured mesh of a rectangle; Part is the drawn 0..1 sub-rectangle from the bottom left,
/// used as a bar fill.
/// </summary>
[RequireComponent(typeof(Rectangle))]
public class RectMesh : BaseMonoBehaviour
{
    [SerializeField]
    private Color _color = Color.white;
    [SerializeField]
    private Rect _part = new Rect(0, 0, 1, 1);

    public Color Color
    {
        get { return _color; }
        set { _color = value; }
    }

    public Rect Part
    {
        get { return _part; }
        set { _part = value; }
    }

    /// <summary>
    /// The whole rectangle's size, whatever part of it is drawn.
    /// </summary>
    public Vector2 OrginalSize
    {
        get { return rectangle.Size; }
    }
}
