using UnityEngine;

/// <summary>
/// A text field: the text typed on the device keyboard is shown on its child "text".
/// </summary>
public class UITextInput : MonoBehaviour
{
    public bool isCursoVisiable = true;

    NativeTextSprite _label;

    NativeTextSprite label
    {
        get
        {
            if (_label == null)
            {
                _label = transform.Find("text").GetComponent<NativeTextSprite>();
            }
            return _label;
        }
    }

    public string text
    {
        get { return label.text; }
        set { label.text = value; }
    }
}
