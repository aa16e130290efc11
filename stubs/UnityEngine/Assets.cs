// Stand-in for UnityEngine's asset and media types (headless engine stand-in): TextAsset, ScriptableObject,
// Shader, Texture/Texture2D, AudioClip, AudioSource, ParticleSystem, LineRenderer, Camera,
// Screen, SystemInfo, GUILayout. No rendering and no sound: they hold their state.
using System;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// A text or binary file loaded as an asset.
    /// </summary>
    public class TextAsset : Object
    {
        internal byte[] _bytes = new byte[0];

        public TextAsset()
        {
        }

        /// <summary>
        /// A text asset holding that text (for the host to register).
        /// </summary>
        public TextAsset(string text)
        {
            _bytes = Encoding.UTF8.GetBytes(text);
        }

        public override string ToString()
        {
            return text;
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(_bytes); }
        }

        public byte[] bytes
        {
            get { return _bytes; }
        }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject o = (ScriptableObject)Activator.CreateInstance(type, true);
            o.name = "";
            return o;
        }

        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }
    }

    /// <summary>
    /// A shader known by name; draws nothing.
    /// </summary>
    public sealed class Shader : Object
    {
        public static Shader Find(string name)
        {
            Shader s = new Shader();
            s.name = name;
            return s;
        }
    }

    /// <summary>
    /// A blank placeholder image.
    /// </summary>
    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public byte[] EncodeToPNG()
        {
            return new byte[0];
        }
    }

    public sealed class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays nothing; keeps its clip and whether it was told to play.
    /// </summary>
    public sealed class AudioSource : Behaviour
    {
        private bool _playing;

        public AudioClip clip;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float volume = 1f;

        public bool isPlaying
        {
            get { return _playing; }
        }

        public void Play()
        {
            _playing = clip != null;
        }

        public void Stop()
        {
            _playing = false;
        }

        public void Pause()
        {
            _playing = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }

    /// <summary>
    /// Emits nothing; keeps its settings.
    /// </summary>
    public sealed class ParticleSystem : Component
    {
        private bool _playing;

        public int maxParticles = 1000;
        public float startLifetime = 5f;
        public float startSize = 1f;

        public bool isPlaying
        {
            get { return _playing; }
        }

        public void Play()
        {
            _playing = true;
        }

        public void Stop()
        {
            _playing = false;
        }

        public void Clear()
        {
        }
    }

    public sealed class LineRenderer : Component
    {
    }

    /// <summary>
    /// An orthographic camera at its transform, looking down z over the screen.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = orthographicSize * 2f;
            float w = h * Screen.width / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x / Screen.width - 0.5f) * w, p.y + (position.y / Screen.height - 0.5f) * h, p.z + position.z);
        }
    }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        public static string deviceModel
        {
            get { return "Desktop"; }
        }

        public static string operatingSystem
        {
            get { return Environment.OSVersion.ToString(); }
        }
    }

    /// <summary>
    /// Immediate-mode GUI with no screen: buttons are never pressed.
    /// </summary>
    public static class GUILayout
    {
        public static void Label(string text)
        {
        }

        public static bool Button(string text)
        {
            return false;
        }

        public static void BeginHorizontal()
        {
        }

        public static void EndHorizontal()
        {
        }
    }
}
