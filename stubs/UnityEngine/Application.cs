// Stand-in for UnityEngine.Application, RuntimePlatform and SystemLanguage (headless engine stand-in):
// scenes the host registers with Engine.RegisterScene, Quit, paths under the output, a desktop player.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        Russian = 30
    }

    public static class Application
    {
        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return SystemLanguage.English; }
        }

        /// <summary>
        /// A writable folder under the program's output.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Path.Combine(AppContext.BaseDirectory, "persistent");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        /// <summary>
        /// Loads the registered scene at the end of the frame (at once when called between frames).
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.LoadLevel(name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return Engine.LoadLevel(name);
        }

        /// <summary>
        /// Ends the run after this frame (OnApplicationQuit is sent first).
        /// </summary>
        public static void Quit()
        {
            Engine._quit = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }
    }
}
