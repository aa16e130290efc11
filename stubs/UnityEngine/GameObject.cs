// Stand-in for UnityEngine.GameObject (headless engine stand-in): components, activity, tag, Find,
// SendMessage by method name (private methods included).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    /// <summary>
    /// A scene object: a Transform plus components; lives in the scene from its creation.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        internal bool _keepOnLoad;
        internal bool _isAsset;
        private readonly Transform _transform;

        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when a tag that is not defined
        /// in its tag manager is set.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// Any int is stored as the layer here, while Unity rejects a value outside 0 to 31 with an
        /// error.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            _transform = new Transform();
            _transform._gameObject = this;
            _components.Add(_transform);
            Engine.Register(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        /// <summary>
        /// True when this object and all its parents are active and it is a scene object.
        /// </summary>
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = _transform; t != null; t = t._parent)
                {
                    if (!t._gameObject._activeSelf || t._gameObject._isAsset)
                    {
                        return false;
                    }
                }
                return !_destroyed;
            }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public ParticleSystem particleSystem
        {
            get { return GetComponent<ParticleSystem>(); }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            _activeSelf = value;
            RefreshHierarchy();
        }

        /// <summary>
        /// Brings Awake/OnEnable/OnDisable of this object and its children in line with their activity.
        /// </summary>
        internal void RefreshHierarchy()
        {
            foreach (Component c in _components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    ((MonoBehaviour)c).RefreshState();
                }
            }
            foreach (Transform child in _transform._children.ToArray())
            {
                child._gameObject.RefreshHierarchy();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds a component (and those its [RequireComponent] names); Awake and OnEnable run when active.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type needed in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (needed != null && GetComponent(needed) == null)
                    {
                        AddComponent(needed);
                    }
                }
            }
            return AddComponentOnly(type);
        }

        /// <summary>
        /// Adds the component alone (Instantiate copies the required ones itself).
        /// </summary>
        internal Component AddComponentOnly(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c._gameObject = this;
            _components.Add(c);
            if (c is MonoBehaviour && Engine._wakeSuspended == 0)
            {
                ((MonoBehaviour)c).RefreshState();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in _components)
            {
                if (c is T && !c._destroyed)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components)
            {
                if (type.IsInstanceOfType(c) && !c._destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in _components)
            {
                if (c is T && !c._destroyed)
                {
                    found.Add((T)(object)c);
                }
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        /// <summary>
        /// This object's components of type T, then its children's, depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            CollectInChildren(found, includeInactive);
            return found.ToArray();
        }

        private void CollectInChildren<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy && !_isAsset)
            {
                return;
            }
            found.AddRange(GetComponents<T>());
            foreach (Transform child in _transform._children)
            {
                child._gameObject.CollectInChildren(found, includeInactive);
            }
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        /// <summary>
        /// Calls the method of that name (any access) on every MonoBehaviour of this active object.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (Component c in _components.ToArray())
            {
                if (c is MonoBehaviour && !c._destroyed)
                {
                    received |= ((MonoBehaviour)c).CallMethod(methodName, value);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// The active scene object with that name, or the path "a/b" from a root.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (name.Contains("/"))
                {
                    string path = name.TrimStart('/');
                    int slash = path.IndexOf('/');
                    if (go.transform.parent == null && go.name == path.Substring(0, slash))
                    {
                        Transform t = go.transform.Find(path.Substring(slash + 1));
                        if (t != null && t.gameObject.activeInHierarchy)
                        {
                            return t.gameObject;
                        }
                    }
                }
                else if (go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws for it.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.activeInHierarchy && go.tag == tag)
                {
                    return go;
                }
            }
            return null;
        }
    }
}
