// Stand-in for the Unity engine's values, assets and services that the scripts use: vectors and
// colours, sprites and textures, sound, animation, lines, PlayerPrefs, JsonUtility, Application,
// Random and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        public static implicit operator Color32(Color c) => new Color32(B(c.r), B(c.g), B(c.b), B(c.a));
        static byte B(float v) => (byte)Math.Round(Math.Clamp(v, 0, 1) * 255);
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Color32[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[width * height];
        }

        /// <summary>An 8-bit RGBA PNG; rows go bottom up in a texture, top down in the file.</summary>
        public byte[] EncodeToPNG()
        {
            var rows = new MemoryStream();
            using (var z = new ZLibStream(rows, CompressionLevel.Optimal, true))
                for (int y = height - 1; y >= 0; y--)
                {
                    z.WriteByte(0);
                    for (int x = 0; x < width; x++)
                    {
                        Color32 p = pixels[y * width + x];
                        z.Write(new[] { p.r, p.g, p.b, p.a });
                    }
                }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", Int(width).Concat(Int(height)).Concat(new byte[] { 8, 6, 0, 0, 0 }).ToArray());
            Chunk(png, "IDAT", rows.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
            }
            png.Write(Int(data.Length));
            png.Write(body);
            png.Write(Int((int)~crc));
        }

        static byte[] Int(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
    }

    public class AudioSource : Behaviour
    {
        public int plays;
        public void Play()
        {
            plays++;
            Debug.Log("AudioSource " + gameObject.name + " plays");
        }
    }

    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class LineRenderer : Component
    {
        public Vector3[] positions = new Vector3[2];
        public Material material = new Material();
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    /// <summary>Keys kept in a file under persistentDataPath, read at first use and written at Save.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> prefs;
        static string file => Path.Combine(Application.persistentDataPath, "prefs.json");

        static Dictionary<string, string> keys => prefs ??= File.Exists(file)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => keys.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => keys.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => keys.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetInt(string key, int value) => keys[key] = value.ToString();
        public static void SetString(string key, string value) => keys[key] = value;
        public static void Save() => File.WriteAllText(file, JsonSerializer.Serialize(keys));
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, fields);
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), fields);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Set by tests to try a state; else the machine's real one.</summary>
        internal static NetworkReachability? reachability;

        public static NetworkReachability internetReachability => reachability ?? (NetworkInterface.GetIsNetworkAvailable()
            ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);

        public static string persistentDataPath =>
            Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? ".", ".config", "unity3d", "sos")).FullName;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}
