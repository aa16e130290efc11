using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each frame reads the engine's touches, maps them into the 2D space and hands them to the
/// touchable objects under them, front (lowest z) to back: down, move, up and click.
/// </summary>
public class TouchManager : MonoBehaviour
{
    private static TouchManager _instance;
    private static readonly List<TouchableObject> _touchables = new List<TouchableObject>();
    private bool _multiTouch = false;
    private bool _allTouchAble = true;
    private bool _moveEventEnable = true;

    private readonly Dictionary<int, TouchWrapper> _wrappers = new Dictionary<int, TouchWrapper>();
    private readonly Dictionary<int, List<TouchableObject>> _targets = new Dictionary<int, List<TouchableObject>>();

    /// <summary>
    /// With multi-touch off only one finger is followed at a time.
    /// </summary>
    public static void SetMultiTouch(bool enable)
    {
        GetInstance()._multiTouch = enable;
    }

    /// <summary>
    /// While false no new touch reaches any object.
    /// </summary>
    public static void SetAllTouchAble(bool enable)
    {
        GetInstance()._allTouchAble = enable;
    }

    public static void SetMoveEventEnable(bool enable)
    {
        GetInstance()._moveEventEnable = enable;
    }

    /// <summary>
    /// The one manager, kept across scene loads; created on first use.
    /// </summary>
    private static TouchManager GetInstance()
    {
        if (_instance == null)
        {
            GameObject go = new GameObject("TouchManager");
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<TouchManager>();
        }
        return _instance;
    }

    public static void Register(TouchableObject touchable)
    {
        GetInstance();
        if (!_touchables.Contains(touchable))
            _touchables.Add(touchable);
    }

    public static void Unregister(TouchableObject touchable)
    {
        _touchables.Remove(touchable);
    }

    /// <summary>
    /// Maps a screen position in pixels to the 2D space through Camera2D.
    /// </summary>
    public static Vector2 ScreenToSpace(Vector2 screenPosition)
    {
        Vector3 p = Camera2D.instance.camera.ScreenToWorldPoint(new Vector3(screenPosition.x, screenPosition.y, 0));
        return new Vector2(p.x, p.y);
    }

    void Update()
    {
        _touchables.RemoveAll((t) => t == null);
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
                OnDown(touch);
            else if (_wrappers.ContainsKey(touch.fingerId))
                OnFollow(touch);
        }
    }

    private void OnDown(Touch touch)
    {
        if (!_allTouchAble)
            return;
        // A finger that goes down again, or a second finger without multi-touch, ends the touch
        // followed so far without a click.
        foreach (int fingerId in new List<int>(_wrappers.Keys))
        {
            if (fingerId == touch.fingerId || !_multiTouch)
                EndTouch(fingerId, false);
        }
        TouchWrapper wrapper = new TouchWrapper(touch.fingerId, ScreenToSpace(touch.position));
        List<TouchableObject> hits = new List<TouchableObject>();
        foreach (TouchableObject t in _touchables)
        {
            if (t != null && t.isTouchAble && t.enabled && t.gameObject.activeInHierarchy && t.Contains(wrapper.position))
                hits.Add(t);
        }
        // A stable sort keeps registration order among objects at the same depth.
        List<TouchableObject> sorted = new List<TouchableObject>();
        foreach (TouchableObject t in hits)
        {
            int i = sorted.Count;
            while (i > 0 && sorted[i - 1].transform.position.z > t.transform.position.z)
                i--;
            sorted.Insert(i, t);
        }
        List<TouchableObject> targets = new List<TouchableObject>();
        _wrappers[touch.fingerId] = wrapper;
        _targets[touch.fingerId] = targets;
        foreach (TouchableObject t in sorted)
        {
            targets.Add(t);
            if (t.OnTouchDown(wrapper))
                break;
        }
    }

    private void OnFollow(Touch touch)
    {
        TouchWrapper wrapper = _wrappers[touch.fingerId];
        wrapper.MoveTo(ScreenToSpace(touch.position));
        if (touch.phase == TouchPhase.Moved)
        {
            if (!_moveEventEnable)
                return;
            foreach (TouchableObject t in _targets[touch.fingerId].ToArray())
            {
                if (t != null)
                    t.OnTouchMove(wrapper);
            }
        }
        else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
        {
            EndTouch(touch.fingerId, touch.phase == TouchPhase.Ended);
        }
    }

    /// <summary>
    /// Fires up on every object the touch went down on, and click on those it ends inside.
    /// </summary>
    private void EndTouch(int fingerId, bool canClick)
    {
        TouchWrapper wrapper = _wrappers[fingerId];
        List<TouchableObject> targets = _targets[fingerId];
        _wrappers.Remove(fingerId);
        _targets.Remove(fingerId);
        foreach (TouchableObject t in targets)
        {
            if (t == null)
                continue;
            t.OnTouchUp(wrapper);
            if (canClick && t != null && t.isTouchAble && t.gameObject.activeInHierarchy && t.Contains(wrapper.position))
                t.OnTouchClick(wrapper);
        }
    }
}
