using UnityEngine;

/// <summary>
/// The text mesh of a NativeTextSprite: its colour and horizontal alignment.
/// </summary>
public class TextMeshWrapper : MonoBehaviour
{
    public enum HorizontalAlign
    {
        Left,
        Center,
        Right
    }

    public HorizontalAlign horizontalAlign = HorizontalAlign.Center;

    [SerializeField]
    private Color _color = Color.white;

    public Color Color
    {
        get { return _color; }
        set { _color = value; }
    }
}
