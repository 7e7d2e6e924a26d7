// Stand-in for the Unity engine's static services the scripts call: Time, Input, PlayerPrefs
// (kept in memory for the run), Application (loads, Quit and OpenURL recorded and printed),
// Debug, Gizmos (drawing nothing) and the inspector attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keysDown.Contains(key);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and are cleared by Host.NewScene, unlike Unity's, which
        /// persist between runs.
        /// </summary>
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }

        internal static void DeleteAll()
        {
            values.Clear();
        }

        private static T Get<T>(string key, T defaultValue)
        {
            return values.TryGetValue(key, out object value) && value is T t ? t : defaultValue;
        }
    }

    public static class Application
    {
        public static readonly List<string> openedURLs = new List<string>();
        public static bool quitCalled;

        public static int loadedLevel { get; private set; }

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Host.Load(index.ToString());
        }

        /// <summary>
        /// Leaves loadedLevel unchanged, unlike Unity, where loadedLevel reports the build index of
        /// whichever level was loaded.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Host.Load(name);
        }

        /// <summary>
        /// Only prints and sets quitCalled, and the run goes on, unlike a built Unity player, which
        /// closes.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("Quit");
            quitCalled = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Open " + url);
            openedURLs.Add(url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    public sealed class HideInInspector : Attribute
    {
    }

    public sealed class RangeAttribute : PropertyAttribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public sealed class SpaceAttribute : PropertyAttribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    public sealed class TextAreaAttribute : PropertyAttribute
    {
    }
}
