// Stand-in for UnityEngine.MonoBehaviour (headless engine stand-in): the lifecycle messages found by
// name (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), coroutines and Invoke.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of every game script; the engine calls its messages by name, private ones included.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken;
        internal bool _live;
        internal bool _started;
        internal MethodInfo _update;
        internal MethodInfo _lateUpdate;

        /// <summary>
        /// Runs Awake once the object is active, then OnEnable/OnDisable as it goes live or not.
        /// </summary>
        internal void RefreshState()
        {
            if (_destroyed)
            {
                return;
            }
            if (!_awoken && _gameObject.activeInHierarchy)
            {
                _awoken = true;
                Engine.AddBehaviour(this);
                CallMessage("Awake");
                if (_destroyed)
                {
                    return;
                }
            }
            bool active = _gameObject.activeInHierarchy;
            bool live = _awoken && _enabled && active;
            if (live && !_live)
            {
                _live = true;
                CallMessage("OnEnable");
            }
            else if (!live && _live)
            {
                _live = false;
                CallMessage("OnDisable");
            }
            if (!active)
            {
                Engine.StopCoroutines(this, null);
            }
        }

        /// <summary>
        /// Calls the parameterless message of that name if the script has one; a coroutine is started.
        /// </summary>
        internal void CallMessage(string message)
        {
            MethodInfo m = Engine.FindMethod(GetType(), message, 0);
            if (m != null)
            {
                Call(m, null);
            }
        }

        internal bool CallMethod(string methodName, object value)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName, 1);
            if (m != null)
            {
                Call(m, new[] { value });
                return true;
            }
            m = Engine.FindMethod(GetType(), methodName, 0);
            if (m != null)
            {
                Call(m, null);
                return true;
            }
            return false;
        }

        internal void Call(MethodInfo m, object[] args)
        {
            object result = null;
            try
            {
                result = m.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            if (result is IEnumerator)
            {
                StartCoroutine((IEnumerator)result);
            }
        }

        /// <summary>
        /// Runs the routine up to its first yield now, then resumes it each frame after Update.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartCoroutine(routine, null);
        }

        private Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (!_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine, methodName);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            if (m == null)
            {
                m = Engine.FindMethod(GetType(), methodName, 1);
            }
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
            return StartCoroutine((IEnumerator)m.Invoke(this, args), methodName);
        }

        /// <summary>
        /// Stops the coroutines this script started by that method name.
        /// </summary>
        public void StopCoroutine(string methodName)
        {
            Engine.StopCoroutines(this, methodName);
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(this, null);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time);
        }
    }
}
