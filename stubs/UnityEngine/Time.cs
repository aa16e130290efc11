// Stand-in for UnityEngine.Time (headless engine stand-in): deterministic, driven by Engine.Frame.
namespace UnityEngine
{
    /// <summary>
    /// Game time: each frame advances it by Engine.frameTime (scaled by timeScale for time and deltaTime).
    /// </summary>
    public static class Time
    {
        private static float _time;
        private static float _deltaTime;
        private static float _realtime;

        public static float timeScale = 1f;

        public static float time
        {
            get { return _time; }
        }

        public static float deltaTime
        {
            get { return _deltaTime; }
        }

        public static float realtimeSinceStartup
        {
            get { return _realtime; }
        }

        internal static void Advance(float frameTime)
        {
            _deltaTime = frameTime * timeScale;
            _time += _deltaTime;
            _realtime += frameTime;
        }

        internal static void Reset()
        {
            _time = 0f;
            _deltaTime = 0f;
            _realtime = 0f;
            timeScale = 1f;
        }
    }
}
