using UnityEngine;

/// <summary>
/// A text label; the text is kept exactly as set.
/// </summary>
[RequireComponent(typeof(TextMeshWrapper))]
public class NativeTextSprite : BaseMonoBehaviour
{
    [SerializeField]
    private string _text = "";

    public string text
    {
        get { return _text; }
        set { _text = value; }
    }

    public TextMeshWrapper textMesh
    {
        get { return GetComponent<TextMeshWrapper>(); }
    }
}
