using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's part that the tests play: scene objects and prefabs holding their scripts, and
/// touches in the 2D space.
/// </summary>
public static class ScriptParts
{
    private static readonly Type[] _parts = { typeof(GameObject), typeof(Transform), typeof(Sprite), typeof(RectMesh),
        typeof(SpriteAnimation), typeof(TouchableObject), typeof(NativeTextSprite), typeof(Rectangle), typeof(Mask),
        typeof(ImageSwitch), typeof(ParticleSystem), typeof(AudioSource), typeof(UIContainer), typeof(BaseButton),
        typeof(NumberCreater), typeof(GoodsGunProView) };

    /// <summary>
    /// A scene object (or a child of a prefab) with the script: setup sets the fields the scene
    /// gives it, and each empty serialized field for a plain object or a 2D or engine part gets a
    /// new child holding that part, as the scene's objects would.
    /// </summary>
    public static T Part<T>(GameObject parent, Action<T> setup = null, GameObject on = null) where T : Component
    {
        if (on == null)
        {
            on = new GameObject(typeof(T).Name);
            if (parent != null)
            {
                on.transform.parent = parent.transform;
            }
        }
        T part = on.GetComponent<T>() ?? on.AddComponent<T>();
        if (setup != null)
        {
            setup(part);
        }
        Fill(part, 2);
        return part;
    }

    /// <summary>
    /// A prefab the game loads by path, registered before its parts are added.
    /// </summary>
    public static T Prefab<T>(string path, Action<T> setup = null) where T : Component
    {
        GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        Engine.RegisterAsset(path, go);
        return Part<T>(null, setup, go);
    }

    private static void Fill(Component part, int depth)
    {
        for (Type t = part.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
                {
                    continue;
                }
                if (f.FieldType.IsArray)
                {
                    Array array = (Array)f.GetValue(part);
                    for (int i = 0; array != null && i < array.Length; i++)
                    {
                        array.SetValue(array.GetValue(i) ?? New(f.FieldType.GetElementType(), part, f.Name + i, depth), i);
                    }
                }
                else if (f.GetValue(part) == null)
                {
                    f.SetValue(part, New(f.FieldType, part, f.Name, depth));
                }
            }
        }
    }

    private static object New(Type type, Component owner, string name, int depth)
    {
        if (type == typeof(TextureRegion))
        {
            return ScriptableObject.CreateInstance<TextureRegion>();
        }
        if (depth == 0 || Array.IndexOf(_parts, type) < 0)
        {
            return null;
        }
        GameObject go = new GameObject(name);
        go.transform.parent = owner.transform;
        if (type == typeof(TouchableObject) || type == typeof(SpriteAnimation))
        {
            go.AddComponent<Sprite>();
        }
        if (type == typeof(GameObject))
        {
            return go;
        }
        Component part = go.GetComponent(type) ?? go.AddComponent(type);
        Fill(part, depth - 1);
        return part;
    }

    /// <summary>
    /// A touch at a point of the 2D space, in the screen pixels the engine takes.
    /// </summary>
    public static Touch At(float x, float y, TouchPhase phase)
    {
        Camera camera = Camera2D.instance.camera;
        float h = camera.orthographicSize * 2;
        float w = h * Screen.width / Screen.height;
        return new Touch(0, new Vector2((x / w + 0.5f) * Screen.width, (y / h + 0.5f) * Screen.height), phase);
    }
}
