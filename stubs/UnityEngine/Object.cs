// Stand-in for UnityEngine.Object (headless engine stand-in): names, null semantics of destroyed
// objects, Instantiate (hierarchy clone with references re-pointed), Destroy, DontDestroyOnLoad, Find*.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object; a destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        internal bool _destroyed;
        private string _name = "";

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            if (other == null)
            {
                return IsNull(this);
            }
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o._destroyed;
        }

        public static Object Instantiate(Object original)
        {
            return Clone(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, null, null);
        }

        /// <summary>
        /// Destroys the object at the end of the frame (a GameObject with its children and components).
        /// </summary>
        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
            {
                Engine.ScheduleDestroy(obj, t);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj))
            {
                Engine.DestroyNow(obj);
            }
        }

        /// <summary>
        /// Keeps the root GameObject of the target when another scene is loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
            if (!IsNull(go))
            {
                go.transform.root.gameObject._keepOnLoad = true;
            }
        }

        /// <summary>
        /// Unity's FindObjectsOfType is public, but here the array search is internal, so game code
        /// reaches it only through this method and FindSceneObjectsOfType.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            Object[] found = FindObjectsOfType(type);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// Every active scene object (GameObject or component) of the type.
        /// </summary>
        internal static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    found.Add(go);
                }
                foreach (Component c in go._components)
                {
                    if (type.IsInstanceOfType(c))
                    {
                        found.Add(c);
                    }
                }
            }
            return found.ToArray();
        }

        public static Object[] FindSceneObjectsOfType(Type type)
        {
            return FindObjectsOfType(type);
        }

        private static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject sourceRoot = original is Component ? ((Component)original).gameObject : original as GameObject;
            if (sourceRoot == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<Object, Object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            Engine._wakeSuspended++;
            GameObject cloneRoot;
            try
            {
                cloneRoot = CloneHierarchy(sourceRoot, null, map);
                foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
                {
                    if (pair.Key is Component && !(pair.Key is Transform))
                    {
                        CopyFields(pair.Key, pair.Value, map);
                    }
                }
            }
            finally
            {
                Engine._wakeSuspended--;
            }
            cloneRoot.name = sourceRoot.name + "(Clone)";
            cloneRoot.transform.position = position.HasValue ? position.Value : sourceRoot.transform.position;
            cloneRoot.transform.rotation = rotation.HasValue ? rotation.Value : sourceRoot.transform.rotation;
            cloneRoot.RefreshHierarchy();
            return map[original];
        }

        private static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            map[source] = go;
            map[source.transform] = go.transform;
            go.tag = source.tag;
            go.layer = source.layer;
            go._activeSelf = source._activeSelf;
            Transform t = go.transform;
            t._parent = parent;
            if (parent != null)
            {
                parent._children.Add(t);
            }
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            foreach (Component c in source._components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component copy = go.AddComponentOnly(c.GetType());
                map[c] = copy;
                if (c is Behaviour)
                {
                    ((Behaviour)copy)._enabled = ((Behaviour)c)._enabled;
                }
            }
            foreach (Transform child in source.transform._children)
            {
                CloneHierarchy(child.gameObject, t, map);
            }
            return go;
        }

        /// <summary>
        /// Copies the fields Unity serializes (public or [SerializeField], not [NonSerialized]).
        /// </summary>
        internal static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            for (Type type = source.GetType(); type != null && type != typeof(Object) && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(f))
                    {
                        f.SetValue(target, CopyValue(f.GetValue(source), map));
                    }
                }
            }
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !IsSerializableType(f.FieldType))
            {
                return false;
            }
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        private static bool IsSerializableType(Type t)
        {
            // Arrays and lists are accepted at any depth here, so an array of arrays or a list of
            // lists is copied, whereas Unity's serializer skips such nested collections.
            if (t.IsArray)
            {
                return IsSerializableType(t.GetElementType());
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableType(t.GetGenericArguments()[0]);
            }
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t))
            {
                return false;
            }
            return t.Namespace == "UnityEngine" || t.IsDefined(typeof(SerializableAttribute), false);
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            // A null value stays null in the copy, whereas Unity's serializer gives the clone a
            // new default instance for a null field whose type is a [Serializable] class.
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
            {
                return value;
            }
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            if (value is Array)
            {
                Array source = (Array)value;
                Array copy = Array.CreateInstance(source.GetType().GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    copy.SetValue(CopyValue(source.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            if (value.GetType().Namespace == "UnityEngine" && value.GetType().IsValueType)
            {
                return value;
            }
            object nested = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, nested, map);
            return nested;
        }
    }
}
