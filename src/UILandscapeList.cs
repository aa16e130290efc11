using UnityEngine;

/// <summary>
/// A horizontal list: the items of its container, ItemSize apart, scrolled inside the
/// container's rectangle. Lengths and positions are in the container's local space.
/// </summary>
[RequireComponent(typeof(TouchableObject))]
public class UILandscapeList : BaseMonoBehaviour
{
    public UIContainer container;

    [SerializeField]
    private float _itemSize = 100;

    private float _tweenOffset;

    public float ItemSize
    {
        get { return _itemSize; }
        set { _itemSize = value; }
    }

    /// <summary>
    /// Left edge of the first item less the viewport's left edge: above 0 there is a gap at the start.
    /// </summary>
    public float LengthOfFirstItemExceedBounds
    {
        get
        {
            if (container.Count == 0)
                return 0;
            return container[0].transform.localPosition.x - ItemSize / 2 + container.rectangle.Size.x / 2;
        }
    }

    /// <summary>
    /// Right edge of the last item less the viewport's right edge: below 0 there is a gap at the end.
    /// </summary>
    public float LengthOfLastItemExceedBounds
    {
        get
        {
            if (container.Count == 0)
                return 0;
            return container[container.Count - 1].transform.localPosition.x + ItemSize / 2 - container.rectangle.Size.x / 2;
        }
    }

    /// <summary>
    /// True when the items together are at least as wide as the viewport.
    /// </summary>
    public bool isContentFillViewPort
    {
        get { return ItemSize * container.Count >= container.rectangle.Size.x; }
    }

    public void MoveChildren(float dx)
    {
        for (int i = 0; i < container.Count; i++)
        {
            container[i].transform.localPosition += new Vector3(dx, 0, 0);
        }
    }

    /// <summary>
    /// Moves the items by dx over time with iTween; a new call replaces a move still running.
    /// </summary>
    public void MoveChildrenByItween(float dx, float time)
    {
        iTween.Stop(gameObject);
        _tweenOffset = 0;
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", dx, "time", time,
                                              "easetype", iTween.EaseType.easeOutCubic, "onupdate", "OnMoveByItween"));
    }

    private void OnMoveByItween(float offset)
    {
        MoveChildren(offset - _tweenOffset);
        _tweenOffset = offset;
    }

    public int ClosestItemIndexToXInLocal(float x)
    {
        int closest = 0;
        for (int i = 1; i < container.Count; i++)
        {
            if (Mathf.Abs(container[i].transform.localPosition.x - x) < Mathf.Abs(container[closest].transform.localPosition.x - x))
                closest = i;
        }
        return closest;
    }

    public GameObject ClosestItemToXInLocal(float x)
    {
        return container[ClosestItemIndexToXInLocal(x)];
    }
}
