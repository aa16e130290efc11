using UnityEngine;

/// <summary>
/// Base of the game's 2D behaviours: cached sprite, touchable object and rectangle of the same
/// GameObject, and its position as a Vector2 with z kept.
/// </summary>
public class BaseMonoBehaviour : MonoBehaviour
{
    private Sprite _sprite;
    private TouchableObject _touchableObject;
    private Rectangle _rectangle;

    public Sprite sprite
    {
        get
        {
            if (_sprite == null)
                _sprite = GetComponent<Sprite>();
            return _sprite;
        }
    }

    public TouchableObject touchableObject
    {
        get
        {
            if (_touchableObject == null)
                _touchableObject = GetComponent<TouchableObject>();
            return _touchableObject;
        }
    }

    public Rectangle rectangle
    {
        get
        {
            if (_rectangle == null)
                _rectangle = GetComponent<Rectangle>();
            return _rectangle;
        }
    }

    /// <summary>
    /// World x and y; setting keeps the world z.
    /// </summary>
    public Vector2 Position
    {
        get { return new Vector2(transform.position.x, transform.position.y); }
        set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
    }

    /// <summary>
    /// Local x and y; setting keeps the local z.
    /// </summary>
    public Vector2 LocalPosition
    {
        get { return new Vector2(transform.localPosition.x, transform.localPosition.y); }
        set { transform.localPosition = new Vector3(value.x, value.y, transform.localPosition.z); }
    }
}
