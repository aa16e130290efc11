// The host side of the headless engine stand-in (no Unity counterpart): the frame loop, scenes and
// assets the host registers, input for the next frame, and the bookkeeping of objects, coroutines,
// Invoke and destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives the engine stand-in for the host (a test or the example program).
    /// </summary>
    public static class Engine
    {
        /// <summary>Seconds of game time per frame.</summary>
        public static float frameTime = 1f / 30f;

        internal static int _wakeSuspended;
        internal static bool _quit;
        private static bool _quitSent;
        internal static int _frameCount;
        private static bool _inFrame;
        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static readonly List<Invocation> _invokes = new List<Invocation>();
        private static readonly List<KeyValuePair<Object, float>> _destroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> _methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static string _pendingScene;
        private static AsyncOperation _pendingOperation;
        private static Touch[] _nextTouches;
        private static readonly HashSet<KeyCode> _nextKeys = new HashSet<KeyCode>();

        private class Invocation
        {
            public MonoBehaviour owner;
            public string methodName;
            public float time;
        }

        /// <summary>True once Application.Quit was called.</summary>
        public static bool quit
        {
            get { return _quit; }
        }

        /// <summary>
        /// Application.LoadLevel(name) tears the old scene down and then calls build.
        /// </summary>
        public static void RegisterScene(string name, Action build)
        {
            _scenes[name] = build;
        }

        /// <summary>
        /// Resources.Load / AssetBundle.Load of that path return the asset. A GameObject becomes a prefab,
        /// out of the scene: register it before adding its scripts, so that only its instances wake.
        /// </summary>
        public static void RegisterAsset(string path, Object asset)
        {
            GameObject go = asset is Component ? ((Component)asset).gameObject : asset as GameObject;
            if (go != null)
            {
                go.transform.root.gameObject._isAsset = true;
                go.transform.root.gameObject.RefreshHierarchy();
            }
            _assets[path] = asset;
        }

        public static void SetTouches(params Touch[] touches)
        {
            _nextTouches = touches;
        }

        public static void SetKeyDown(KeyCode key)
        {
            _nextKeys.Add(key);
        }

        /// <summary>
        /// Frames until that much game time has passed or Application.Quit was called.
        /// </summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / frameTime - 0.0001);
            for (int i = 0; i < frames && !_quit; i++)
            {
                Frame();
            }
            SendQuit();
        }

        /// <summary>
        /// One frame: Start, Update, Invoke and coroutines, LateUpdate, then destroys and scene loads.
        /// </summary>
        public static void Frame()
        {
            _inFrame = true;
            _frameCount++;
            // Each frame adds exactly frameTime to game time, unlike Unity, where the frame's
            // delta follows the real time the frame took.
            Time.Advance(frameTime);
            Input._touches = _nextTouches ?? new Touch[0];
            _nextTouches = null;
            Input._keysDown = new HashSet<KeyCode>(_nextKeys);
            _nextKeys.Clear();

            foreach (MonoBehaviour b in _behaviours.ToArray())
            {
                if (b._live && !b._started && !b._destroyed)
                {
                    b._started = true;
                    b.CallMessage("Start");
                }
            }
            CallLive(false);
            RunInvokes();
            RunCoroutines();
            CallLive(true);

            foreach (KeyValuePair<Object, float> d in _destroys.ToArray())
            {
                if (d.Value <= Time.time)
                {
                    _destroys.Remove(d);
                    DestroyNow(d.Key);
                }
            }
            _inFrame = false;
            if (_pendingScene != null)
            {
                LoadScene();
            }
            SendQuit();
        }

        /// <summary>
        /// Once Application.Quit was called: OnApplicationQuit to every script, once.
        /// </summary>
        private static void SendQuit()
        {
            if (_quit && !_quitSent)
            {
                _quitSent = true;
                foreach (MonoBehaviour b in _behaviours.ToArray())
                {
                    if (!b._destroyed)
                    {
                        b.CallMessage("OnApplicationQuit");
                    }
                }
            }
        }

        /// <summary>
        /// For tests: destroys every object and clears scenes, assets, input, time, quit flag and PlayerPrefs.
        /// </summary>
        public static void Reset()
        {
            // Destroyed as a scene unload destroys them, so their OnDestroy unhooks static events.
            foreach (GameObject go in new List<GameObject>(_objects))
            {
                if (!go._destroyed && go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            foreach (GameObject go in _objects)
            {
                go._destroyed = true;
                foreach (Component c in go._components)
                {
                    c._destroyed = true;
                }
            }
            _objects.Clear();
            _behaviours.Clear();
            _coroutines.Clear();
            _invokes.Clear();
            _destroys.Clear();
            _scenes.Clear();
            _assets.Clear();
            _pendingScene = null;
            _pendingOperation = null;
            _nextTouches = null;
            _nextKeys.Clear();
            Input._touches = new Touch[0];
            Input._keysDown.Clear();
            _quit = false;
            _quitSent = false;
            _inFrame = false;
            _wakeSuspended = 0;
            _frameCount = 0;
            frameTime = 1f / 30f;
            Time.Reset();
            PlayerPrefs.Clear();
            Resources.ClearCache();
            Random.Seed(0);
        }

        internal static void Register(GameObject go)
        {
            _objects.Add(go);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject go in _objects.ToArray())
            {
                if (!go._destroyed && !go.transform.root.gameObject._isAsset)
                {
                    yield return go;
                }
            }
        }

        internal static void AddBehaviour(MonoBehaviour b)
        {
            b._update = FindMethod(b.GetType(), "Update", 0);
            b._lateUpdate = FindMethod(b.GetType(), "LateUpdate", 0);
            _behaviours.Add(b);
        }

        /// <summary>
        /// Update (or LateUpdate) of every live, started script.
        /// </summary>
        private static void CallLive(bool late)
        {
            foreach (MonoBehaviour b in _behaviours.ToArray())
            {
                MethodInfo m = late ? b._lateUpdate : b._update;
                if (m != null && b._live && b._started && !b._destroyed)
                {
                    b.Call(m, null);
                }
            }
        }

        /// <summary>
        /// The parameterless (or one-parameter) method of that name on the type or a base type, any access.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            (Type, string, int) key = (type, name, parameterCount);
            MethodInfo found;
            if (_methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == parameterCount && !m.ContainsGenericParameters)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            _methods[key] = found;
            return found;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            _destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        /// <summary>
        /// Destroys at once: OnDisable and OnDestroy of the scripts, children first, then the object.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            // Destroying a Transform is silently ignored here, while Unity refuses it and writes
            // an error to the log.
            if (Object.IsNull(obj) || obj is Transform)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go == null)
            {
                DestroyComponent((Component)obj);
                return;
            }
            foreach (Transform child in go.transform._children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            // As in Unity, every behaviour hears OnDisable/OnDestroy while its siblings still live.
            foreach (Component c in go._components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b._destroyed && b._live)
                {
                    b._live = false;
                    b.CallMessage("OnDisable");
                }
            }
            foreach (Component c in go._components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b._destroyed && b._awoken)
                {
                    b._awoken = false;
                    b.CallMessage("OnDestroy");
                }
            }
            foreach (Component c in go._components.ToArray())
            {
                DestroyComponent(c);
            }
            go._destroyed = true;
            go.transform._destroyed = true;
            if (go.transform._parent != null)
            {
                go.transform._parent._children.Remove(go.transform);
            }
            _objects.Remove(go);
        }

        private static void DestroyComponent(Component c)
        {
            if (c._destroyed || c is Transform)
            {
                return;
            }
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                if (b._live)
                {
                    b._live = false;
                    b.CallMessage("OnDisable");
                }
                if (b._awoken)
                {
                    b.CallMessage("OnDestroy");
                }
                StopCoroutines(b, null);
                CancelInvokes(b);
                _behaviours.Remove(b);
            }
            c._destroyed = true;
            c._gameObject._components.Remove(c);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine();
            c._owner = owner;
            c._routine = routine;
            c._methodName = methodName;
            _coroutines.Add(c);
            Step(c);
            return c;
        }

        /// <summary>
        /// Advances the coroutine to its next yield and notes what it waits for.
        /// </summary>
        private static void Step(Coroutine c)
        {
            c._stepFrame = _frameCount;
            bool more = false;
            try
            {
                more = c._routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            if (c._done)
            {
                return;
            }
            if (!more)
            {
                Finish(c);
                return;
            }
            object current = c._routine.Current;
            if (current is WaitForSeconds)
            {
                c._resumeTime = Time.time + ((WaitForSeconds)current)._seconds;
            }
            else if (current is Coroutine && !((Coroutine)current)._done)
            {
                ((Coroutine)current)._parent = c;
            }
        }

        private static void Finish(Coroutine c)
        {
            c._done = true;
            _coroutines.Remove(c);
            Coroutine parent = c._parent;
            if (parent != null && !parent._done && !parent._owner._destroyed)
            {
                Step(parent);
            }
        }

        private static bool IsReady(Coroutine c)
        {
            object current = c._routine.Current;
            if (c._stepFrame == _frameCount)
            {
                return false;
            }
            if (current is WaitForSeconds)
            {
                return Time.time >= c._resumeTime;
            }
            if (current is Coroutine)
            {
                return ((Coroutine)current)._done && ((Coroutine)current)._parent != c;
            }
            if (current is AsyncOperation)
            {
                return ((AsyncOperation)current).isDone;
            }
            if (current is WWW)
            {
                return ((WWW)current).isDone;
            }
            // Any yielded value not checked above, null included, resumes on the next frame, since
            // a coroutine stepped in this frame is never ready until the frame count moves on;
            // Unity instead resumes WaitForEndOfFrame later in the same frame.
            return true;
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine c in _coroutines.ToArray())
            {
                if (!c._done && !c._owner._destroyed && IsReady(c))
                {
                    Step(c);
                }
            }
        }

        /// <summary>
        /// Stops the owner's coroutines (only those started by that method name when one is given).
        /// </summary>
        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in _coroutines.ToArray())
            {
                if (c._owner == owner && (methodName == null || c._methodName == methodName))
                {
                    c._done = true;
                    _coroutines.Remove(c);
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float delay)
        {
            Invocation i = new Invocation();
            i.owner = owner;
            i.methodName = methodName;
            i.time = Time.time + delay;
            _invokes.Add(i);
        }

        private static void CancelInvokes(MonoBehaviour owner)
        {
            _invokes.RemoveAll(i => i.owner == owner);
        }

        private static void RunInvokes()
        {
            foreach (Invocation i in _invokes.ToArray())
            {
                if (!_invokes.Contains(i) || i.time > Time.time)
                {
                    continue;
                }
                _invokes.Remove(i);
                if (!i.owner._destroyed)
                {
                    i.owner.CallMessage(i.methodName);
                }
            }
        }

        internal static AsyncOperation LoadLevel(string name)
        {
            if (!_scenes.ContainsKey(name))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            _pendingScene = name;
            _pendingOperation = new AsyncOperation();
            AsyncOperation op = _pendingOperation;
            // The AsyncOperation finishes within this call or at the end of the current frame,
            // with progress only 0 or 1, rather than over later frames as an asynchronous load in
            // Unity can.
            if (!_inFrame)
            {
                LoadScene();
            }
            return op;
        }

        /// <summary>
        /// Destroys every root not kept with DontDestroyOnLoad, then builds the pending scene.
        /// </summary>
        private static void LoadScene()
        {
            string name = _pendingScene;
            AsyncOperation op = _pendingOperation;
            _pendingScene = null;
            _pendingOperation = null;
            foreach (GameObject go in new List<GameObject>(SceneObjects()))
            {
                if (go.transform.parent == null && !go._keepOnLoad)
                {
                    DestroyNow(go);
                }
            }
            _scenes[name]();
            op._isDone = true;
        }
    }
}
