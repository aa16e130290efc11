// Stand-in for iTween, the third-party tween library the game calls: a small tween engine that
// moves, scales and rotates transforms, shakes them and tweens values over the engine's frames,
// with easing, delay, loops and onupdate/oncomplete messages sent by SendMessage.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        spring,
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
        easeInCubic,
        easeOutCubic,
        easeInQuart,
        easeOutQuart,
        easeOutQuint,
        easeInOutQuint,
        easeInSine,
        easeOutExpo,
        easeInCirc,
        easeInOutCirc,
        easeInBack,
        easeOutBack,
        easeInOutBack,
        easeOutBounce,
        easeOutElastic
    }

    public enum LoopType
    {
        none,
        loop,
        pingPong
    }

    private enum Kind
    {
        MoveTo,
        MoveBy,
        ScaleTo,
        ScaleFrom,
        RotateTo,
        RotateBy,
        Shake,
        Value
    }

    private Kind _kind;
    private Hashtable _args;
    private float _time;
    private float _delay;
    private EaseType _ease;
    private LoopType _loop;
    private bool _realTime;
    private float _lastRealTime;
    private bool _started;
    private bool _done;
    private bool _reverse;
    private float _elapsed;
    private bool _isFloat;
    private Vector3 _from;
    private Vector3 _to;
    private Vector3[] _points;

    /// <summary>
    /// Builds the argument table from name, value pairs.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        // An odd count drops the last key silently, unlike iTween, which logs an error and returns
        // null.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.MoveTo, args);
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        Launch(target, Kind.MoveTo, Hash("position", position, "time", time));
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        Launch(target, Kind.MoveBy, args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.ScaleTo, args);
    }

    public static void ScaleFrom(GameObject target, Vector3 scale, float time)
    {
        Launch(target, Kind.ScaleFrom, Hash("scale", scale, "time", time));
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.RotateTo, args);
    }

    public static void RotateBy(GameObject target, Hashtable args)
    {
        Launch(target, Kind.RotateBy, args);
    }

    public static void ShakePosition(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Shake, args);
    }

    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        Launch(target, Kind.Shake, Hash("amount", amount, "time", time));
    }

    /// <summary>
    /// Tweens "from" to "to" (numbers or Vector3) and sends each value to "onupdate".
    /// </summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Value, args);
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.Dispose();
        }
    }

    public static void Pause(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.enabled = false;
        }
    }

    public static void Resume(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.enabled = true;
        }
    }

    private static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        Hashtable lower = new Hashtable();
        foreach (DictionaryEntry e in args)
        {
            lower[e.Key.ToString().ToLowerInvariant()] = e.Value;
        }
        iTween tween = target.AddComponent<iTween>();
        tween._kind = kind;
        tween._args = lower;
        // Only the keys read below, plus the ones named in Begin and Send, have any effect.
        // iTween's "speed", "islocal" and "onstart" keys are ignored here, so time is never
        // derived from speed and moves are always in world space.
        tween._time = lower.ContainsKey("time") ? Convert.ToSingle(lower["time"]) : 1f;
        tween._delay = lower.ContainsKey("delay") ? Convert.ToSingle(lower["delay"]) : 0f;
        tween._ease = lower.ContainsKey("easetype") ? ParseEnum(lower["easetype"], EaseType.easeOutExpo) : EaseType.easeOutExpo;
        tween._loop = lower.ContainsKey("looptype") ? ParseEnum(lower["looptype"], LoopType.none) : LoopType.none;
        tween._realTime = lower.ContainsKey("ignoretimescale") && (bool)lower["ignoretimescale"];
        tween._lastRealTime = Time.realtimeSinceStartup;
        if (kind == Kind.ScaleFrom)
            tween.Begin();
    }

    private static T ParseEnum<T>(object value, T fallback) where T : struct
    {
        if (value is T)
            return (T)value;
        T parsed;
        return Enum.TryParse(value.ToString(), true, out parsed) ? parsed : fallback;
    }

    private void Dispose()
    {
        _done = true;
        Destroy(this);
    }

    /// <summary>
    /// Takes the start values once the delay is over; a running tween of the same kind on this
    /// object gives way to it.
    /// </summary>
    private void Begin()
    {
        _started = true;
        if (_kind != Kind.Value)
        {
            foreach (iTween other in GetComponents<iTween>())
            {
                if (other != this && other._started && !other._done && Family(other._kind) == Family(_kind))
                    other.Dispose();
            }
        }
        Transform t = transform;
        switch (_kind)
        {
            case Kind.MoveTo:
                _from = t.position;
                if (_args.ContainsKey("path"))
                {
                    Vector3[] path = (Vector3[])_args["path"];
                    _points = new Vector3[path.Length + 1];
                    _points[0] = _from;
                    Array.Copy(path, 0, _points, 1, path.Length);
                }
                else
                {
                    _to = Target(_from, "position");
                }
                break;
            case Kind.MoveBy:
                _from = t.position;
                _to = _from + Amount(1);
                break;
            case Kind.ScaleTo:
                _from = t.localScale;
                _to = Target(_from, "scale");
                break;
            case Kind.ScaleFrom:
                _to = t.localScale;
                _from = Target(_to, "scale");
                t.localScale = _from;
                break;
            case Kind.RotateTo:
                _from = t.eulerAngles;
                _to = Target(_from, "rotation");
                _to = _from + new Vector3(Turn(_to.x - _from.x), Turn(_to.y - _from.y), Turn(_to.z - _from.z));
                break;
            case Kind.RotateBy:
                _from = t.eulerAngles;
                _to = _from + Amount(360);
                break;
            case Kind.Shake:
                _from = t.position;
                _to = Amount(1);
                break;
            case Kind.Value:
                // Anything that is not a Vector3 goes through Convert.ToSingle, so a Vector2,
                // Color or Rect "from" throws here, unlike iTween, which tweens those types.
                _isFloat = !(_args["from"] is Vector3);
                _from = _isFloat ? new Vector3(Convert.ToSingle(_args["from"]), 0, 0) : (Vector3)_args["from"];
                _to = _isFloat ? new Vector3(Convert.ToSingle(_args["to"]), 0, 0) : (Vector3)_args["to"];
                break;
        }
    }

    /// <summary>
    /// The same turn in degrees, taken the short way round (-180..180).
    /// </summary>
    private static float Turn(float degrees)
    {
        degrees %= 360;
        if (degrees > 180)
            degrees -= 360;
        else if (degrees < -180)
            degrees += 360;
        return degrees;
    }

    private static Vector3 Lerp(Vector3 a, Vector3 b, float f)
    {
        return a + (b - a) * f;
    }

    private static int Family(Kind kind)
    {
        if (kind == Kind.MoveTo || kind == Kind.MoveBy)
            return 0;
        if (kind == Kind.ScaleTo || kind == Kind.ScaleFrom)
            return 1;
        if (kind == Kind.RotateTo || kind == Kind.RotateBy)
            return 2;
        return (int)kind;
    }

    /// <summary>
    /// The whole value under key, else the start with any of "x", "y", "z" replaced.
    /// </summary>
    private Vector3 Target(Vector3 start, string key)
    {
        if (_args.ContainsKey(key))
            return (Vector3)_args[key];
        Vector3 v = start;
        if (_args.ContainsKey("x")) v.x = Convert.ToSingle(_args["x"]);
        if (_args.ContainsKey("y")) v.y = Convert.ToSingle(_args["y"]);
        if (_args.ContainsKey("z")) v.z = Convert.ToSingle(_args["z"]);
        return v;
    }

    /// <summary>
    /// "amount", else "x", "y", "z" alone, times unit.
    /// </summary>
    private Vector3 Amount(float unit)
    {
        return Target(Vector3.zero, "amount") * unit;
    }

    void Update()
    {
        if (_done)
            return;
        float now = Time.realtimeSinceStartup;
        float dt = _realTime ? now - _lastRealTime : Time.deltaTime;
        _lastRealTime = now;
        if (!_started)
        {
            _delay -= dt;
            if (_delay > 0)
                return;
            dt = -_delay;
            Begin();
        }
        _elapsed += dt;
        float percent = _time > 0 ? Mathf.Clamp01(_elapsed / _time) : 1f;
        Apply(_reverse ? 1 - percent : percent);
        if (percent < 1)
            return;
        if (_loop == LoopType.none)
        {
            Dispose();
            Send("oncomplete", null);
        }
        else
        {
            _elapsed = 0;
            if (_loop == LoopType.pingPong)
                _reverse = !_reverse;
        }
    }

    private void Apply(float percent)
    {
        float e = Ease(_ease, percent);
        Transform t = transform;
        switch (_kind)
        {
            case Kind.MoveTo:
                t.position = _points != null ? OnPath(e) : Lerp(_from, _to, e);
                break;
            case Kind.MoveBy:
                t.position = Lerp(_from, _to, e);
                break;
            case Kind.ScaleTo:
            case Kind.ScaleFrom:
                t.localScale = Lerp(_from, _to, e);
                break;
            case Kind.RotateTo:
            case Kind.RotateBy:
                t.eulerAngles = Lerp(_from, _to, e);
                break;
            case Kind.Shake:
                float left = 1 - percent;
                t.position = _from + new Vector3(UnityEngine.Random.Range(-1f, 1f) * _to.x, UnityEngine.Random.Range(-1f, 1f) * _to.y,
                                                 UnityEngine.Random.Range(-1f, 1f) * _to.z) * left;
                break;
            case Kind.Value:
                Vector3 v = Lerp(_from, _to, e);
                if (_isFloat)
                    Send("onupdate", v.x);
                else
                    Send("onupdate", v);
                return;
        }
        Send("onupdate", null);
    }

    /// <summary>
    /// The point at that fraction of the path's length, straight between its points.
    /// </summary>
    private Vector3 OnPath(float fraction)
    {
        // Points are joined by straight segments, unlike iTween, which moves along a curved spline
        // through the path's points.
        float total = 0;
        for (int i = 1; i < _points.Length; i++)
            total += Vector3.Distance(_points[i - 1], _points[i]);
        float along = fraction * total;
        for (int i = 1; i < _points.Length; i++)
        {
            float length = Vector3.Distance(_points[i - 1], _points[i]);
            if (along <= length || i == _points.Length - 1)
                return Lerp(_points[i - 1], _points[i], length > 0 ? along / length : 1);
            along -= length;
        }
        return _points[_points.Length - 1];
    }

    /// <summary>
    /// Sends the message named under key to its target (the "...target" key, else this object).
    /// </summary>
    private void Send(string key, object value)
    {
        if (!_args.ContainsKey(key))
            return;
        GameObject target = _args.ContainsKey(key + "target") ? (GameObject)_args[key + "target"] : gameObject;
        // Non-Value tweens send null with onupdate, and oncomplete always sends null, unlike
        // iTween, which sends the value stored under "onupdateparams" or "oncompleteparams".
        target.SendMessage((string)_args[key], value, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// The eased fraction for a time fraction t from 0 to 1.
    /// </summary>
    private static float Ease(EaseType type, float t)
    {
        const float back = 1.70158f;
        switch (type)
        {
            case EaseType.spring:
                // This curve is not iTween's spring formula, so intermediate values differ, even
                // though both start near 0 and end near 1.
                return 1 - Mathf.Cos(t * Mathf.PI * 2.5f) * Mathf.Exp(-5 * t);
            case EaseType.easeInQuad: return EaseIn(t, 2);
            case EaseType.easeOutQuad: return EaseOut(t, 2);
            case EaseType.easeInOutQuad: return EaseInOut(t, 2);
            case EaseType.easeInCubic: return EaseIn(t, 3);
            case EaseType.easeOutCubic: return EaseOut(t, 3);
            case EaseType.easeInQuart: return EaseIn(t, 4);
            case EaseType.easeOutQuart: return EaseOut(t, 4);
            case EaseType.easeOutQuint: return EaseOut(t, 5);
            case EaseType.easeInOutQuint: return EaseInOut(t, 5);
            case EaseType.easeInSine:
                return 1 - Mathf.Cos(t * Mathf.PI / 2);
            case EaseType.easeOutExpo:
                return t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
            case EaseType.easeInCirc:
                return 1 - Mathf.Sqrt(1 - t * t);
            case EaseType.easeInOutCirc:
                return t < 0.5f ? (1 - Mathf.Sqrt(1 - 4 * t * t)) / 2 : (Mathf.Sqrt(1 - (2 - 2 * t) * (2 - 2 * t)) + 1) / 2;
            case EaseType.easeInBack:
                return t * t * ((back + 1) * t - back);
            case EaseType.easeOutBack:
                return 1 - Ease(EaseType.easeInBack, 1 - t);
            case EaseType.easeInOutBack:
                // This reuses the plain back constant for both halves, unlike iTween's
                // easeInOutBack, which scales that constant by 1.525 and so overshoots further.
                return t < 0.5f ? Ease(EaseType.easeInBack, 2 * t) / 2 : 1 - Ease(EaseType.easeInBack, 2 - 2 * t) / 2;
            case EaseType.easeOutBounce:
                return Bounce(t);
            case EaseType.easeOutElastic:
                return t <= 0 || t >= 1 ? t : Mathf.Pow(2, -10 * t) * Mathf.Sin((t * 10 - 0.75f) * Mathf.PI * 2 / 3) + 1;
            default:
                return t;
        }
    }

    private static float EaseIn(float t, int power)
    {
        return Mathf.Pow(t, power);
    }

    private static float EaseOut(float t, int power)
    {
        return 1 - Mathf.Pow(1 - t, power);
    }

    private static float EaseInOut(float t, int power)
    {
        return t < 0.5f ? Mathf.Pow(2 * t, power) / 2 : 1 - Mathf.Pow(2 - 2 * t, power) / 2;
    }

    /// <summary>
    /// Falls to 1 and bounces three times, each bounce lower.
    /// </summary>
    private static float Bounce(float t)
    {
        const float k = 7.5625f;
        if (t < 1 / 2.75f)
            return k * t * t;
        if (t < 2 / 2.75f)
        {
            t -= 1.5f / 2.75f;
            return k * t * t + 0.75f;
        }
        if (t < 2.5f / 2.75f)
        {
            t -= 2.25f / 2.75f;
            return k * t * t + 0.9375f;
        }
        t -= 2.625f / 2.75f;
        return k * t * t + 0.984375f;
    }
}
