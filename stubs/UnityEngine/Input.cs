// Stand-in for UnityEngine.Input, Touch, TouchPhase and KeyCode (headless engine stand-in): the touches
// and keys the host sets with Engine.SetTouches / Engine.SetKeyDown for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    /// <summary>
    /// Only these six of Unity's key codes are declared, each with the number Unity gives it, so
    /// code that names any other key will not compile against this stub.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32,
        Menu = 319
    }

    public struct Touch
    {
        private int _fingerId;
        private Vector2 _position;
        private TouchPhase _phase;

        public Vector2 deltaPosition { get; set; }

        public Touch(int fingerId, Vector2 position, TouchPhase phase)
        {
            _fingerId = fingerId;
            _position = position;
            _phase = phase;
            deltaPosition = Vector2.zero;
        }

        public int fingerId
        {
            get { return _fingerId; }
        }

        public Vector2 position
        {
            get { return _position; }
        }

        public TouchPhase phase
        {
            get { return _phase; }
        }
    }

    public static class Input
    {
        internal static Touch[] _touches = new Touch[0];
        internal static HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();

        public static Touch[] touches
        {
            get { return (Touch[])_touches.Clone(); }
        }

        public static int touchCount
        {
            get { return _touches.Length; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return _keysDown.Contains(key);
        }
    }
}
