// Stand-in for the Unity engine's services (Unity is not rebuilt here): Application, SystemInfo,
// Screen, Time, Input, Debug, PlayerPrefs, JsonUtility, Resources and SceneManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's global services on an ordinary .NET process. Device values are fixed or
    /// read from the running machine. Debug writes each line to standard output and hands it to
    /// Application's logMessageReceived. PlayerPrefs reads its JSON file on first use, and it and
    /// JsonUtility share Loader's serializer options. Input reports only what the host writes into
    /// its fields, and SceneManager.LoadScene records a name that World loads at the end of the
    /// frame.
    /// </summary>
    public enum SystemLanguage
    {
        ChineseSimplified,
        ChineseTraditional,
        English,
        French,
        German,
        Italian,
        Portuguese,
        Spanish,
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork,
    }

    public enum LogType
    {
        Error,
        Warning,
        Log,
        Exception,
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>
        /// Every line that Debug logs, as Unity reports it.
        /// </summary>
        public static event LogCallback logMessageReceived;

        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Always false here, on any machine; Unity gives true on mobile platforms.
        /// </summary>
        public static bool isMobilePlatform => false;
        public static string identifier => Assembly.GetEntryAssembly()?.GetName().Name;
        public static string version => Assembly.GetEntryAssembly()?.GetName().Version?.ToString(3);

        /// <summary>
        /// Any available network counts as a local area network; unlike Unity, a carrier data
        /// network is never reported.
        /// </summary>
        public static NetworkReachability internetReachability =>
            NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        /// <summary>
        /// The machine's user-interface language; English where none of these fits.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                var culture = CultureInfo.CurrentUICulture;
                switch (culture.TwoLetterISOLanguageName)
                {
                    case "zh":
                        return culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "it": return SystemLanguage.Italian;
                    case "pt": return SystemLanguage.Portuguese;
                    case "es": return SystemLanguage.Spanish;
                    default: return SystemLanguage.English;
                }
            }
        }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }

    /// <summary>
    /// There is no graphics device here.
    /// </summary>
    public static class SystemInfo
    {
        public static int graphicsDeviceID => 0;
        public static string graphicsDeviceVersion => "Null Device";
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 whatever the window; Unity reports the real screen or window size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        None = 0,
        Return = 13,
        Escape = 27,
        Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    }

    public struct Touch
    {
        public int fingerId;
    }

    /// <summary>
    /// Mouse, keys and touches as the host feeds them; a press or release lasts one frame.
    /// </summary>
    public static class Input
    {
        internal static Vector3 s_MousePosition;
        internal static bool s_MouseDown;
        internal static bool s_MouseHeld;
        internal static bool s_MouseUp;
        internal static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        internal static readonly List<Touch> s_Touches = new List<Touch>();

        public static Vector3 mousePosition => s_MousePosition;
        /// <summary>
        /// Only button 0 is tracked; unlike Unity, the right and middle buttons always give false.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && s_MouseDown;
        public static bool GetMouseButton(int button) => button == 0 && s_MouseHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && s_MouseUp;
        public static bool GetKeyDown(KeyCode key) => s_KeysDown.Contains(key);
        public static int touchCount => s_Touches.Count;
        public static Touch GetTouch(int index) => s_Touches[index];
    }

    /// <summary>
    /// Prints to standard output; errors and warnings carry a mark.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message) => Write(message, null, LogType.Log);
        public static void LogWarning(object message) => Write(message, null, LogType.Warning);
        public static void LogError(object message) => Write(message, null, LogType.Error);
        public static void LogException(Exception exception) => Write(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);

        /// <summary>
        /// Nothing is drawn: there is no renderer here.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        static void Write(object message, string stackTrace, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            string mark = type == LogType.Log ? "" : type == LogType.Warning ? "[Warning] " : "[Error] ";
            Console.WriteLine(mark + text + (stackTrace == null ? "" : "\n" + stackTrace));
            Application.Log(text, stackTrace ?? "", type);
        }
    }

    /// <summary>
    /// Kept in one JSON file beside the program, written on every change.
    /// </summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static readonly string s_File = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static Store s_Store;

        static Store Data => s_Store ??= File.Exists(s_File) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(s_File), Loader.s_Options) : new Store();

        static void Save()
        {
            File.WriteAllText(s_File, JsonSerializer.Serialize(Data, Loader.s_Options));
        }

        static T Get<T>(Dictionary<string, T> values, string key, T defaultValue) => values.TryGetValue(key, out var v) ? v : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(Data.ints, key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(Data.floats, key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(Data.strings, key, defaultValue);

        /// <summary>
        /// A key holds one value of one type at a time.
        /// </summary>
        static void Set<T>(Dictionary<string, T> values, string key, T value)
        {
            Remove(key);
            values[key] = value;
            Save();
        }

        static void Remove(string key)
        {
            Data.ints.Remove(key);
            Data.floats.Remove(key);
            Data.strings.Remove(key);
        }

        public static void SetInt(string key, int value) => Set(Data.ints, key, value);
        public static void SetFloat(string key, float value) => Set(Data.floats, key, value);
        public static void SetString(string key, string value) => Set(Data.strings, key, value);

        public static void DeleteKey(string key)
        {
            Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            s_Store = new Store();
            Save();
        }
    }

    /// <summary>
    /// Public fields to and from JSON.
    /// </summary>
    public static class JsonUtility
    {
        /// <summary>
        /// Unlike Unity's JsonUtility, which handles serializable fields only, System.Text.Json
        /// here also writes and reads public properties.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), Loader.s_Options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, Loader.s_Options);
    }

    /// <summary>
    /// Reads Resources/path beside the program; each asset is loaded once.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!s_Loaded.TryGetValue(path, out var asset))
            {
                asset = Loader.LoadAsset(path);
                if (asset != null)
                {
                    s_Loaded[path] = asset;
                }
            }
            return asset != null && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static void UnloadUnusedAssets()
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene is loaded at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            World.s_PendingScene = sceneName;
        }
    }
}
