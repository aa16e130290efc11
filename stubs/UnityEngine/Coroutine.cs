// Stand-in for UnityEngine's yield instructions (headless engine stand-in): Coroutine, WaitForSeconds,
// AsyncOperation.
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    /// <summary>
    /// A running coroutine; yielding it waits until it ends.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal string _methodName;
        internal bool _done;
        internal float _resumeTime;
        internal int _stepFrame;
        internal Coroutine _parent;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    /// <summary>
    /// A scene load or unload in progress; done once the engine has carried it out.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal bool _isDone;

        public bool isDone
        {
            get { return _isDone; }
        }

        public float progress
        {
            get { return _isDone ? 1f : 0f; }
        }
    }
}
