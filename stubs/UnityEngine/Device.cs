// Stand-in for UnityEngine.Time (virtual: a fixed step a frame, so a run is the same every time),
// Screen, Input (no device: only a host's tap on a scene object presses the mouse button), SystemInfo, and their enums.
using System;

namespace UnityEngine
{
    public sealed class Time
    {
        static float scale = 1f;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return scale; }
            set { scale = Mathf.Max(0f, value); }
        }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            realtimeSinceStartup += step;
            deltaTime = step * scale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = realtimeSinceStartup = unscaledDeltaTime = 0f;
            frameCount = 0;
            scale = 1f;
        }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public sealed class Screen
    {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 768;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Escape = 27, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad5 = 261, Keypad8 = 264,
        Keypad9 = 265, KeypadMinus = 269, KeypadPlus = 270
    }

    // No input device: no key or touch is ever down. The left mouse button is down only for a
    // host's tap on a scene object (EngineHost.Tap): pressed one frame, released the next.
    public sealed class Input
    {
        // 0: no tap; 1: the frame it is pressed; 2: the frame it is released.
        internal static int tapPhase;

        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static bool simulateMouseWithTouches { get; set; } = true;

        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
        public static bool GetMouseButton(int button) { return button == 0 && tapPhase == 1; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && tapPhase == 1; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && tapPhase == 2; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
    }

    public sealed class SystemInfo
    {
        public static string deviceModel { get { return "Desktop"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string deviceUniqueIdentifier { get { return "standin-" + Environment.MachineName.GetHashCode().ToString("x8"); } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int graphicsShaderLevel { get { return 30; } }
    }
}
