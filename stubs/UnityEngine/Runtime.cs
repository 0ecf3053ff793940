// Stand-in for the Unity engine's runtime services that the scripts call: maths, time, input, screen,
// camera, log, quit, PlayerPrefs, Resources, scene name and attributes. Written here, not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }
    }

    /// <summary>
    /// Keeps the Euler angles that made it; no rotation maths.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        static readonly System.Random Source = new System.Random();

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) => Source.Next(min, max);
    }

    public static class Time
    {
        /// <summary>
        /// Always 0.02, one Host frame, where Unity gives the measured frame time.
        /// </summary>
        public static float deltaTime => Host.FrameTime;
    }

    public static class Input
    {
        internal static bool Down;
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && Down;
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();

        /// <summary>One screen unit to one world unit.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 720 by 1280 whatever the display, unlike Unity.
        /// </summary>
        public static int width => 720;
        public static int height => 1280;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static void Quit() => Host.Quit = true;
    }

    /// <summary>
    /// Kept in a JSON file, so that a restart keeps them. The file is PLAYERPREFS_FILE, by default
    /// PlayerPrefs.json in the working folder.
    /// </summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store Data;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.json";

        static Store Current => Data ??= File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();

        internal static void Reload() => Data = null;

        public static int GetInt(string key) => Current.Ints.TryGetValue(key, out int _Value) ? _Value : 0;
        public static string GetString(string key) => Current.Strings.TryGetValue(key, out string _Value) ? _Value : string.Empty;

        public static void SetInt(string key, int value)
        {
            Current.Ints[key] = value;
            // Each set writes the whole file at once, whereas Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Current));
        }

        public static void SetString(string key, string value)
        {
            Current.Strings[key] = value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Current));
        }
    }

    /// <summary>
    /// Reads the Resources folder that ships beside the program: a file of that path, any extension, is
    /// an AudioClip named after it.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string _Dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string _Name = Path.GetFileName(path);
            bool _Found = Directory.Exists(_Dir) && Directory.EnumerateFiles(_Dir).Any(f => Path.GetFileNameWithoutExtension(f) == _Name);
            // Any T other than AudioClip gives null here even when the file exists, unlike Unity,
            // which loads other asset types.
            return _Found ? new AudioClip { name = _Name } as T : null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Host.SceneName };
    }
}
