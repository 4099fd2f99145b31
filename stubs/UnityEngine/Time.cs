// Stand-in for the Unity engine: Time. The frame clock advances from the real clock at each
// Engine.Frame; realtimeSinceStartup is read from the real clock whenever asked.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        private static readonly Stopwatch clock = Stopwatch.StartNew();

        /// <summary>Seconds from the start to the beginning of this frame.</summary>
        public static float time { get; private set; }

        /// <summary>Seconds between the beginnings of the last two frames.</summary>
        public static float deltaTime { get; private set; }

        /// <summary>Same as time: the time scale is always 1 here.</summary>
        public static float unscaledTime
        {
            get { return time; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)clock.Elapsed.TotalSeconds; }
        }

        internal static void Advance()
        {
            float now = realtimeSinceStartup;
            deltaTime = now - time;
            time = now;
        }
    }
}
