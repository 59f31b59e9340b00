// Stand-in for Unity's runtime services (Time, Input, Application, Debug, PlayerPrefs, Resources, JsonUtility).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Engine.now;
        public static float deltaTime => Engine.frameTime;
        /// <summary>
        /// Equals the frame step here, unlike Unity's separate fixed timestep.
        /// </summary>
        public static float fixedDeltaTime => Engine.frameTime;
        public static float timeSinceLevelLoad => (float)(Engine.now - Engine.levelStart);
    }

    public struct Touch
    {
        public int fingerId { get; set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];
    }

    public enum RuntimePlatform { Android = 11, WebGLPlayer = 17 }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40 }

    public static class Application
    {
        static string dataPath = Path.GetFullPath(".prefs");
        public static bool quitRequested;
        public static string persistentDataPath { get => dataPath; set { dataPath = value; PlayerPrefs.cache = null; } }
        /// <summary>
        /// Fixed values in this stub: the platform always reads Android and the language English.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static string identifier => "com.examplestudio.impostor";
        /// <summary>
        /// Only prints the URL.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message ?? "Null");
        public static void LogError(object message) => Console.WriteLine("Error: " + (message ?? "Null"));
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> cache;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        /// <summary>
        /// Loaded once from a JSON file, and each Set rewrites the whole file at once, while Unity
        /// writes on PlayerPrefs.Save or on quit.
        /// </summary>
        static Dictionary<string, string> Data => cache ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();

        static void Set(string key, string value)
        {
            Data[key] = value;
            Save();
        }
        static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        }
        static string Get(string key, char type) => Data.TryGetValue(key, out var v) && v[0] == type ? v.Substring(2) : null;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, 'f') is string v ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
        public static void SetInt(string key, int value) => Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, "s:" + value);
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>();

        public static void Register(string path, Object obj) => registry[path] = obj;

        /// <summary>
        /// An unknown path makes and registers a new object named after the path instead of
        /// returning null as Unity does.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (registry.TryGetValue(path, out var o))
            {
                if (o is T t) return t;
                if (o is GameObject g && g.GetComponent<T>() is T c) return c;
            }
            Object made;
            if (typeof(T) == typeof(GameObject) || typeof(Component).IsAssignableFrom(typeof(T)))
            {
                var go = Engine.MakePrefab(new GameObject(path));
                made = typeof(T) == typeof(GameObject) ? go : (Object)go.AddComponent(typeof(T));
            }
            else
            {
                made = (Object)Activator.CreateInstance(typeof(T), true);
                made.name = path;
            }
            if (!registry.ContainsKey(path)) registry[path] = made;
            return (T)made;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { PublicFieldsOnly } }
        };

        static void PublicFieldsOnly(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            for (int i = info.Properties.Count - 1; i >= 0; i--)
                if (!(info.Properties[i].AttributeProvider is FieldInfo f) || f.IsDefined(typeof(NonSerializedAttribute)) || typeof(Object).IsAssignableFrom(f.FieldType) || typeof(Delegate).IsAssignableFrom(f.FieldType))
                    info.Properties.RemoveAt(i);
        }

        public static string ToJson(object obj) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
