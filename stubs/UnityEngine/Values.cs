// Stand-in for Unity: vectors, colours, random numbers, time, input and PlayerPrefs, with only the members the scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);

        // From minInclusive up to but not including maxExclusive; minInclusive when the range is empty.
        public static int Range(int minInclusive, int maxExclusive) => minInclusive < maxExclusive ? random.Next(minInclusive, maxExclusive) : minInclusive;

        // Both ends included.
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)(random.Next(int.MaxValue) / (double)(int.MaxValue - 1)) * (maxInclusive - minInclusive);

        public static float value => Range(0f, 1f);
    }

    public static class Time
    {
        public static float deltaTime => FrameLoop.FrameTime;
    }

    public enum KeyCode { LeftShift, RightShift }

    public static class Input
    {
        // The host presses input buttons for a frame and holds keys.
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

        /// <summary>
        /// An unknown button name simply gives false in this stub, unlike Unity, which throws an
        /// ArgumentException for a button that is not set up in the Input Manager.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
    }

    // Kept as "key<TAB>value" lines in the file that the variable AUCTION_PLAYERPREFS names (PlayerPrefs.txt by default).
    public static class PlayerPrefs
    {
        static string FilePath => Environment.GetEnvironmentVariable("AUCTION_PLAYERPREFS") ?? "PlayerPrefs.txt";

        static Dictionary<string, string> Load() => File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        /// <summary>
        /// Every set or delete reads and rewrites the whole file at once in this stub, unlike
        /// Unity, which keeps changes in memory until PlayerPrefs.Save or a normal quit writes them
        /// out.
        /// </summary>
        static void Save(string key, string value)
        {
            Dictionary<string, string> prefs = Load();
            prefs.Remove(key);
            if (value != null)
            {
                prefs[key] = value;
            }
            File.WriteAllLines(FilePath, prefs.Select(pair => pair.Key + "\t" + pair.Value));
        }

        static string Get(string key) => Load().GetValueOrDefault(key);

        public static bool HasKey(string key) => Get(key) != null;
        public static void DeleteKey(string key) => Save(key, null);
        public static int GetInt(string key) => int.TryParse(Get(key), out int value) ? value : 0;
        public static void SetInt(string key, int value) => Save(key, value.ToString(CultureInfo.InvariantCulture));
        public static float GetFloat(string key) => float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0;
        public static void SetFloat(string key, float value) => Save(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static string GetString(string key) => Get(key) ?? "";
        public static void SetString(string key, string value) => Save(key, value);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => FrameLoop.pendingScene = sceneName;
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : Behaviour { }
}
