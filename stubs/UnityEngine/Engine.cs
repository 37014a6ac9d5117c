// Stands in for Unity: Resources, LayerMask, Random, Debug, Application, JsonUtility, PlayerPrefs,
// ScreenCapture and Input. Files go under Application.persistentDataPath, which the host sets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => KeysDown.Contains(key);
    }

    public enum KeyCode
    {
        F12 = 293
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Serializes public properties as well as fields and needs no Serializable attribute,
        /// whereas Unity's JsonUtility writes only serializable fields.
        /// </summary>
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonSerializer.Deserialize<T>(json, Options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException(e.Message, e);
            }
        }

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), Options);
    }

    public struct LayerMask
    {
        internal static readonly Dictionary<string, int> Layers = new Dictionary<string, int>();

        public static int NameToLayer(string layerName) => Layers.TryGetValue(layerName, out var layer) ? layer : -1;
    }

    // One file a key, so values last across runs and a key costs no more than its own file
    public static class PlayerPrefs
    {
        public static void DeleteKey(string key) => File.Delete(PathOf(key));

        public static string GetString(string key, string defaultValue)
        {
            var path = PathOf(key);
            return File.Exists(path) ? File.ReadAllText(path) : defaultValue;
        }

        /// <summary>
        /// Written to disk at once; Unity holds the value until PlayerPrefs.Save or quit.
        /// </summary>
        public static void SetString(string key, string value) => File.WriteAllText(PathOf(key), value);

        private static string PathOf(string key)
        {
            var folder = Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "PlayerPrefs"));
            return Path.Combine(folder.FullName, Uri.EscapeDataString(key));
        }
    }

    public static class Random
    {
        private static System.Random _random = new System.Random();

        public static void InitState(int seed) => _random = new System.Random(seed);

        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive <= minInclusive ? minInclusive : _random.Next(minInclusive, maxExclusive);

        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)_random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();

        public static Object Load(string path) => Assets.TryGetValue(path, out var asset) ? asset : null;

        // Art that nobody registered is a blank placeholder of that name
        public static Object Load(string path, Type systemTypeInstance)
        {
            // An unregistered Material or Mesh path gives a new placeholder here, where Unity
            // returns null.
            if (Assets.TryGetValue(path, out var asset) && systemTypeInstance.IsInstanceOfType(asset)) return asset;
            if (systemTypeInstance == typeof(Material)) return new Material { name = path };
            return systemTypeInstance == typeof(Mesh) ? new Mesh { name = path } : null;
        }
    }

    // No renderer: the screenshot is a blank 1x1 image
    public static class ScreenCapture
    {
        private const string BlankPng = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNgAAAAAgABSK+kcQAAAABJRU5ErkJggg==";

        public static void CaptureScreenshot(string filename)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filename)));
            File.WriteAllBytes(filename, Convert.FromBase64String(BlankPng));
        }
    }
}
