// Stand-in for the small engine statics: Time, Screen, Application, Debug, Handheld, iPhoneSettings, QualitySettings, RenderSettings, GUI, Random.
using System;

namespace UnityEngine {
    public enum RuntimePlatform { Android, WebGLPlayer }
    public enum FullScreenMovieControlMode { Hidden }
    public enum iPhoneGeneration { iPodTouch4Gen, iPad1Gen, Unknown }
    public enum QualityLevel { Fastest, Good, Fantastic }

    // Scaled game clock; Engine.Step advances it by 0.02 s * timeScale a frame.
    public static class Time {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Screen {
        /// <summary>
        /// Fixed at 960 by 640 here, unlike Unity, which reports the real screen or window size.
        /// </summary>
        public static int width => 960;
        public static int height => 640;
    }

    public static class Application {
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string persistentDataPath => PlayerPrefs.dir ?? "";
        /// <summary>
        /// Only prints the address here; Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => Engine.quitRequested = true;
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message == null ? "Null" : message.ToString());
    }

    public static class Handheld {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) {
            Console.WriteLine("PlayFullScreenMovie " + path);
            return true;
        }
    }

    public static class iPhoneSettings {
        public static iPhoneGeneration generation => iPhoneGeneration.Unknown;
    }

    public static class QualitySettings {
        public static QualityLevel currentLevel { get; set; } = QualityLevel.Fantastic;
    }

    public static class RenderSettings {
        internal static readonly Color defaultAmbient = new Color(0.2f, 0.2f, 0.2f, 1);
        public static Color ambientLight { get; set; } = defaultAmbient;
    }

    public static class GUI {
        /// <summary>
        /// Draws nothing here, unlike Unity, which renders the text in that rectangle.
        /// </summary>
        public static void Label(Rect position, string text) { }
    }

    public static class Random {
        static System.Random rng = new System.Random(1);
        internal static void Seed(int seed) => rng = new System.Random(seed);

        // In [0, 1], both ends included.
        public static float value => rng.Next(0x1000001) / (float)0x1000000;
        public static float Range(float min, float max) => min + (max - min) * value;
        // max excluded; min when max <= min.
        public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
    }
}
