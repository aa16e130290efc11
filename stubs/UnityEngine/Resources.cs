// Stand-in for UnityEngine.Resources, AssetBundle and WWW (headless engine stand-in): assets the host
// registers, else files under Resources/ (or a bundle's folder under StreamingAssets/): <path>.txt/.tsv/
// .bytes as a TextAsset, <path>.json read into the requested type's serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LitJson;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

        private static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static Object Load(string path)
        {
            return Load(path, null);
        }

        public static Object Load(string path, Type type)
        {
            return LoadFrom(Root, path, type);
        }

        /// <summary>
        /// Editor-only in Unity: a player gets null.
        /// </summary>
        public static T LoadAssetAtPath<T>(string assetPath) where T : Object
        {
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Nothing is unloaded and the cache of loaded assets is kept; the operation comes back
            // already done, whereas Unity frees the assets that nothing refers to and may finish
            // in a later frame.
            AsyncOperation op = new AsyncOperation();
            op._isDone = true;
            return op;
        }

        internal static void ClearCache()
        {
            _loaded.Clear();
        }

        /// <summary>
        /// The registered asset, else the text, JSON or placeholder asset under root, else null.
        /// </summary>
        internal static Object LoadFrom(string root, string path, Type type)
        {
            Object registered;
            if (Engine._assets.TryGetValue(path, out registered))
            {
                return OfType(registered, type);
            }
            string key = root + "|" + path + "|" + (type == null ? "" : type.FullName);
            Object loaded;
            if (_loaded.TryGetValue(key, out loaded))
            {
                return loaded;
            }
            string file = Path.Combine(root, path);
            if (type == null || type.IsAssignableFrom(typeof(TextAsset)))
            {
                foreach (string ext in new[] { ".txt", ".tsv", ".bytes" })
                {
                    if (File.Exists(file + ext))
                    {
                        TextAsset text = new TextAsset();
                        text._bytes = File.ReadAllBytes(file + ext);
                        loaded = text;
                        break;
                    }
                }
            }
            if (loaded == null && type != null && File.Exists(file + ".json"))
            {
                loaded = FromJson(File.ReadAllText(file + ".json"), type);
            }
            // When no file is found, these types get a new blank asset instead of null, whereas
            // Unity's Resources.Load returns null for a path that holds no asset.
            if (loaded == null && type != null && (typeof(Texture).IsAssignableFrom(type) || type == typeof(AudioClip) || type == typeof(Shader)))
            {
                loaded = type == typeof(Texture) ? new Texture2D(0, 0) : (Object)Activator.CreateInstance(type, type == typeof(Texture2D) ? new object[] { 0, 0 } : null);
            }
            if (loaded == null)
            {
                return null;
            }
            loaded.name = Path.GetFileName(path);
            _loaded[key] = loaded;
            return loaded;
        }

        private static Object OfType(Object asset, Type type)
        {
            if (type == null || type.IsInstanceOfType(asset))
            {
                return asset;
            }
            GameObject go = asset as GameObject;
            if (go != null && typeof(Component).IsAssignableFrom(type))
            {
                return go.GetComponent(type);
            }
            return null;
        }

        private static GameObject _jsonRoot;

        /// <summary>
        /// A new asset of the type with its public and [SerializeField] fields read from the JSON;
        /// a component comes on a new GameObject that stays out of the scene.
        /// </summary>
        private static Object FromJson(string json, Type type)
        {
            JsonData data = JsonMapper.ToObject(json);
            Object asset;
            _jsonRoot = null;
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = new GameObject();
                go._isAsset = true;
                asset = go.AddComponent(type);
                _jsonRoot = go;
            }
            else if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                asset = ScriptableObject.CreateInstance(type);
            }
            else
            {
                asset = (Object)Activator.CreateInstance(type, true);
            }
            ReadFields(asset, data);
            return asset;
        }

        private static void ReadFields(object target, JsonData data)
        {
            for (Type t = target.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (Object.IsSerialized(f) && data.Keys.Contains(f.Name))
                    {
                        f.SetValue(target, ReadValue(data[f.Name], f.FieldType));
                    }
                }
            }
        }

        /// <summary>
        /// A JSON object in an Object field is a part of the asset, as a prefab holds it: a
        /// ScriptableObject of its own, or a component on a new child of the prefab's root.
        /// </summary>
        private static Object ReadPart(JsonData data, Type type)
        {
            Object part = null;
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                part = ScriptableObject.CreateInstance(type);
            }
            else if (_jsonRoot != null && typeof(Component).IsAssignableFrom(type))
            {
                GameObject child = new GameObject(type.Name);
                child.transform.parent = _jsonRoot.transform;
                part = child.AddComponent(type);
            }
            if (part != null)
            {
                ReadFields(part, data);
            }
            return part;
        }

        private static object ReadValue(JsonData data, Type type)
        {
            if (data == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type == typeof(string))
            {
                return data.IsString ? (string)data : data.ToJson();
            }
            if (type.IsEnum)
            {
                return data.IsString ? Enum.Parse(type, (string)data) : Enum.ToObject(type, (int)data);
            }
            if (type == typeof(bool))
            {
                return (bool)data;
            }
            if (type.IsPrimitive)
            {
                object number = data.IsInt ? (int)data : (data.IsLong ? (long)data : (object)(double)data);
                return Convert.ChangeType(number, type);
            }
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                Array array = Array.CreateInstance(element, data.Count);
                for (int i = 0; i < data.Count; i++)
                {
                    array.SetValue(ReadValue(data[i], element), i);
                }
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                for (int i = 0; i < data.Count; i++)
                {
                    list.Add(ReadValue(data[i], type.GetGenericArguments()[0]));
                }
                return list;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                return data.IsObject ? ReadPart(data, type) : null;
            }
            object value = Activator.CreateInstance(type, true);
            ReadFields(value, data);
            return value;
        }
    }

    /// <summary>
    /// A bundle file named X is the folder StreamingAssets/X; its assets load like Resources'.
    /// </summary>
    public sealed class AssetBundle : Object
    {
        internal string _folder;

        public Object Load(string name)
        {
            return Load(name, null);
        }

        public Object Load(string name, Type type)
        {
            return Resources.LoadFrom(_folder, name, type);
        }

        /// <summary>
        /// The body is empty, so nothing is released even when the argument is true, whereas Unity
        /// frees the bundle and, when asked, also the objects loaded from it.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
        }
    }

    /// <summary>
    /// Reads file:// URLs at once (a folder gives its AssetBundle); other URLs fail as offline.
    /// </summary>
    public sealed class WWW : IDisposable
    {
        private readonly string _url;
        private byte[] _bytes;
        private AssetBundle _assetBundle;
        private string _error;

        public WWW(string url)
        {
            _url = url;
            if (!url.StartsWith("file://"))
            {
                _error = "Could not resolve host: " + url;
                return;
            }
            string path = Uri.UnescapeDataString(url.Substring("file://".Length));
            if (Directory.Exists(path))
            {
                _assetBundle = new AssetBundle();
                _assetBundle._folder = path;
                _assetBundle.name = Path.GetFileName(path.TrimEnd('/'));
                _bytes = new byte[0];
            }
            else if (File.Exists(path))
            {
                _bytes = File.ReadAllBytes(path);
            }
            else
            {
                _error = "Couldn't open file " + path;
            }
        }

        public string url
        {
            get { return _url; }
        }

        /// <summary>
        /// This is always true because the constructor has already read the file, whereas Unity's
        /// WWW finishes later, so a loop that yields until isDone ends at once here.
        /// </summary>
        public bool isDone
        {
            get { return true; }
        }

        public float progress
        {
            get { return 1f; }
        }

        public string error
        {
            get { return _error; }
        }

        public byte[] bytes
        {
            get { return _bytes ?? new byte[0]; }
        }

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(bytes); }
        }

        public AssetBundle assetBundle
        {
            get { return _assetBundle; }
        }

        /// <summary>
        /// A blank placeholder texture.
        /// </summary>
        public Texture2D texture
        {
            get { return new Texture2D(0, 0); }
        }

        public void Dispose()
        {
        }
    }
}
