// A stand-in for the Unity engine: time, input, screen, application, attributes and JsonUtility. The host sets the
// frame length and the input of each frame through Host.
using System;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        /// <summary>Game time in seconds: the sum of each frame's scaled length.</summary>
        public static float time => (float)now;

        /// <summary>The last frame's length, scaled by timeScale.</summary>
        public static float deltaTime { get; internal set; }

        public static float timeScale = 1f;
    }

    public enum KeyCode
    {
        Return = 13,
        Escape = 27,
        Space = 32,
        UpArrow = 273,
        DownArrow = 274,
    }

    /// <summary>Answers what the host set for the current frame; any axis or button name is accepted.</summary>
    public static class Input
    {
        public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static bool GetButtonDown(string buttonName) => Host.buttonsDown.Contains(buttonName);
        public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Host.keysUp.Contains(key);
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; private set; } = true;

        /// <summary>The display's own mode.</summary>
        public static Resolution currentResolution => new Resolution { width = 1920, height = 1080 };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public enum RuntimePlatform
    {
        Android = 11,
        LinuxPlayer = 13,
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        static string dataPath = Path.Combine(Path.GetTempPath(), "persistent");

        /// <summary>A folder kept between runs; a host may point it elsewhere.</summary>
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }

        public static void Quit()
        {
            Host.quit = true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>Public fields to and from JSON, handed to System.Text.Json.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
