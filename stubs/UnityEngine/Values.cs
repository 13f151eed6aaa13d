// Stand-in for the Unity engine's value types and small static helpers (the engine is not
// rebuilt): only the members that the game's scripts call.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 left { get { return new Vector3(-1, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1); } }
        public static Vector3 down { get { return new Vector3(0, -1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color operator +(Color x, Color y) { return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a); }
    }

    public enum KeyCode { Escape }

    public static class Mathf
    {
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>An int from min up to max, max left out.</summary>
        public static int Range(int min, int max) { return source.Next(min, max); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time { get { return (float)Engine.time; } }
    }

    public static class Input
    {
        static readonly System.Collections.Generic.Queue<string> frames = new System.Collections.Generic.Queue<string>();
        static string now;

        /// <summary>Host: a tap, button 0 down in the next frame and up in the one after.</summary>
        public static void Tap() { frames.Enqueue("down"); frames.Enqueue("up"); }
        /// <summary>Host: a key held for the next frame.</summary>
        public static void Press(KeyCode key) { frames.Enqueue(key.ToString()); }

        internal static void NextFrame() { now = frames.Count > 0 ? frames.Dequeue() : null; }
        internal static void Clear() { now = null; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && now == "down"; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && now == "up"; }
        public static bool GetKey(KeyCode key) { return now == key.ToString(); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        /// <summary>Set by Quit, for the host to end the game; the host may clear it.</summary>
        public static bool quitting { get; set; }

        public static void LoadLevel(string name) { Engine.levelAsked = name; }
        /// <summary>
        /// Only a flag is set here, which the host reads, while Unity's Quit closes the running
        /// player.
        /// </summary>
        public static void Quit() { quitting = true; }
    }

    /// <summary>Kept in a plain key=value text file: playerprefs.txt in the current folder, or the
    /// file that the PLAYERPREFS_FILE setting (or the host, through path) names.</summary>
    public static class PlayerPrefs
    {
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        static System.Collections.Generic.Dictionary<string, string> values;
        static string loadedFrom;
        static readonly IFormatProvider invariant = System.Globalization.CultureInfo.InvariantCulture;

        static System.Collections.Generic.Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != path)
                {
                    values = new System.Collections.Generic.Dictionary<string, string>();
                    loadedFrom = path;
                    if (System.IO.File.Exists(path))
                        foreach (string line in System.IO.File.ReadAllLines(path))
                        {
                            int eq = line.IndexOf('=');
                            if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
                        }
                }
                return values;
            }
        }

        static string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }

        /// <summary>
        /// Each change rewrites the whole file at once here, while Unity keeps changes in memory
        /// and writes them on PlayerPrefs.Save or when the application quits.
        /// </summary>
        static void Set(string key, string value)
        {
            Values[key] = value;
            var lines = new System.Collections.Generic.List<string>();
            foreach (var pair in values) lines.Add(pair.Key + "=" + pair.Value);
            System.IO.File.WriteAllLines(path, lines);
        }

        public static int GetInt(string key) { int v; return int.TryParse(Get(key), System.Globalization.NumberStyles.Integer, invariant, out v) ? v : 0; }
        public static float GetFloat(string key) { float v; return float.TryParse(Get(key), System.Globalization.NumberStyles.Float, invariant, out v) ? v : 0; }
        public static void SetInt(string key, int value) { Set(key, value.ToString(invariant)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", invariant)); }

        public static void DeleteAll()
        {
            Values.Clear();
            System.IO.File.Delete(path);
        }
    }
}
