using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The items of a list, in order; its rectangle is the list's viewport.
/// </summary>
[RequireComponent(typeof(Rectangle))]
public class UIContainer : BaseMonoBehaviour
{
    private readonly List<GameObject> _items = new List<GameObject>();

    public int Count
    {
        get { return _items.Count; }
    }

    public GameObject this[int index]
    {
        get { return _items[index]; }
    }

    /// <summary>
    /// Adds the item at the end; the caller parents and places it.
    /// </summary>
    public void AddItem(GameObject item)
    {
        _items.Add(item);
    }

    public void RemoveItem(GameObject item)
    {
        _items.Remove(item);
    }

    /// <summary>
    /// Forgets every item; the items themselves stay.
    /// </summary>
    public void RemoveAll()
    {
        _items.Clear();
    }

    /// <summary>
    /// Limits the touches of every touchable object in the items to this viewport.
    /// </summary>
    public void UpdateChildrensTouchClipBounds()
    {
        foreach (GameObject item in _items)
        {
            foreach (TouchableObject t in item.GetComponentsInChildren<TouchableObject>(true))
            {
                t.clipRectangle = rectangle;
            }
        }
    }
}
