// Stand-in for Unity's static services that the game's scripts call: Time, Random, PlayerPrefs
// (kept in a text file), Resources (from the build output's Resources/ folder), Input, Application,
// SystemInfo, Debug (to standard error) and AudioSource (no sound).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Random
    {
        private static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        /// <summary>The max is exclusive; an empty range returns min.</summary>
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    /// <summary>
    /// Values live in a plain text file, read at first use and written by Save. Its path is the
    /// PLAYERPREFS_FILE environment variable, else ~/.quizgame-playerprefs.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".quizgame-playerprefs");

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                {
                    foreach (var line in File.ReadAllLines(FilePath).Where(l => l.Contains('\t')))
                    {
                        var parts = line.Split('\t');
                        values[Regex.Unescape(parts[0])] = Regex.Unescape(parts[1]);
                    }
                }
                return values;
            }
        }

        /// <summary>Drops unsaved values, so the next read starts from the file (as after a restart).</summary>
        internal static void Unload() => values = null;

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value.ToString();
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Values[key] = value ?? "";
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
            File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
        }
    }

    public static class Resources
    {
        /// <summary>TextAsset from Resources/path.xml, Sprite from Resources/path.png, GameObject from the
        /// registered prefabs; null where there is none.</summary>
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (typeof(T) == typeof(TextAsset) && File.Exists(file + ".xml"))
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".xml") } as T;
            if (typeof(T) == typeof(Sprite) && File.Exists(file + ".png"))
                return new Sprite { name = Path.GetFileName(path) } as T;
            if (typeof(T) == typeof(GameObject))
                return Engine.Prefab(path) as T;
            return null;
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>True during the one frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Reachable unless the GAME_OFFLINE environment variable is 1.</summary>
        public static NetworkReachability internetReachability =>
            Environment.GetEnvironmentVariable("GAME_OFFLINE") == "1" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
    }

    public static class SystemInfo
    {
        /// <summary>Stable for this machine and user.</summary>
        public static string deviceUniqueIdentifier =>
            Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
