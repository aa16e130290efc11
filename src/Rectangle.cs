using UnityEngine;

/// <summary>
/// The size of a 2D object, centred on its transform: the area that is drawn and touched.
/// </summary>
public class Rectangle : BaseMonoBehaviour
{
    [SerializeField]
    private Vector2 _size = new Vector2(100, 100);

    /// <summary>
    /// Size in local units, before the transform's scale.
    /// </summary>
    public Vector2 Size
    {
        get { return _size; }
        set { _size = value; }
    }

    /// <summary>
    /// World bounds: the size times the world scale, centred on the world position.
    /// </summary>
    public Rect LossyBounds
    {
        get
        {
            Vector3 scale = transform.lossyScale;
            float w = _size.x * Mathf.Abs(scale.x);
            float h = _size.y * Mathf.Abs(scale.y);
            Vector3 p = transform.position;
            return new Rect(p.x - w / 2, p.y - h / 2, w, h);
        }
    }
}
