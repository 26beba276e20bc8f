// Stand-in for the game engine's player services: time, input, the platform, saved preferences and
// the log. Input and the platform (a desktop one by default) are what the host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        // True only in the first frame the button is held.
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform => Host.Platform;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android;

        // No browser here: the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
        public static void LoadLevel(int index) => Host.Load(index);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }
}
